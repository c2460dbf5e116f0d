/*
 * Sets up the gameplay scene for the level number stored in Preferences. Awake activates that
 * level's root object, falling back to the last one. Start then moves the bus to that level's
 * spawn point. Awake runs before Start, so the level content is active before the bus is placed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
	public List<GameObject> Levels = new List<GameObject>();

	public Transform bus;
	public Transform[] busspawn;
	void Awake()
	{
		// Level must be at least 1. Example: with 6 entries, Level 3 activates Levels[2] and Level
		// 9 activates Levels[5].
		if (Preferences.Instance.Level <= Levels.Count) 
		{
			Levels[Preferences.Instance.Level - 1].gameObject.SetActive(true);
		}
		else
		{
			Levels[Levels.Count - 1].gameObject.SetActive(true);
		}
	}

	void Start()
	{
		
		// Levels 1–6 use busspawn[Level-1], so busspawn needs 6 entries; any other level leaves
		// the bus where the scene placed it.
		switch (Preferences.Instance.Level) {
		case 1:
			bus.position=busspawn[0].position;
			bus.localRotation=busspawn[0].localRotation;
			Debug.Log("1");
			break;
		case 2:
			bus.position=busspawn[1].position;
			bus.localRotation=busspawn[1].localRotation;
			Debug.Log("2");
			break;
		case 3:
			bus.position=busspawn[2].position;
			bus.localRotation=busspawn[2].localRotation;
			break;
		case 4:
			bus.position=busspawn[3].position;
			bus.localRotation=busspawn[3].localRotation;
			break;
		case 5:
			bus.position=busspawn[4].position;
			bus.localRotation=busspawn[4].localRotation;
			break;
		case 6:
			bus.position=busspawn[5].position;
			bus.localRotation=busspawn[5].localRotation;
			break;
		default:
			break;
		}
	}

	public void closeObjective()
	{
		StopAllCoroutines ();
		// Restores normal time for gameplay after an objective dialog.
		Time.timeScale = 1;
	}


	public void showStory()
	{
	}
}
