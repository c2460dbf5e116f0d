/*
 * Tests of play inside a level. PlayLevel unlocks up to the wanted level and reaches it through
 * the menu and the selection, and "wait" commands move game time on by seconds. The tests read the
 * Timer text and the log to check the clock, pause, game over, parking at a zone, completion ads
 * and how LevelUnlock grows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Raising LevelUnlock first makes the button of the chosen level enabled, since a locked
	/// button loads nothing.
	/// </summary>
	static void PlayLevel(int level)
	{
		Preferences.Instance.LevelUnlock = level;
		Do("send MainMenu Play", "click Level" + level);
	}

	static string Timer()
	{
		return GameObject.Find("Timer").GetComponent<Text>().text;
	}

	[Fact]
	public void LevelStartSetsUpOnlyItsOwnLevel()
	{
		PlayLevel(4);
		Assert.True(Active("Level4"));
		Assert.False(Active("Level1"));
		Assert.Equal(400, GameObject.Find("Bus").transform.position.x);
		Assert.Equal("Truck (4)", GameObject.Find("MiniMap").GetComponent<bl_MiniMap>().m_Target.name);
		// Level 4 starts at 120 seconds, so one second later the timer reads 119.
		Do("wait 1");
		Assert.Equal("119", Timer());
	}

	[Fact]
	public void TheTimeOfLevelsOneToThreeRunsOutIntoGameOver()
	{
		PlayLevel(3);
		// Level 3 starts at 80 seconds: after 70 seconds the timer reads 10, and the countdown
		// sound starts only one second later.
		Do("wait 70");
		Assert.Equal("10", Timer());
		Assert.False(Playing("countdown"));
		Do("wait 1");
		Assert.True(Playing("countdown"));
		Do("wait 9");
		Assert.Equal("0", Timer());
		Assert.False(Active("GameOverDialog"));
		// The dialog comes one second after the timer shows 0, at 81 seconds in all, and it sets
		// timeScale to 0.
		Do("wait 1");
		Assert.True(Active("GameOverDialog"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeUndoesIt()
	{
		PlayLevel(1);
		Do("send GameLogic OnGamePause", "wait 3");
		Assert.True(Active("PausedDialog"));
		Assert.False(Playing("BG") || Playing("Engine Sound AudioSource"));
		// While paused the timer text is empty; three paused seconds plus one resumed second leave
		// level 1's 80 seconds at 79, so the paused time was not counted.
		Assert.Equal("", Timer());
		Assert.Contains("interstitial 2", Log);
		Do("send GameLogic OnGameResume", "wait 1");
		Assert.False(Active("PausedDialog"));
		Assert.True(Playing("BG") && Playing("Engine Sound AudioSource"));
		Assert.Equal("79", Timer());
	}

	[Fact]
	public void GameOverStopsTheBusAndTheVideoButtonResumesTime()
	{
		PlayLevel(1);
		Do("send GameLogic OnGameOver");
		Assert.True(Active("GameOverDialog"));
		Assert.False(Playing("BG"));
		Assert.True(GameObject.Find("Bus").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("interstitial 3", Log);
		Do("send GameLogic Btn_Watch_Video_For_Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Playing("BG"));
		Assert.Contains("interstitial 5", Log);
	}

	/// <summary>
	/// The first stay passes the bus collider straight to the zone and the second goes through the
	/// host's send command, so both arrive in the same frame.
	/// </summary>
	static void StepTwice(string zone)
	{
		GameObject.Find(zone).SendMessage("OnTriggerStay", GameObject.Find("Bus").GetComponent<Collider>());
		Do("send " + zone + " OnTriggerStay Bus");
	}

	[Theory]
	[InlineData(1, 17.5)]
	[InlineData(3, 14.01)]
	[InlineData(4, 13.12)]
	[InlineData(6, 10.5)]
	public void ParkingLetsTheChildrenOffAndCompletesTheLevel(int level, double walk)
	{
		PlayLevel(level);
		// Two physics steps in one frame with the bus parked start the walk once.
		StepTwice("Zone" + level);
		// For level 1 the dialog is still hidden after 17.38 seconds and shown after 17.48, so the
		// walk ends within that tenth of a second.
		Do("wait " + (walk - 0.12));
		Assert.Contains("walks", Log);
		Assert.False(Active("LevelCompleteDialog"));
		Do("wait 0.1");
		Assert.True(Active("LevelCompleteDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("interstitial 4", Log);
		// Two parts mean "complete ad" appears once, so the second stay did not start another
		// completion.
		Assert.Equal(2, Log.Split("complete ad").Length);
	}

	[Fact]
	public void ParkingAtTheFirstStopOfLevelFiveHandsOnToTheNext()
	{
		PlayLevel(5);
		// Level 5 has two stops: after the first walk Zone5 is gone and Zone5b finishes the level.
		Do("send Zone5 OnTriggerStay Bus", "wait 10.5");
		Assert.False(Active("Zone5"));
		// A bus without a skid sound still completes the level.
		GameObject.Find("Skid Sound AudioSource").SetActive(false);
		StepTwice("Zone5b");
		Do("wait 10.5");
		Assert.True(Active("LevelCompleteDialog"));
		Assert.Equal(2, Log.Split("complete ad").Length);
	}

	[Fact]
	public void AMovingBusStartsNothing()
	{
		PlayLevel(1);
		// A speed of 0.5 keeps the bus counted as moving, so a stay in the zone starts no walk.
		GameObject.Find("Bus").GetComponent<Rigidbody>().velocity = new Vector3(0.3f, 0.4f, 0);
		Do("send Zone1 OnTriggerStay Bus", "wait 20");
		Assert.DoesNotContain("walks", Log);
		Assert.False(Active("LevelCompleteDialog"));
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksTheNext()
	{
		PlayLevel(2);
		// With LevelUnlock at 2, completing level 2 raises it to 3; completing level 2 again keeps
		// 3, because level 2 is then no longer the highest unlocked.
		Do("send GameLogic OnLevelComplete");
		Assert.Equal(3, Preferences.Instance.LevelUnlock);
		Do("send GameLogic OnGameReplay", "send GameLogic OnLevelComplete");
		Assert.Equal(3, Preferences.Instance.LevelUnlock);
		Assert.True(Active("NextButton"));

		Do("send GameLogic MainMenu");
		// Level 6 is the last: completing it leaves LevelUnlock at 6 and shows no Next button.
		PlayLevel(6);
		Do("send GameLogic OnLevelComplete");
		Assert.Equal(6, Preferences.Instance.LevelUnlock);
		Assert.False(Active("NextButton"));
	}

	[Fact]
	public void AfterALevelReplayNextLevelAndMenu()
	{
		PlayLevel(1);
		Do("send GameLogic OnLevelComplete", "send GameLogic OnGameReplay");
		Assert.False(Active("LevelCompleteDialog"));
		Assert.True(Active("Level1"));
		Assert.Equal(1, Time.timeScale);
		Do("send GameLogic OnNextLevel");
		Assert.True(Active("Level2"));
		Do("send GameLogic MainMenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HornPlaysAndCloseObjectiveUnfreezesTime()
	{
		PlayLevel(1);
		Do("send GameLogic horn");
		Assert.True(Playing("horn"));
		// timeScale is set to 0 by hand so the test can see closeObjective set it back to 1.
		Time.timeScale = 0;
		Do("send LevelManager closeObjective");
		Assert.Equal(1, Time.timeScale);
	}
}
