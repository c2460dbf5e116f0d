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

public class PurchaseTests : GameTest
{
	[Fact]
	public void RemoveAdsAndRestoreHideTheAdsOnlyWhenPaid()
	{
		Do("send MainMenu RemoveAds");
		Assert.False(ConsoliAds.Instance.hideAds);

		VoxelBusters.NativePlugins.Billing.Paid = true;
		Do("send MainMenu RemoveAds");
		Assert.True(ConsoliAds.Instance.hideAds);
		Assert.Contains("banner hidden", Log);

		ConsoliAds.Instance.hideAds = false;
		Do("send MainMenu Restore");
		Assert.True(ConsoliAds.Instance.hideAds);
	}
}
