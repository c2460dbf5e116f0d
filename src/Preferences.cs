using UnityEngine;

/// <summary>
/// The saved progress and settings, kept in PlayerPrefs. Level 1 is chosen and open until set.
/// </summary>
public class Preferences
{
	private static Preferences _instance;

	public static Preferences Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}

	public int Level
	{
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { PlayerPrefs.SetInt("Level", value); }
	}

	public int LevelUnlock
	{
		get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt("LevelUnlock", value); }
	}

	// Menu visits counted by MainMenuUI.
	public int RateUs
	{
		get { return PlayerPrefs.GetInt("RateUs"); }
		set { PlayerPrefs.SetInt("RateUs", value); }
	}

	// 1 once the player has rated the game.
	public int isRate
	{
		get { return PlayerPrefs.GetInt("isRate"); }
		set { PlayerPrefs.SetInt("isRate", value); }
	}

	public bool Reward
	{
		get { return PlayerPrefs.GetInt("Reward") == 1; }
		set { PlayerPrefs.SetInt("Reward", value ? 1 : 0); }
	}
}
