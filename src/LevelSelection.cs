/*
 * Drives the level-selection screen. Start shows the first of six info panels and enables one
 * button per unlocked level; the rest get a lock icon. The left and right arrows step a shared
 * index from 0 to 5, swapping which info panel is visible and hiding an arrow at either end. A
 * level button stores the chosen level in Preferences, shows a wait panel and spinner, and loads
 * the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour 
{
	public GameObject[] truckArray;
	public GameObject[] truckinfo;
	public GameObject forwardbtn;
	public GameObject bacwardbtn;
	public Sprite lockSprite;
	public GameObject pleaseWait;
	/// <summary>
	/// Index of the visible truckinfo panel, kept in the range 0 to 5 by the arrow handlers.
	/// </summary>
	private int navgationCount = 0;
	/// <summary>
	/// Checked by both arrow handlers; they only run their work while it is false, and every
	/// assignment in this class sets it to false.
	/// </summary>
	private bool tweenComplete = false;
	public List<Button> selectionButtons = new List<Button>();

	void Start () 
	{
		tweenComplete=false;
		TruckOnStart();
		pleaseWait.SetActive(false);

		HideOnStart(truckArray);
		// Assumes truckinfo has at least 6 entries; only entry 0 starts visible.
		for(int i=0;i<6;i++)
		{
			if(i==0)
			{
				truckinfo[i].SetActive(true);
			}
			else
			{
				truckinfo[i].SetActive(false);
			}
		}
				for(int i = 0;i < selectionButtons.Count;i++)
				{
					// Example: LevelUnlock 3 enables buttons 0–2 and locks buttons 3 onward; each
					// locked button needs a child named Lock with an Image.
					if( i < Preferences.Instance.LevelUnlock )
					{
						selectionButtons[i].enabled = true;
					}
					else
					{
						selectionButtons[i].enabled = false;
						selectionButtons[i].gameObject.transform.Find ("Lock").GetComponent<Image> ().sprite = lockSprite;
						selectionButtons[i].gameObject.transform.Find ("Lock").GetComponent<Image>().enabled = true;
					}
				}

		ConsoliAds.Instance.ShowInterstitial (1);
	}

	void HideOnStart(GameObject[] gameObjectHide)
	{
		// Every truck is placed at the same local position.
		for(int i=0;i < truckArray.Length;i++)
		{
			if(i==0)
			{
				truckArray[i].transform.localPosition = new Vector3(1,6.75f,39.4f);
			}
			else
			{
				truckArray[i].transform.localPosition = new Vector3(1f,6.75f,39.4f);
			}
		}
	}

	void TruckOnStart()
	{
		forwardbtn.SetActive(true);
		bacwardbtn.SetActive(false);
	}

	public void iTweenComplete_Method()
	{
		tweenComplete=false;
	}
	void LateUpdate()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
		}
	}

	public void Right_Navigate()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		if(!tweenComplete)
		{
			navgationCount++;
			
			// Example: going from 4 to 5 hides panel 4, shows panel 5 and then hides the forward
			// arrow. The forward arrow is hidden at 5, so the index does not go past 5.
			if(navgationCount<=5)
			{
				tweenComplete=false;

				truckinfo[navgationCount-1].SetActive(false);
				truckinfo[navgationCount].SetActive(true);

				truckinfo[navgationCount-1].SetActive(false);
				truckinfo[navgationCount].SetActive(true);
			}
			
			if(navgationCount==5)
			{
				forwardbtn.SetActive(false);
				bacwardbtn.SetActive(true);
			}
			if(navgationCount<5)
			{
				forwardbtn.SetActive(true);
				bacwardbtn.SetActive(true);
			}
		}
	}

	public void Left_Navigate()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		if(!tweenComplete)
		{
			navgationCount--;
			
			// If the index ever drops below zero, it is reset to 1 before the panels are swapped.
			if(navgationCount<0)
			{
				navgationCount=1;
			}
			
			if(navgationCount>=0)
			{
				tweenComplete=false;

				truckinfo[navgationCount+1].SetActive(false);
				truckinfo[navgationCount].SetActive(true);
			}
			
			// Example: going from 1 to 0 hides panel 1, shows panel 0 and hides the back arrow.
			if(navgationCount==0)
			{
				bacwardbtn.SetActive(false);
				forwardbtn.SetActive(true);
			}
			if(navgationCount>0)
			{
				forwardbtn.SetActive(true);
				bacwardbtn.SetActive(true);
			}
		}
	}

	void LevelsCommon(int LevelNumber)
	{
		// Preferences.Instance.Level is written before the load, so the gameplay scene (build
		// index 2) reads the chosen level.
		Preferences.Instance.Level = LevelNumber;
		pleaseWait.SetActive (true);
		StartDialog ();
		Application.LoadLevel (2);
	}

	public void backBtn_Method()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		// Goes to the scene with the build index just below this one.
		Application.LoadLevel(Application.loadedLevel-1);
	}

	//LEVELS SELECTION FUNCTION.
	public void Level1()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (1);
	}
	public void Level2()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (2);
	}
	public void Level3()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (3);
	}
	public void Level4()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (4); 
	}
	public void Level5()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (5);
	}
	public void Level6()
	{
		GameObject.Find("sound").gameObject.GetComponent<AudioSource>().Play();
		LevelsCommon (6);

	}


	public static void StartDialog()
	{
		
		// Starts the device's native loading spinner while the next scene loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
	}

}
