/*
 * Runs one timed level and its end screens. Start sets the level's time from
 * Preferences.Instance.Level and starts a once-per-second tick that counts levelTime down and
 * calls OnGameOver at zero. The public handlers, reached from UI buttons, SendMessage or other
 * scripts, switch between play, pause, game over, revive and level complete. They do this by
 * setting Time.timeScale, showing a dialog panel and starting or stopping scene audio found by
 * object name. Each transition needs active objects with these names and an AudioSource (BG, BG1,
 * GAMEOVER, countdown and others), plus one RCCCarControllerV2 in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameLogic : MonoBehaviour
{
	/// <summary>
	/// When true, Btn_Watch_Video_For_Resume also closes the game-over dialog, unfreezes the
	/// vehicle and grants extra time; the flag is cleared after that one use.
	/// </summary>
	private bool videoPlayed;
	public GameObject pausedDial;
	public GameObject GameOverDial;
	public GameObject LevelCompleteDial;
	public GameObject nxtBtn;
	public GameObject loading;
	
	public GameObject watchvideo;


	public Text timerText;
	public GameObject bar;
	
	/// <summary>
	/// Seconds remaining; levels 1–6 overwrite this in leveltime, so the inspector value (default
	/// 200) applies only to other level numbers.
	/// </summary>
	public int levelTime=200;
	private bool flagGameOver=false;
	private bool timepause;
	public GameObject tut_Canvas;
	public float timebar=1f;
	public float fuelbar=20f;

	
	void Start()
	{
		// Must run before the tick starts, so that the first displayed value is already the
		// level's time.
		leveltime();
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		// First tick after 1 second, then every second; Invoke timing follows scaled time, so
		// ticks stop while Time.timeScale is 0 and the countdown freezes during pause and end
		// screens.
		InvokeRepeating("timer", 1, 1);

		loading.SetActive (false);
		ConsoliAds.Instance.HideBanner ();

		Debug.Log ("Enter in Level"+Preferences.Instance.LevelUnlock);

	}	
	IEnumerator HuntDone()
	{
		yield return new WaitForSeconds(3);
		OnLevelComplete();
	}

	IEnumerator HuntFailed()
	{
		yield return new WaitForSeconds(3);
		OnGameOver();
	}

	void timer()
	{
		// Trace: at levelTime 1 the tick decrements to 0 and beeps; on the next tick levelTime is
		// 0, so the else branch ends the game and the text stays at 0.
		if(levelTime>0)
		{
			levelTime--;
			timecountdown();
		}
		else
		{
			// OnGameOver sets timeScale to 0, which halts further ticks, so this branch does not
			// keep firing every second.
			OnGameOver();
			GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Play();	
		}
		timerText.text=levelTime.ToString();
	}

	void leveltime()
	{
		// Example: Level 4 gives 120 seconds and Level 2 gives 80; Level 7 keeps the inspector
		// value.
		if(Preferences.Instance.Level==1 || Preferences.Instance.Level==2 || Preferences.Instance.Level==3)
		{
			levelTime=80;
		}
		if(Preferences.Instance.Level==4 || Preferences.Instance.Level==5 ||Preferences.Instance.Level==6)
		{
			levelTime=120;
		}

	}

	void timecountdown()
	{
		// The beep starts once the decremented value drops below 10, so it sounds on each tick
		// from 9 down to 0.
		if(levelTime<10)
		{
			GameObject.Find("countdown").gameObject.GetComponent<AudioSource>().Play();
			
		}
	}

	public void horn()
	{
		GameObject.Find("horn").gameObject.GetComponent<AudioSource>().Play();
		gameObject.GetComponent<AudioSource>().Play();
			
	}

	IEnumerator over()
	{
		yield return new WaitForSeconds(6);
		GameObject.Find("GameLogic").gameObject.SendMessage("OnGameOver",0,SendMessageOptions.DontRequireReceiver);
	}

	
	public void addtimer()
	{
		// This sets the remaining time to 50 rather than adding to it, whatever was left.
		levelTime=50;		
	}
	
	IEnumerator LateLevelComplete()
	{
	
		yield return new WaitForSeconds(3);
		OnLevelComplete();
		ConsoliAds.Instance.ShowInterstitial (4);
	}
	
	/// <summary>
	/// Stops all gameplay sounds, plays the pause cue, shows the pause dialog and freezes time;
	/// OnGameResume undoes this.
	/// </summary>
	public void OnGamePause()
	{
		Debug.Log ("janaza");
		tut_Canvas.SetActive (false);
		GameObject.Find("horn").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("BG").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("BG1").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("countdown").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("GAMEPAUSE").gameObject.GetComponent<AudioSource>().Play();	
		FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
		pausedDial.SetActive(true);
		StartCoroutine(OnLateGamePause(1, 2));
		// WaitForSeconds uses scaled time, so the coroutine started just above does not advance
		// until time is resumed.
		Time.timeScale = 0.0f;
		print ("pause ad");
		ConsoliAds.Instance.ShowInterstitial (2);
	}

	public void OnGameOver()
	{
		// These engine sounds are looked up by name and may be missing, so each is checked for
		// null before stopping.
		if (GameObject.Find ("Engine Sound AudioSource")!= null) 
		{
			GameObject.Find ("Engine Sound AudioSource").GetComponent<AudioSource> ().Stop ();
		}
		
		if (GameObject.Find ("Skid Sound AudioSource")!= null) 
		{
			GameObject.Find ("Skid Sound AudioSource").GetComponent<AudioSource> ().Stop ();
		}
		
		if (GameObject.Find ("Gear Shifting AudioSource")!= null) 
		{
			GameObject.Find ("Gear Shifting AudioSource").GetComponent<AudioSource> ().Stop ();
		}

		// Sets the game-over flag; only OnGameOver writes it.
		flagGameOver=true;
		GameOverDial.SetActive(true);
		StartCoroutine(OnLateGamePause(2, 3));		
		GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Play();	
		GameObject.Find("countdown").gameObject.GetComponent<AudioSource>().Stop();	
		GameObject.Find("BG").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("BG1").gameObject.GetComponent<AudioSource>().Stop();	
		FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
		tut_Canvas.SetActive(false);
		

		// Making the vehicle's rigidbody kinematic holds it in place behind the dialog; the revive
		// path sets it back to false.
		FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().isKinematic=true;
		
		Time.timeScale = 0.0f;
		print ("over ad");
		ConsoliAds.Instance.ShowInterstitial (3);

	}

	/// <summary>
	/// Revive handler. The first block runs only when videoPlayed is set; the lines after it always
	/// run, so this button always restores music, engine sound and normal time.
	/// </summary>
	public void Btn_Watch_Video_For_Resume()
	{
		if(videoPlayed)
		{
			GameOverDial.SetActive(false);
			videoPlayed=false;
			GameObject.Find("BG").gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("BG1").gameObject.GetComponent<AudioSource>().Play();	
			FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
			
			GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Stop();	
			FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().isKinematic=false;
			addtimer();
			// Gives the object named Bus a timebar of 15 through its damage component, alongside
			// the 50 seconds from addtimer.
			GameObject.Find("Bus").GetComponent<damage>().timebar=15f;
			
		}
		GameObject.Find("BG").gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("BG1").gameObject.GetComponent<AudioSource>().Play();
		FindObjectOfType<RCCCarControllerV2>().EngineSoundOn();
		Time.timeScale = 1.0f;
		print ("reward");
		ConsoliAds.Instance.ShowInterstitial (5);
	}

	public void OnLevelComplete()
	{
		// Disabling the car controller stops player input, so the vehicle cannot be driven behind
		// the completion dialog.
		FindObjectOfType<RCCCarControllerV2>().enabled=false;
		
		
		if (GameObject.Find ("Engine Sound AudioSource")!= null) 
		{
			GameObject.Find ("Engine Sound AudioSource").GetComponent<AudioSource> ().Stop ();
		}
		
		if (GameObject.Find ("Skid Sound AudioSource")!= null) 
		{
			GameObject.Find ("Skid Sound AudioSource").GetComponent<AudioSource> ().Stop ();
		}
		
		if (GameObject.Find ("Gear Shifting AudioSource")!= null) 
		{
			GameObject.Find ("Gear Shifting AudioSource").GetComponent<AudioSource> ().Stop ();
		}
		
		if (GameObject.Find ("Skid Sound AudioSource")!= null)
			GameObject.Find("Skid Sound AudioSource").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("countdown").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("COLLISION").gameObject.GetComponent<AudioSource>().Stop();

		Debug.Log ("Enter in Level"+Preferences.Instance.LevelUnlock);
		if(Preferences.Instance.Level==6)
		{
			// Level 6 has no Next button.
			nxtBtn.SetActive(false);
		}
		// Unlocks the next level only when the newest unlocked level is cleared and it is below 6.
		// Example: clearing level 3 with LevelUnlock 3 makes it 4; replaying level 2 leaves it at
		// 3.
		if(Preferences.Instance.Level==Preferences.Instance.LevelUnlock && Preferences.Instance.Level<6)
		{
			Preferences.Instance.LevelUnlock++;
		}
		
		tut_Canvas.SetActive(false);
		LevelCompleteDial.SetActive(true);
		StartCoroutine(OnLateGamePause(2, 4));	
		
		
		Time.timeScale = 0.0f;
		
		print ("complete ad");
		ConsoliAds.Instance.ShowInterstitial (4);
	}
	/// <summary>
	/// Yields for t seconds of scaled time and then ends.
	/// </summary>
	IEnumerator OnLateGamePause(int t, int sequence)
	{
		yield return new WaitForSeconds(t);
	}
	
	public void OnGameResume()
	{
		Time.timeScale = 1;
		GameObject.Find("countdown").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("GAMEOVER").gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find("GAMEPAUSE").gameObject.GetComponent<AudioSource>().Stop();	
		GameObject.Find("BG").gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("BG1").gameObject.GetComponent<AudioSource>().Play();	
		FindObjectOfType<RCCCarControllerV2>().EngineSoundOn();
		
		Debug.Log("On Game Resume Called !");
		// Clears the shared Reward flag in Preferences whenever play resumes.
		Preferences.Instance.Reward=false;
		
		// Cancels delayed coroutines such as HuntDone, HuntFailed or over, so an end screen
		// scheduled before the pause does not appear after resuming.
		StopAllCoroutines();
		
		pausedDial.SetActive(false);
		tut_Canvas.SetActive(true);
	}
	
	public void OnGameReplay()
	{
		loading.SetActive(true);
		// Reloads the current scene with Preferences.Instance.Level unchanged, so the same level
		// restarts.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnNextLevel()
	{
		
		loading.SetActive(true);
		// Incremented before the reload, so LevelManager, Maplogic and leveltime in the new scene
		// read the next level number.
		Preferences.Instance.Level++;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MainMenu()
	{
		loading.SetActive (true);
		// Loads scene build index 0.
		Application.LoadLevel (0);
	}
}
