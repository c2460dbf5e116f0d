/*
 * Tests of the main menu scene, which GameTest starts afresh for each test. ReloadMenu leaves for
 * the level selection and comes back, so the menu starts again as a new visit. The tests cover the
 * rate prompt, help, exit, links, ad removal through the billing stub, the leaderboard and the
 * single PurchaseController.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	static void ReloadMenu()
	{
		Do("send MainMenu Play", "send LevelSelection backBtn_Method");
	}

	[Fact]
	public void MenuStartShowsTheRatePromptByVisitCount()
	{
		Assert.True(Active("Menu"));
		Assert.False(Active("ExitDialog") || Active("HelpScreen"));
		Assert.False(Active("RateUsDialog"));
		Assert.Contains("banner 0", Log);
		Assert.Contains("interstitial 0", Log);

		// The second visit shows the rate prompt, and its start resets timeScale to 1 and unpauses
		// audio, both set otherwise here first.
		Time.timeScale = 0;
		AudioListener.pause = true;
		ReloadMenu();
		Assert.True(Active("RateUsDialog"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);

		Do("send MainMenu RateUsNow");
		// After RateUsNow and RateUs set to 7, the next visit shows the prompt again and the one
		// after it does not.
		Preferences.Instance.RateUs = 7;
		ReloadMenu();
		Assert.True(Active("RateUsDialog"));
		ReloadMenu();
		Assert.False(Active("RateUsDialog"));
	}

	[Fact]
	public void PlayLoadsTheLevelSelection()
	{
		Do("send MainMenu Play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Active("LevelSelection"));
		Assert.Contains("interstitial 1", Log);
	}

	[Fact]
	public void HelpOpensAndCloses()
	{
		Do("send MainMenu Help");
		Assert.True(Active("HelpScreen"));
		Do("send MainMenu CloseHelp");
		Assert.False(Active("HelpScreen"));
	}

	[Fact]
	public void ExitAsksBeforeQuitting()
	{
		Do("key Escape");
		Assert.True(Active("ExitDialog"));
		Do("send MainMenu NoExit");
		Assert.False(Active("ExitDialog"));
		Do("send MainMenu Exit");
		Assert.True(Active("ExitDialog"));
		Assert.False(Engine.Quitting);
		Do("send MainMenu YesExit");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void RateLaterClosesThePromptAndRateOpensTheStore()
	{
		ReloadMenu();
		Do("send MainMenu RateUsLater");
		Assert.False(Active("RateUsDialog"));
		// Later leaves isRate at 0; only RateUs sets it to 1 and opens the store page.
		Assert.Equal(0, Preferences.Instance.isRate);
		Do("send MainMenu RateUs");
		Assert.Equal(1, Preferences.Instance.isRate);
		Assert.Contains("OpenURL https://example.com/store/bus-parking", Log);
	}

	[Fact]
	public void SendEmailWritesToSupport()
	{
		Do("send MainMenu SendEmail");
		Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=", Log);
	}

	[Fact]
	public void MoreFunOpensTheMoreGamesPage()
	{
		Do("send MainMenu MoreFun");
		Assert.Contains("OpenURL https://example.com/more-games", Log);
	}

	[Fact]
	public void RemoveAdsAndRestoreHideTheAdsOnlyWhenPaid()
	{
		Do("send MainMenu RemoveAds");
		Assert.False(ConsoliAds.Instance.hideAds);

		// The billing stub fails every purchase until Paid is set, so only the second RemoveAds
		// hides the ads and the banner.
		VoxelBusters.NativePlugins.Billing.Paid = true;
		Do("send MainMenu RemoveAds");
		Assert.True(ConsoliAds.Instance.hideAds);
		Assert.Contains("banner hidden", Log);

		// hideAds is reset by hand so the test can see Restore set it again from the stored
		// purchase.
		ConsoliAds.Instance.hideAds = false;
		Do("send MainMenu Restore");
		Assert.True(ConsoliAds.Instance.hideAds);
	}

	[Fact]
	public void MenuAnimationAndReturn()
	{
		Do("send MainMenu Open", "send MainMenu Close");
		Assert.Contains("plays MainMenu 1", Log);
		Assert.Contains("plays MainMenu 2", Log);

		// The menu is hidden and the log cleared, so the checks see only what CloseLevelSelection
		// does.
		GameObject.Find("Menu").SetActive(false);
		ClearLog();
		Do("send MainMenu CloseLevelSelection");
		Assert.True(Active("Menu"));
		Assert.Contains("interstitial 0", Log);
	}

	[Fact]
	public void LeaderboardSignsInPostsShowsAndLoadsScenes()
	{
		// A score posted before sign-in sends nothing; the two seconds of waiting let the sign-in
		// finish, after which posting and showing print a score of 100.
		Do("send LeaderBoard OnAddScoreToLeaderBorad", "wait 2");
		Assert.DoesNotContain("Update Score", Log);
		Assert.Contains("Login Sucess", Log);
		Do("send LeaderBoard OnAddScoreToLeaderBorad", "send LeaderBoard OnShowLeaderBoard");
		Assert.Contains("Leaderboard top_drivers: 100", Log);
		Do("send LeaderBoard OnLogOut");
		Assert.False(Social.localUser.authenticated);

		Do("send LeaderBoard OnNotificationScene");
		Assert.Equal(3, Application.loadedLevel);
		// The host is restarted so that the menu's LeaderBoard can take the next command.
		Host.Start();
		Do("send LeaderBoard OnNextScene");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LeaderboardOfflineSignsInAndSendsNothing()
	{
		// With no network, sign-in does not happen even after three seconds, and neither the score
		// nor the board is sent.
		Application.internetReachability = NetworkReachability.NotReachable;
		Do("wait 3");
		Assert.False(Social.localUser.authenticated);
		Do("send LeaderBoard LogIn", "send LeaderBoard OnAddScoreToLeaderBorad", "send LeaderBoard OnShowLeaderBoard");
		Assert.DoesNotContain("Update Score", Log);
		Assert.DoesNotContain("Leaderboard top_drivers", Log);
	}

	[Fact]
	public void OnePurchaseControllerLastsAndRequestsTheProducts()
	{
		// The menu start already created the instance, and its product request reached the billing
		// stub; after a reload the same object remains alive and is the only one of that name.
		PurchaseController first = PurchaseController.Instance;
		Assert.Contains("1 product(s) requested", Log);
		ReloadMenu();
		Assert.Same(first, PurchaseController.Instance);
		Assert.True(first);
		Assert.Single(Engine.Objects, obj => obj.name == "PurchaseController");
	}
}
