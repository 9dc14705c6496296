/*
 * Drives the main menu built by Program.Scenes, and an older menu built here, by tapping or
 * holding their buttons. The tests check the scenes loaded, the fade, the Play Games calls and the
 * market link. MainMenu waits 3 s before any tap. OlderMenu registers a Loading scene first, so
 * its play button has a scene to pass through.
 */
using System.Linq;
using MelviMex;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 and 2: the main menu and the older main menu.</summary>
public class MenuTests : GameTest
{
	NewMenuScript menu;

	void MainMenu()
	{
		Program.Scenes();
		Host.Load("Menu 1");
		Host.Run(3f);
		menu = GameObject.Find("Menu").GetComponent<NewMenuScript>();
	}

	[Fact]
	public void PlayFadesThenLoadsBusSelectionThroughLoading()
	{
		MainMenu();
		Assert.Equal(new[] { "runActions MENU" }, gameConfigs.calls);
		// The Play button is expected to be 212 by 122 pixels, at viewport y 0.08.
		Assert.Equal(new Rect(0, 0, 212, 122), menu.Play_btn.pixelInset);
		Assert.Equal(0.08f, menu.Play_btn.transform.position.y, 3);
		GUITexture fade = GameObject.Find("bgFadeObj").guiTexture;
		TapOn(menu.Play_btn);
		// The tap sets the target scene, keeps the button active and plays the button sound. Half
		// a second later the fade is opaque, and the scene has gone through Loading to
		// TruckSelection.
		Assert.Equal("TruckSelection", Loading.levelName);
		Assert.True(menu.Play_btn.gameObject.activeInHierarchy);
		Assert.True(SoundsScript.myScript.Sound_Button.audio.isPlaying);
		Host.Run(0.5f);
		Assert.Equal(1f, fade.color.a, 2);
		Assert.Equal(new[] { "Menu 1", "Loading", "TruckSelection" }, Host.Loaded);
	}

	[Theory]
	[InlineData("Settings_btn", "settingsnew")]
	[InlineData("Store_btn", "Store")]
	public void SettingsAndStoreLoadAfterTheFade(string button, string scene)
	{
		MainMenu();
		TapOn(button);
		// The scene is still Menu 1 at 0.4 s and has changed by 0.6 s.
		Host.Run(0.4f);
		Assert.Equal("Menu 1", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheMarketSearch()
	{
		MainMenu();
		TapOn("Mg_btn");
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInFirst()
	{
		MainMenu();
		// While not signed in, the first tap only authenticates. Later taps open the leaderboard
		// and the achievements.
		TapOn("Leaderboard_btn");
		Assert.Equal(new[] { "authenticate" }, PlayGameServices.calls);
		TapOn("Leaderboard_btn");
		TapOn("Achievement_btn");
		Assert.Equal(new[] { "authenticate", "showLeaderboard YOUR_LEADERBOARD_ID", "showAchievements" }, PlayGameServices.calls);
	}

	[Fact]
	public void StrayTapsAndTapsUnderMoreGamesDoNothing()
	{
		MainMenu();
		// A tap that hits no button. After that, with ismoreGamesShowing set, Play and more games
		// are ignored as well.
		Host.Tap(640, 500);
		WebViewTest.ismoreGamesShowing = true;
		TapOn("Play_btn");
		TapOn("Mg_btn");
		Host.Run(1f);
		Assert.Equal(new[] { "Menu 1" }, Host.Loaded);
		Assert.Empty(Host.Urls);
		Assert.Null(Loading.levelName);
	}

	menu oldMenu;

	void OlderMenu()
	{
		Host.Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
		Open("Menu", () =>
		{
			// Eleven names, so Panel puts the last five, lBoard to box, on a second row at y 0.2.
			Panel("MenuBg", "PlayBtn", "SettingsBtn", "rateUs", "store", "title", "lBoard", "Achivements", "Google", "mgames", "box");
			oldMenu = new GameObject("menu").AddComponent<menu>();
			oldMenu.GsignedIn = new Texture2D();
		});
	}

	[Theory]
	[InlineData("SettingsBtn", "settingsnew")]
	[InlineData("store", "Store")]
	[InlineData("PlayBtn", "TruckSelection")]
	public void OlderMenuHeldPressLoadsItsScene(string button, string scene)
	{
		OlderMenu();
		Vector2 c = GameObject.Find(button).guiTexture.GetScreenRect().center;
		// A press held for 0.1 s is expected to load the button's scene.
		Host.Press(c.x, c.y);
		Host.Run(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void OlderMenuSignInSwapsTheIconAndShowsTheButtons()
	{
		OlderMenu();
		GameObject board = GameObject.Find("lBoard"), achievements = GameObject.Find("Achivements");
		board.SetActive(false);
		achievements.SetActive(false);
		GUITexture google = GameObject.Find("Google").guiTexture;
		TapOn(google);
		Assert.True(GSConfig.isSignG);
		Assert.Same(oldMenu.GsignedIn, google.texture);
		Assert.True(board.activeSelf && achievements.activeSelf);
		HoldOn("lBoard");
		TapOn(achievements.guiTexture);
		// Skip(1) drops the authenticate call made by the sign-in tap.
		Assert.Equal(new[] { "showLeaderboard YOUR_LEADERBOARD_ID", "showAchievements" }, PlayGameServices.calls.Skip(1));
	}
}
