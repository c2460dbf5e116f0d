/*
 * Builds each scene's objects in code when the engine loads a build index. Build picks one builder
 * by index, and each builder creates named objects through Make and Add, then fills the scripts'
 * public fields with them. The engine calls Build only after destroying the old scene's roots that
 * were not kept. It runs Awake, OnEnable and Start only after Build returns, so every script can
 * look up any object built here.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

/// <summary>
/// Builds the scenes by build index, with the objects and names that the scripts look up, their
/// public fields set as the inspector would. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Build(int index)
	{
		// Any index other than 0, 1 or 2 builds nothing, so only the objects kept across loads
		// remain.
		switch (index)
		{
		case 0: MainMenu(); break;
		case 1: LevelSelection(); break;
		case 2: Level(); break;
		}
		// Scene 3, the notification, holds nothing that the code names.
	}

	/// <summary>
	/// The constructor already registers the object with the engine, and a null parent leaves it a
	/// root, which the next scene load destroys unless it is kept. An inactive object, and
	/// everything under it, is skipped by GameObject.Find and gets no Awake or Start until
	/// activated.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.SetActive(active);
		return obj;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static void MainMenu()
	{
		// Its Awake keeps this first copy across loads and destroys the copies that later loads of
		// scene 0 build.
		ConsoliAds ads = Add<ConsoliAds>("ConsoliAds");
		ads.supportEmail = "support@example.com";
		ads.moreFunURL = "https://example.com/more-games";
		ads.rateUsURL = "https://example.com/store/bus-parking";

		GameObject menu = Make("MainMenu");
		MainMenuUI ui = menu.AddComponent<MainMenuUI>();
		menu.AddComponent<AudioSource>();
		menu.AddComponent<Animator>();
		ui.mainMenu = Make("Menu", menu);
		ui.exitDial = Make("ExitDialog", menu);
		ui.rateUsDial = Make("RateUsDialog", menu);
		ui.HelpScreen = Make("HelpScreen", menu);

		Add<PurchaseController>("PurchaseController").PurchaseId = new[] { "remove_ads" };
		NPSettings.Billing.Products = new[] { new BillingProduct("remove_ads") };
		Add<LeaderBoardScript>("LeaderBoard").leaderboard = "top_drivers";
	}

	static void LevelSelection()
	{
		GameObject root = Make("LevelSelection");
		LevelSelection selection = root.AddComponent<LevelSelection>();
		// Button i, named Level(i+1), is wired to levels[i], so clicking Level3 calls Level3 on
		// this selection.
		Action[] levels = { selection.Level1, selection.Level2, selection.Level3, selection.Level4, selection.Level5, selection.Level6 };
		selection.truckArray = new GameObject[6];
		selection.truckinfo = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			selection.truckArray[i] = Make("Truck" + (i + 1), root);
			selection.truckinfo[i] = Make("TruckInfo" + (i + 1), root);
			Button button = Add<Button>("Level" + (i + 1), root);
			button.onClick.AddListener(levels[i]);
			// Each lock image starts disabled, so show prints it as Image off under its button.
			Add<Image>("Lock", button.gameObject).enabled = false;
			selection.selectionButtons.Add(button);
		}
		Button forward = Add<Button>("Forward", root);
		forward.onClick.AddListener(selection.Right_Navigate);
		selection.forwardbtn = forward.gameObject;
		Button backward = Add<Button>("Backward", root);
		backward.onClick.AddListener(selection.Left_Navigate);
		selection.bacwardbtn = backward.gameObject;
		selection.lockSprite = new Sprite();
		selection.pleaseWait = Make("PleaseWait", root);
		Add<AudioSource>("sound");
	}

	static void Level()
	{
		GameObject logic = Make("GameLogic");
		GameLogic game = logic.AddComponent<GameLogic>();
		logic.AddComponent<AudioSource>();
		// These dialogs are built inactive, so Find cannot reach them or the NextButton inside the
		// level-complete one, and nothing under them starts until they are activated.
		game.pausedDial = Make("PausedDialog", logic, false);
		game.GameOverDial = Make("GameOverDialog", logic, false);
		game.LevelCompleteDial = Make("LevelCompleteDialog", logic, false);
		game.nxtBtn = Make("NextButton", game.LevelCompleteDial);
		game.loading = Make("Loading", logic);
		game.timerText = Add<Text>("Timer", logic);
		game.tut_Canvas = Make("TutorialCanvas", logic);
		foreach (string sound in new[] { "horn", "BG", "BG1", "GAMEOVER", "countdown", "GAMEPAUSE", "COLLISION", "GAMECOMPLETE", "childrensound2" })
		{
			Add<AudioSource>(sound);
		}
		// These two background tracks are flagged as playing as soon as the scene is built.
		GameObject.Find("BG").GetComponent<AudioSource>().Play();
		GameObject.Find("BG1").GetComponent<AudioSource>().Play();

		GameObject bus = Make("Bus");
		bus.tag = "Truck";
		// This Collider is what a host send command passes when it names Bus as its argument.
		bus.AddComponent<Collider>();
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<damage>();
		bus.AddComponent<RCCCarControllerV2>();
		// The child's name must match the one RCCCarControllerV2 looks up, and it starts out
		// playing.
		Add<AudioSource>("Engine Sound AudioSource", bus).Play();
		Add<AudioSource>("Skid Sound AudioSource", bus);
		Add<AudioSource>("Gear Shifting AudioSource", bus);

		LevelManager manager = Add<LevelManager>("LevelManager");
		manager.bus = bus.transform;
		manager.busspawn = new Transform[6];
		GameObject canvas = Make("Canvas");
		GameObject map = Make("MiniMap");
		map.AddComponent<Maplogic>().map = map.AddComponent<bl_MiniMap>();

		for (int n = 1; n <= 6; n++)
		{
			manager.busspawn[n - 1] = Make("Spawn" + n, manager.gameObject).transform;
			// Spawn n sits at 100 times n along x; for example, Spawn3 is at (300, 0, 0).
			manager.busspawn[n - 1].position = new Vector3(100 * n, 0, 0);
			// Each level root is built inactive, so its zone, children and scripts stay hidden and
			// unstarted until it is activated. Levels holds level n at index n − 1.
			GameObject level = Make("Level" + n, null, false);
			manager.Levels.Add(level);
			Make("Truck (" + n + ")", level);
			Zone(n, level, canvas, map);
		}
	}

	/// <summary>
	/// The parking zone of level n, with the children that its script finds by name.
	/// </summary>
	static void Zone(int n, GameObject level, GameObject canvas, GameObject map)
	{
		GameObject blue = Make("ParkingBlue" + n, level);
		switch (n)
		{
		case 1:
		case 2:
			// Levels 1 and 2 each get their own active boy_anim (1) to (3) under the same names,
			// so a lookup by name reaches only the children of whichever level is active.
			OnTriggerEnter zone = Add<OnTriggerEnter>("Zone" + n, level);
			zone.boy = Boy(1, level, true);
			zone.boy1 = Boy(2, level, true);
			zone.boy2 = Boy(3, level, true);
			zone.canvas = canvas;
			zone.map = map;
			zone.parkingblue = blue;
			break;
		case 3:
			Ontriggerenter3 zone3 = Add<Ontriggerenter3>("Zone3", level);
			// Level 3's children start inactive, unlike those of levels 1 and 2.
			zone3.boy = Boy(4, level, false);
			zone3.boy1 = Boy(5, level, false);
			zone3.boy2 = Boy(6, level, false);
			zone3.canvas = canvas;
			zone3.map = map;
			zone3.parkingblue = blue;
			break;
		case 4:
			OnTriggerEnter4 zone4 = Add<OnTriggerEnter4>("Zone4", level);
			zone4.boy = Boy(9, level, false);
			zone4.boy1 = Boy(10, level, false);
			zone4.boy2 = Boy(11, level, false);
			zone4.boy3 = Boy(12, level, false);
			zone4.boy4 = Boy(13, level, false);
			zone4.boy5 = Boy(14, level, false);
			zone4.canvas = canvas;
			zone4.map = map;
			zone4.coll = Make("Barrier", level);
			zone4.coll2 = Make("Barrier2", level);
			zone4.parkingblue = blue;
			break;
		case 5:
			OnTriggerEnter5 zone5 = Add<OnTriggerEnter5>("Zone5", level);
			zone5.gameObject.AddComponent<bl_MiniMapItem>();
			zone5.boy = Boy(15, level, true);
			zone5.canvas = canvas;
			zone5.map = map;
			zone5.parking1 = Make("Parking5", level);
			zone5.parking2 = Make("Parking5b", level);
			// The second stop, Zone5b, is built inactive under the same level, and its object
			// becomes the next target.
			zone5.nexttarget = Stop("Zone5b", level, canvas, blue, false).gameObject;
			zone5.parkingblue = blue;
			break;
		case 6:
			Stop("Zone6", level, canvas, blue, true);
			break;
		}
	}

	/// <summary>
	/// A last stop: its child walks off and the level completes.
	/// </summary>
	static OnTriggerEnter6 Stop(string name, GameObject level, GameObject canvas, GameObject blue, bool active)
	{
		OnTriggerEnter6 stop = Add<OnTriggerEnter6>(name, level, active);
		stop.gameObject.AddComponent<bl_MiniMapItem>();
		// Every stop uses boy_anim (16), so level 5's second stop and level 6's stop hold children
		// of the same name.
		stop.boy = Boy(16, level, false);
		stop.canvas = canvas;
		stop.parking1 = Make("Parking" + name, level);
		stop.parkingblue = blue;
		return stop;
	}

	static GameObject Boy(int k, GameObject level, bool active)
	{
		navmesh walk = Add<navmesh>("boy_anim (" + k + ")", level, active);
		// Disabling the component before StartUp has awoken it calls no OnDisable, and StartUp
		// then skips OnEnable for it. Nothing walks until a script enables it on an active object
		// after start-up, when OnEnable logs the walk.
		walk.enabled = false;
		return walk.gameObject;
	}
}
