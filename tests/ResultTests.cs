/*
 * Opens the level complete, second win and level failed scenes, each with the objects its scripts
 * find by name. It then checks the stored PlayerPrefs, labels, star motion, Play Games, ad and
 * Android calls, and where each button leads. Complete and Fail set the static level and time
 * before opening the scene. The last tests add the Play Games setup and interstitial scripts on
 * their own. The base class clears the call lists, so each assertion sees only the calls made by
 * its own test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 12, 14 and 15: level complete, the second win screen, level failed, Play Games
/// setup and interstitial ads.</summary>
public class ResultTests : GameTest
{
	/// <summary>
	/// Names the result screens share, laid out by Panel six to a row.
	/// </summary>
	static readonly string[] Common = { "BG", "title", "nextlevel", "home", "mgames", "retry", "fb", "innerbox", "scorebox", "totalscorebox", "leveltext", "lBorad", "Achievements" };
	/// <summary>
	/// Extra names that the win and fail screens also need.
	/// </summary>
	static readonly string[] Stars = { "completetext", "google", "score", "totalscore", "1star", "2star", "3star" };

	/// <summary>
	/// Sets the level and elapsed seconds the screen reads, then builds and opens levelcomplete
	/// with its config, sound and star textures.
	/// </summary>
	void Complete(int level, float seconds)
	{
		JControlledCar.currentlevel = level;
		JControlledCar.timeseconds = seconds;
		Open("levelcomplete", () =>
		{
			new GameObject("gameConfigs").AddComponent<gameConfigs>();
			Sounds();
			Panel(Common);
			Levelcomplete complete = new GameObject("Levelcomplete").AddComponent<Levelcomplete>();
			complete.star1 = Gui("s1");
			complete.star2 = Gui("s2");
			complete.star3 = Gui("s3");
			complete.LevelCmpltFrame = Gui("frame");
		});
	}

	/// <summary>
	/// Each row gives the seconds, the score they earn, the star that slides in and that star's x
	/// after 1.6 s. -100 earns 500 with s3, 180 earns 200 with s2, and -181 earns 100 with s1.
	/// </summary>
	[Theory]
	[InlineData(-100f, 500, "s3", 0.551f)]
	[InlineData(180f, 200, "s2", 0.445f)]
	[InlineData(-181f, 100, "s1", 0.342f)]
	public void RatingBandsScoreAndSlideInTheirStar(float seconds, int score, string star, float x)
	{
		PlayerPrefs.SetInt("Score", 50);
		Complete(1, seconds);
		// The score is added to the stored 50. The new total is drawn first, then the level score.
		Assert.Equal(50 + score, PlayerPrefs.GetInt("Score"));
		Assert.Equal(new[] { "" + (50 + score), "" + score }, Host.Labels);
		Host.Run(1.6f);
		Assert.Equal(x, GameObject.Find(star).transform.position.x, 3);
	}

	[Fact]
	public void UnlocksTheNextLevelButNeverLowersIt()
	{
		Complete(4, 10);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		// Completing level 4 stores 5, and a later level 2 does not lower it.
		Complete(2, 10);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Theory]
	[InlineData(1, "")]
	[InlineData(2, "bike1data")]
	[InlineData(5, "bike1data bike2data")]
	[InlineData(8, "bike1data bike2data bike3data bike4data")]
	public void BusesUnlockByLevel(int level, string unlocked)
	{
		// Level 1 unlocks no bus, level 2 the first, level 5 two and level 8 all four.
		Complete(level, 10);
		string[] open = new[] { "bike1data", "bike2data", "bike3data", "bike4data" }.Where(k => PlayerPrefs.GetString(k) == "true").ToArray();
		Assert.Equal(unlocked, string.Join(" ", open));
	}

	[Fact]
	public void SubmitsTheScoreAndOnAndroidRunsAdsThenTheRatingPrompt()
	{
		gameConfigs.ForMobile = true;
		Application.platform = RuntimePlatform.Android;
		AndroidJavaClass.calls.Clear();
		Complete(2, 10);
		Assert.Equal(new[] { "unlockAchievement YOUR_ACHIEVEMENT_ID_1" }, PlayGameServices.calls);
		// On Android the achievement unlocks at once, the score of 500 is submitted by 0.12 s, ads
		// run by 1 s and the rating prompt appears by 2 s. A second completion does not prompt
		// again.
		Host.Run(0.12f);
		Assert.Equal("submitScore YOUR_LEADERBOARD_ID 500", PlayGameServices.calls.Last());
		Host.Run(0.88f);
		Assert.Equal(new[] { "runActions LEVELCOMPLETE", "hideGplusBar" }, gameConfigs.calls);
		Host.Run(1f);
		Assert.Equal(new[] { "com.example.passmsg.MainActivity.SHOWRATING" }, AndroidJavaClass.calls);
		Complete(3, 10);
		Host.Run(2.1f);
		Assert.Single(AndroidJavaClass.calls);
	}

	[Fact]
	public void AwayFromAndroidNoAdsNoPromptNoAchievements()
	{
		AndroidJavaClass.calls.Clear();
		Complete(2, 10);
		// Off Android, only the score submission remains.
		Host.Run(3f);
		Assert.Empty(gameConfigs.calls);
		Assert.Empty(AndroidJavaClass.calls);
		Assert.Equal(new[] { "submitScore YOUR_LEADERBOARD_ID 500" }, PlayGameServices.calls);
	}

	[Fact]
	public void NextGoesToBusSelectionWithTheFlagOrAfterLevelTenToTheWin()
	{
		Program.Scenes();
		Host.Scene("TruckSelection", BusSelectionScene);
		// Next sets cameFromLevelCompeter and passes through Loading, and in bus selection Prev
		// starts dimmed to alpha 0.2. After level 10, Next goes to GAMEWIN instead.
		Complete(3, 10);
		TapOn("nextlevel");
		Assert.True(selectedBikeData.cameFromLevelCompeter);
		Assert.Equal("Truckselection", Loading.levelName);
		Host.Frame();
		Assert.Equal(new[] { "levelcomplete", "Loading", "TruckSelection" }, Host.Loaded);
		Assert.Equal(0.2f, GameObject.Find("Prev").guiTexture.color.a);
		Complete(10, 10);
		TapOn("nextlevel");
		Assert.Equal("GAMEWIN", Application.loadedLevelName);
	}

	[Fact]
	public void CompleteButtonsRetryHomeShareAndSignIn()
	{
		// While not signed in, lBorad only authenticates. The submitScore calls are filtered out
		// because the screen makes them when it opens.
		Complete(6, 10);
		TapOn("fb");
		TapOn("lBorad");
		TapOn("Achievements");
		TapOn("mgames");
		Assert.Equal(1, GameConfigs2015.shares);
		Assert.Equal(new[] { "authenticate", "showAchievements" }, PlayGameServices.calls.Where(c => !c.StartsWith("submitScore")));
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
		// retry passes through Loading with LEVEL6 as its target, and home loads Menu 1.
		TapOn("retry");
		Assert.Equal("LEVEL6", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
		Complete(6, 10);
		TapOn("home");
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	void Win()
	{
		Open("GAMEWIN", () =>
		{
			Panel(Common.Concat(Stars).ToArray());
			new GameObject("gameWin").AddComponent<gameWin>().GsignedIn = new Texture2D { name = "signed in" };
		});
	}

	[Fact]
	public void SecondWinScreenRatesStoresSubmitsAndRoutes()
	{
		// A time of -45 adds 200 to the stored 1000. unlocklevel 11 is stored and the new total is
		// submitted.
		gameWin.unlocklevel = 11;
		JControlledCar.timeseconds = -45;
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		PlayerPrefs.SetInt("Score", 1000);
		Win();
		Assert.Equal(1200, PlayerPrefs.GetInt("Score"));
		Assert.Equal(11, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(new[] { "submitScore YOUR_LEADERBOARD_ID 1200" }, PlayGameServices.calls);
		Host.Run(1.6f);
		// After 1.6 s, 2star has risen to 0.58 and 3star to 0.6.
		Assert.Equal(0.58f, GameObject.Find("2star").transform.position.y, 3);
		Assert.Equal(0.6f, GameObject.Find("3star").transform.position.y, 3);
		// A held press on completetext opens a market details link.
		HoldOn("completetext");
		Assert.StartsWith("market://details?id=", Assert.Single(Host.Urls));
		TapOn("google");
		Assert.Equal("signed in", GameObject.Find("google").guiTexture.texture.name);
		TapOn("lBorad");
		TapOn("Achievements");
		TapOn("fb");
		Assert.Equal(new[] { "authenticate", "showLeaderboard YOUR_LEADERBOARD_ID", "showAchievements" }, PlayGameServices.calls.Skip(1));
		Assert.Equal(1, GameConfigs2015.shares);
		// This screen's home loads Menu, not Menu 1.
		TapOn("home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SecondWinScreenShowsTheSignedInIconWhenAlreadySignedIn()
	{
		// When already signed in, the icon is swapped as soon as the screen opens.
		GSConfig.isSignG = true;
		Win();
		Assert.Equal("signed in", GameObject.Find("google").guiTexture.texture.name);
	}

	void Fail()
	{
		Open("levelfail", () =>
		{
			new GameObject("gameConfigs").AddComponent<gameConfigs>();
			Sounds();
			Panel(Common.Concat(Stars).Concat(new[] { "Setting_Bg" }).ToArray());
			new GameObject("levelfail").AddComponent<levelfail>();
		});
	}

	[Fact]
	public void LevelFailedStoresUnlockRunsAdsOnAndroidAndRoutes()
	{
		// Fail stores unlocklevel and sizes home at 142 by 128, and on Android ads run by 1 s.
		levelfail.unlocklevel = 3;
		JControlledCar.currentlevel = 2;
		Application.platform = RuntimePlatform.Android;
		Fail();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(new Rect(0, 0, 142, 128), GameObject.Find("home").guiTexture.pixelInset);
		Host.Run(1f);
		Assert.Equal(new[] { "runActions LEVELFAIL", "hideGplusBar" }, gameConfigs.calls);
		TapOn("mgames");
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
		// retry reloads the current level, LEVEL2, through Loading.
		TapOn("retry");
		Assert.Equal("LEVEL2", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
		Fail();
		TapOn("home");
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	[Fact]
	public void PlayGamesSetupSignsInAndUnlocksAchievementsByLevel()
	{
		// On mobile the setup calls init, and authenticating sets isSignG. With 7 levels unlocked,
		// three achievements unlock.
		gameConfigs.ForMobile = true;
		new GameObject("GSConfig").AddComponent<GSConfig>();
		Host.Frame();
		PlayGameServices.authenticate();
		Assert.True(GSConfig.isSignG);
		PlayerPrefs.SetInt("LevelsUnlocked", 7);
		GSConfig.checkAchievments();
		Assert.Equal(new[] { "init YOUR_PLAY_GAMES_APP_ID", "authenticate", "unlockAchievement YOUR_ACHIEVEMENT_ID_1", "unlockAchievement YOUR_ACHIEVEMENT_ID_2", "unlockAchievement YOUR_ACHIEVEMENT_ID_3" }, PlayGameServices.calls);
	}

	[Fact]
	public void PlayGamesSetupDoesNothingOffMobile()
	{
		// Off mobile, no init is made, authenticating does not sign in, and 11 unlocked levels
		// unlock nothing.
		new GameObject("GSConfig").AddComponent<GSConfig>();
		Host.Frame();
		PlayerPrefs.SetInt("LevelsUnlocked", 11);
		GSConfig.checkAchievments();
		PlayGameServices.authenticate();
		Assert.False(GSConfig.isSignG);
		Assert.Equal(new[] { "authenticate" }, PlayGameServices.calls);
	}

	[Fact]
	public void InterstitialsAreCachedShownAndThePlaceholderIdToasts()
	{
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		CBMessages ads = new GameObject("CBMessages").AddComponent<CBMessages>();
		Host.Frame();
		// Showing first caches and then shows the Default location. The placeholder app id also
		// raises a reminder toast.
		ads.showInterstitial();
		Assert.Equal(new[] { "cacheInterstitial Default", "showInterstitial Default" }, ChartboostSDK.Chartboost.calls);
		Assert.Equal(new[] { "jarToast Check: You forgot to change ChartBoost ID's and Setup SDK" }, gameConfigs.calls);
		// With a changed id, a new instance adds no toast. The id is restored afterwards because
		// the base class does not reset it.
		ChartboostSDK.CBSettings.androidAppId = "app";
		new GameObject("CBMessages").AddComponent<CBMessages>();
		Host.Frame();
		ChartboostSDK.CBSettings.androidAppId = "YOUR_CHARTBOOST_APP_ID";
		Assert.Single(gameConfigs.calls);
	}
}
