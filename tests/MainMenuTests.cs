using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void PlayLoadsTheLevelSelection()
	{
		Do("send MainMenu Play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Active("LevelSelection"));
		Assert.Contains("interstitial 1", Log);
	}
}
