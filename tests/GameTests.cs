using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Named also finds inactive objects, so a control that was never shown fails this check rather
	/// than failing the lookup.
	/// </summary>
	static void ControlsShown()
	{
		Assert.All(new[] { "Movement Joystick", "Panel - Buttons", "HotBar" }, name => Assert.True(Named(name).activeSelf));
	}

	[Fact]
	public void LevelsLoadThroughTheLoadingScreen()
	{
		Menu().StartGameSurvival();
		Frames(1);
		// The loading panel must stay enabled after the first and second frames and be off after
		// the third, so the loading screen lasts exactly two frames before the controls show.
		var panel = LoadingScreen.Loading.GetComponent<UIPanel>();
		Assert.True(panel.enabled);
		Frames(1);
		Assert.True(panel.enabled);
		Frames(1);
		Assert.False(panel.enabled);
		ControlsShown();
		// Zero hit points leads to game over; the restart then has to pass through the loading
		// screen again and record the Restart(Game Over) screen view.
		Get<Killable>("Player").currentHitPoints = 0;
		Frames(1);
		Get<PauseGUI>("GameStateManager").ClickRestart();
		Frames(1);
		Assert.True(panel.enabled && Hit("Restart(Game Over)"));
		Frames(2);
		ControlsShown();
		// Escape is pressed for one frame so the game is paused before Quit is clicked on the
		// pause panel.
		Engine.pressed.Add(KeyCode.Escape);
		Frames(1);
		Get<PauseGUI>("GameStateManager").ClickQuit();
		Frames(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Get<MainMenu>("MainMenu").StartGameSurvival();
		Frames(3);
		ControlsShown();
		// After leaving the game and entering it again, exactly one object may carry a
		// LoadingScreen, so a second load must not leave a duplicate behind.
		Assert.Single(Engine.objects, o => o.GetComponent<LoadingScreen>() != null);
		NoException();
	}

	[Fact]
	public void EscapePausesAndClickPauseResumes()
	{
		Game();
		var hotbar = Named("HotBar");
		var joystick = Get<ETCJoystick>("Movement Joystick");
		Named("Inventory").SetActive(true);
		// The log is cleared here so that it holds only what pausing writes, which must be a
		// single video ad.
		Engine.log.Clear();
		Engine.pressed.Add(KeyCode.Escape);
		Frames(1);
		// Pausing sets timeScale to 0.0001, not 0; ClickPause must bring it back to 1 and show the
		// hot bar and joystick again.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.False(Named("Inventory").activeSelf || hotbar.activeSelf || joystick.activated);
		Assert.True(Named("PausePanel").activeSelf);
		Assert.Equal(new[] { "Appodeal shows a video" }, Engine.log);
		Get<GameStateManager>("GameStateManager").ClickPause();
		Assert.Equal(1, Time.timeScale);
		Assert.True(hotbar.activeSelf && joystick.activated);
		Assert.False(Named("PausePanel").activeSelf);
	}

	[Fact]
	public void ThePausePanelResumesOpensTheStoreAndQuitsToTheMenu()
	{
		Game();
		var pause = Get<PauseGUI>("GameStateManager");
		GameStateManager.IsPause = true;
		pause.ClickResume();
		Assert.True(GameStateManager.IsPlaying);
		GameStateManager.IsPause = true;
		Engine.log.Clear();
		pause.ClickMoreGames();
		// Analytics lines are filtered out, so only the ad and the store link are compared, in
		// that order.
		Assert.Equal(new[] { "Appodeal shows an interstitial", "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio" }, Engine.log.Where(line => !line.StartsWith("Analytics")));
		pause.ClickQuit();
		// Quit must disable the joystick and restore timeScale to 1 at once, before the two frames
		// that load MainMenu.
		Assert.False(Get<ETCJoystick>("Movement Joystick").enabled);
		Assert.Equal(1, Time.timeScale);
		Frames(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Hit("More Games(Pause)") && Hit("Quit(Menu)"));
	}

	[Fact]
	public void TheBlockInventoryTogglesAndStaysShutWhilePaused()
	{
		Game();
		// Survival starts with block 1 of the block set selected in the Builder.
		Assert.Same(GameSetup.blockSet.GetBlock(1), Get<Builder>("Builder").selectedBlock);
		Analytics.gua.hits.Clear();
		var inventory = Get<InventoryGUI>("InventoryGUI");
		inventory.ChooseBlock();
		Assert.True(Cursor.visible);
		inventory.ChooseBlock();
		Assert.False(Cursor.visible);
		inventory.ChooseBlock();
		// Five calls must give four hits: open, close, open, nothing while paused, then Open again
		// once IsPlaying is set.
		GameStateManager.IsPause = true;
		inventory.ChooseBlock();
		GameStateManager.IsPlaying = true;
		inventory.ChooseBlock();
		string open = "v=1&t=event&ec=Inventory&el=Open%20Inventory&sc=end", close = "v=1&t=event&ec=Inventory&el=Close%20Inventory&sc=end";
		Assert.Equal(new[] { open, close, open, open }, Analytics.gua.hits);
	}

	[Fact]
	public void FacebookAndTwitterRewardsGoToTheirSlots()
	{
		Game();
		var social = Get<SocialInteractionManager>("SocialInteractionManager");
		var inventory = Get<Inventory>("Inventory");
		social.OpenFacebookInvitationPanel();
		// Opening the Facebook panel sets timeScale to 0; the last assertion requires it back at 1
		// after both rewards.
		Assert.Equal(0, Time.timeScale);
		social.LoginFacebook();
		Frames(2);
		Assert.True(Hit("Invited Friend/s") && inventory.SlotHasItem(25));
		Assert.False(Named("Facebook Button").activeSelf || Named("Facebook Panel").activeSelf);
		social.OpenTweeterInvitationPanel();
		social.TweeterConnect();
		Frames(2);
		Assert.True(Hit("Twitted") && inventory.SlotHasItem(21));
		Assert.False(Named("Tweet Button").activeSelf || Named("Tweet Panel").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnAlreadyAuthorisedTwitterSessionPostsAtOnce()
	{
		// Twitter is marked as already authorised before the game loads, so TweeterConnect must
		// post before any frame runs, and the reward reaches slot 21 one frame later.
		AndroidTwitterManager.instance.IsAuthed = true;
		Game();
		Get<SocialInteractionManager>("SocialInteractionManager").TweeterConnect();
		Assert.Contains(Engine.log, line => line.StartsWith("Tweet: "));
		Frames(1);
		Assert.True(Get<Inventory>("Inventory").SlotHasItem(21));
	}

	[Fact]
	public void AFailedRequestGivesTheButtonBack()
	{
		// Both networks refuse the request; one frame later each button must be back, each panel
		// shut and timeScale at 1.
		SPFacebook.instance.accept = false;
		AndroidTwitterManager.instance.accept = false;
		Game();
		var social = Get<SocialInteractionManager>("SocialInteractionManager");
		social.OpenFacebookInvitationPanel();
		social.LoginFacebook();
		social.OpenTweeterInvitationPanel();
		social.TweeterConnect();
		Frames(1);
		Assert.True(Named("Facebook Button").activeSelf && Named("Tweet Button").activeSelf);
		Assert.False(Named("Facebook Panel").activeSelf || Named("Tweet Panel").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AMonsterDropsItems45And47Once()
	{
		Game();
		// Lowest makes every Next(min, max) call return min; the second DropPikachuItem call must
		// add nothing, leaving exactly two drops, items 45 and 47.
		Engine.random = new Lowest();
		var monster = Named("Monster");
		monster.GetComponent<MonsterDropItem>().DropPikachuItem();
		monster.GetComponent<MonsterDropItem>().DropPikachuItem();
		var drops = Engine.objects.Where(o => o.GetComponent<PickUpItem>() != null).ToList();
		Assert.Equal(new[] { 45, 47 }, drops.Select(drop => drop.GetComponent<PickUpItem>().item.itemID));
		Assert.All(drops, drop =>
		{
			// Each drop's first child must show the texture stored in Engine.resources under
			// pack2/item followed by the drop's item ID, and the drop must sit one unit above the
			// monster.
			Assert.Same(Engine.resources["pack2/item" + drop.GetComponent<PickUpItem>().item.itemID], drop.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture);
			Assert.True(drop.transform.localPosition == monster.transform.localPosition + new Vector3(0, 1, 0));
		});
	}

	[Fact]
	public void AMonsterWhoseRollsFailNeverDrops()
	{
		Game();
		// Highest makes Next(min, max) return max - 1; after that failed attempt, even the Lowest
		// roll must drop nothing.
		Engine.random = new Highest();
		Get<MonsterDropItem>("Monster").DropPikachuItem();
		Engine.random = new Lowest();
		Get<MonsterDropItem>("Monster").DropPikachuItem();
		Assert.DoesNotContain(Engine.objects, o => o.GetComponent<PickUpItem>() != null);
	}

	[Fact]
	public void TheUIKeepsItsRatioAndTheWaterFogsTheView()
	{
		RenderSettings.fog = false;
		RenderSettings.fogDensity = 0.01f;
		Game();
		// At 1280 by 720 the Side Buttons must sit at x = 3 * 1280 / 720 / 1.6666666, which is
		// 3.2, checked to four decimals.
		Assert.Equal(3 * 1280f / 720f / 1.6666666f, Named("Side Buttons").transform.position.x, 4);
		// At height 1 fog must turn on with colour (0, 0.4, 0.7, 0.6) and density 0.09; at height
		// 5 it must turn off and density return to the 0.01 set before the game.
		Named("Player").transform.position = new Vector3(0, 1, 0);
		Frames(1);
		Assert.True(RenderSettings.fog && RenderSettings.fogColor == new Color(0f, 0.4f, 0.7f, 0.6f));
		Assert.Equal(0.09f, RenderSettings.fogDensity);
		Named("Player").transform.position = new Vector3(0, 5, 0);
		Frames(1);
		Assert.False(RenderSettings.fog);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
	}

	[Fact]
	public void TheReadoutsShowAttackDefenceAndDefenceScaledHealth()
	{
		Game();
		// Each readout's text is the Text component on its first child.
		Text Readout(string name) { return Named(name).transform.GetChild(0).gameObject.GetComponent<Text>(); }
		var player = Get<Killable>("Player");
		// Attack 7 and defence 20 are set; after two frames both readouts must show them, the
		// Attack variable must hold 7, and the player must have 125 hit points.
		Get<UpdateAttack>("Attack Readout").newAttack = 7;
		Get<InGameWorldVariable>("Defence").CurrentIntValue = 20;
		Frames(2);
		Assert.Equal(("7", 7, "20"), (Readout("Attack Readout").text, Get<InGameWorldVariable>("Attack").CurrentIntValue, Readout("Defence Readout").text));
		Assert.Equal(125, player.currentHitPoints);
		// With defence 20, 80 hit points must read as 64 and play the PlayerGetHit animation.
		player.currentHitPoints = 80;
		Frames(1);
		Assert.Equal("64", Readout("Health").text);
		Assert.Equal("PlayerGetHit", Get<Animator>("Player").state);
		// 31 hit points must turn the health text red and 40 must turn it white again, so the red
		// threshold lies between the two.
		player.currentHitPoints = 31;
		Frames(1);
		Assert.True(Readout("Health").color == Color.red);
		player.currentHitPoints = 40;
		Frames(1);
		Assert.True(Readout("Health").color == new Color(1, 1, 1, 1));
		Engine.log.Clear();
		// Zero hit points must show GameOverPanel, hide the touch controls and the inventory, and
		// write only a video ad to the cleared log.
		player.currentHitPoints = 0;
		Frames(1);
		Assert.True(Named("GameOverPanel").activeSelf);
		Assert.False(Named("EasyTouch").activeSelf || Named("EasyTouchControlsCanvas").activeSelf || Named("Inventory's").activeSelf);
		Assert.Equal(new[] { "Appodeal shows a video" }, Engine.log);
	}

	[Fact]
	public void WithoutADefenceVariableTheDefenceReadoutShows0()
	{
		// A lone readout is built with no defence variable in the scene; after two frames it must
		// read 0 and log no exception.
		var readout = new GameObject("Defence Readout");
		var text = new GameObject("Text");
		text.transform.parent = readout.transform;
		var label = text.AddComponent<Text>();
		readout.AddComponent<UpdateDefence>();
		Frames(2);
		Assert.Equal("0", label.text);
		NoException();
	}
}
