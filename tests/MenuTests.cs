/*
 * Tests the main menu scene: the ad manager's start-up and persistence across reloads, the
 * fallback between ad types, ad events sent to analytics, the background's fit, the menu buttons
 * and the social invitations. Each test loads MainMenu through Menu() and then checks Engine.log,
 * the analytics hits or the objects that remain.
 */
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void TheAdManagerStartsTheAdServiceShowsAnInterstitialAndStaysAlone()
	{
		Menu();
		var manager = AdsManager.AdManager;
		// Ad types 1 and 128 must both report loaded once the menu has started.
		Assert.True(Appodeal.isLoaded(1) && Appodeal.isLoaded(128));
		Assert.Equal(2, Engine.log.Count(line => line == "Appodeal shows an interstitial"));
		Application.LoadLevel("MainMenu");
		Frames(2);
		// Reloading the menu must keep the same manager and a single AdsManager object, and show
		// one more interstitial, three in all.
		Assert.Same(manager, AdsManager.AdManager);
		Assert.Single(Engine.objects, o => o.name == "AdsManager");
		Assert.Equal(3, Engine.log.Count(line => line == "Appodeal shows an interstitial"));
	}

	[Fact]
	public void AnAdFallsBackToTheOtherTypeWhenItsOwnIsNotLoaded()
	{
		Menu();
		Engine.log.Clear();
		// Turning autocache off for one type makes the request for that type show the other type
		// instead, as the expected log order shows.
		Appodeal.setAutoCache(1, false);
		AdsManager.AdManager.DisplayInterstitial();
		Appodeal.setAutoCache(1, true);
		Appodeal.setAutoCache(128, false);
		AdsManager.AdManager.DisplayVideo();
		Assert.Equal(new[] { "Appodeal shows a video", "Appodeal shows an interstitial" }, Engine.log);
	}

	[Fact]
	public void AdStatesAreSentToAnalytics()
	{
		Menu();
		HZInterstitialAd.listener("show", "");
		HZVideoAd.listener("click", "");
		// An unknown state sends nothing, so three listener calls give two hits.
		HZVideoAd.listener("unknown", "");
		Assert.True(Hit("Heyzap - Interst Shown") && Hit("Heyzap - Video Clicked"));
		Assert.Equal(2, Analytics.gua.hits.Count);
	}

	[Fact]
	public void TheBackgroundCoversTheScreenKeepingItsProportions()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Menu();
		// A 1920 by 1080 screen gets a 1920-pixel square drawn at y = -420, so (1920 - 1080) / 2
		// pixels are cut off above and below.
		Assert.Equal(new Rect(0, -420, 1920, 1920), Assert.Single(GUI.drawn).rect);
	}

	[Fact]
	public void TheMenuButtonsStartAModeOpenTheStoreAndQuit()
	{
		var menu = Menu();
		Engine.log.Clear();
		menu.MoreGames();
		menu.Quit();
		Assert.Equal(new[] { "Appodeal shows a video", "OpenURL https://play.google.com/store/apps/developer?id=Sample+Games+Co.", "Appodeal shows an interstitial", "Application.Quit" },
			Engine.log.Where(line => !line.StartsWith("Analytics")));
		// PlusButton is private, so it is read by reflection; it must sit at (552, 454).
		var plusButton = (AN_PlusButton)typeof(MainMenu).GetField("PlusButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
		Assert.Equal((552, 454), (plusButton.x, plusButton.y));
		plusButton.Click();
		menu.StartGameCreative();
		Frames(2);
		Assert.True(Hit("More Games(Menu)") && Hit("Quit") && Hit("+1 From inside App") && Hit("Creative Mode"));
		Assert.Equal("Blocks", GameSetup.blockSet.name);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Contains("+1 button hidden", Engine.log);
	}

	[Fact]
	public void TheMenuInvitesFacebookFriendsAndTweets()
	{
		var menu = Menu();
		menu.LoginFacebook();
		Assert.Equal(0, Time.timeScale);
		Frames(2);
		Assert.True(Hit("Invited Friend/s"));
		Assert.Equal(1, Time.timeScale);
		menu.TweeterConnect();
		Frames(1);
		Assert.Contains(Engine.log, line => line.StartsWith("Tweet: "));
	}
}
