/*
 * Tests of the level-selection scene, which the constructor opens before every test by sending
 * Play to MainMenu. They check the truck carousel at both ends, that a level's button and lock
 * image follow Preferences.Instance.LevelUnlock, and which scene index Back and a level click
 * load: 0 for the menu, 1 for the selection and 2 for play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	public LevelSelectionTests()
	{
		Do("send MainMenu Play");
	}

	[Fact]
	public void StartShowsTheFirstTruckAndLocksTheLevelsNotWon()
	{
		Assert.True(Active("TruckInfo1") && Active("Forward"));
		Assert.False(Active("TruckInfo2") || Active("Backward"));
		Assert.True(GameObject.Find("Level1").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("Level2").GetComponent<Button>().enabled);
		Image lockImage = GameObject.Find("Level2").transform.Find("Lock").GetComponent<Image>();
		Assert.True(lockImage.enabled && lockImage.sprite != null);
		// The selection's interstitial comes from the Play sent in the constructor.
		Assert.Contains("interstitial 1", Log);
	}

	[Fact]
	public void CarouselStepsThroughTheTrucksToBothEnds()
	{
		// Five Forward clicks step from truck 1 to truck 6, the last one, where Forward is hidden;
		// five Backward clicks return to truck 1.
		Do("click Forward", "click Forward", "click Forward", "click Forward", "click Forward");
		Assert.True(Active("TruckInfo6") && Active("Backward"));
		Assert.False(Active("TruckInfo5") || Active("Forward"));
		Do("click Backward", "click Backward", "click Backward", "click Backward", "click Backward");
		Assert.True(Active("TruckInfo1") && Active("Forward"));
		Assert.False(Active("TruckInfo2") || Active("Backward"));
	}

	[Fact]
	public void AnUnlockedLevelLoadsAndALockedOneDoesNothing()
	{
		// A locked button logs that it is disabled, and the scene index stays at 1.
		Do("click Level2");
		Assert.Contains("Level2 is disabled", Log);
		Assert.Equal(1, Application.loadedLevel);

		// The new unlock value is written before the test leaves and re-enters the selection, so
		// Level2 is set up again as unlocked there.
		Preferences.Instance.LevelUnlock = 2;
		Do("send LevelSelection backBtn_Method", "send MainMenu Play", "click Level2");
		Assert.Equal(2, Preferences.Instance.Level);
		Assert.Contains("Activity indicator shown", Log);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BackLoadsTheMenu()
	{
		Do("send LevelSelection backBtn_Method");
		Assert.Equal(0, Application.loadedLevel);
	}
}
