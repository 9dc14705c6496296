/*
 * Each test builds one screen with Open or Host.Scene and drives it through Host taps, presses and
 * timed runs. It then checks the loaded scene, Loading.levelName, selectedBikeData, PlayerPrefs or
 * button state. Helpers such as BusScene, LevelScene and StoreRS rebuild a screen and hand back
 * its component, so they must run before the tap helpers that rely on it. Store tests read billing
 * requests from GoogleIAB.calls and answer them by calling GoogleIABManager callbacks directly.
 */
using System.Collections.Generic;
using MelviMex;
using UnityEngine;
using Xunit;

/// <summary>Jobs 3 to 9 and 13: bus and level selection, the level menu, Loading, settings, store,
/// purchases and the game-won screen.</summary>
public class ScreenTests : GameTest
{
	/// <summary>
	/// Set by BusScene; TapBus and the bus tests read it, and each reopened scene replaces it.
	/// </summary>
	BusSelection buses;

	void BusScene()
	{
		Open("TruckSelection", BusSelectionScene);
		buses = GameObject.Find("BusSelection").GetComponent<BusSelection>();
	}

	/// <summary>
	/// Moves the game camera and the CamAt_Bus1 marker to 10 units in front of bus n on z, then
	/// taps (640, 400), the centre of the 1280 by 800 screen used below, so the tap lands on that
	/// bus.
	/// </summary>
	void TapBus(int n)
	{
		Vector3 bus = GameObject.Find("Bus_" + n).transform.position;
		buses.GameCam.transform.position = buses.CamAt_Bus1.transform.position = bus - new Vector3(0, 0, 10);
		Host.Tap(640, 400);
	}

	[Fact]
	public void NextAndPrevStepTheBusesShowingLocksAndDimmingAtTheEnds()
	{
		BusScene();
		// The camera starts at bus 1, so Prev is dimmed to alpha 0.2.
		Assert.Equal(0.2f, buses.Prev_Btn.color.a);
		// A locked bus behind the button is not picked.
		Ray ray = Camera.main.ScreenPointToRay(buses.Next_Btn.GetScreenRect().center);
		// Bus_2 is placed 10 units along the ray through the Next button's centre, so the tap
		// meets both and must go to the button.
		GameObject.Find("Bus_2").transform.position = ray.origin + ray.direction * 10;
		TapOn(buses.Next_Btn);
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		Assert.True(buses.Is_CamAt_Bus2 && !buses.Is_CamAt_Bus1);
		Assert.True(buses.TruckLocks[0].gameObject.activeSelf);
		Assert.True(buses.GameCam.transform.position.x > 0);
		// Once bike2data is set, the next step hides the first two locks.
		PlayerPrefs.SetString("bike2data", "true");
		TapOn(buses.Next_Btn);
		Assert.False(buses.TruckLocks[0].gameObject.activeSelf || buses.TruckLocks[1].gameObject.activeSelf);
		// Four more taps from bus 3 would pass bus 7, but the camera stops at bus 5, so taps past
		// the end are ignored and Next dims to 0.2.
		for (int i = 0; i < 4; i++) TapOn(buses.Next_Btn);
		Assert.True(buses.Is_CamAt_Bus5 && buses.TruckLocks[3].gameObject.activeSelf);
		Assert.Equal(0.2f, buses.Next_Btn.color.a);
		Assert.Equal(0.5f, buses.Prev_Btn.color.a);
		// From bus 5 four taps reach bus 1; the fifth is ignored and Prev dims again.
		for (int i = 0; i < 5; i++) TapOn(buses.Prev_Btn);
		Assert.True(buses.Is_CamAt_Bus1);
		Assert.Equal(0.2f, buses.Prev_Btn.color.a);
	}

	[Fact]
	public void TappingABusPicksItOrSendsALockedOneToTheStore()
	{
		BusScene();
		// With no prefs set, bus 3 is locked, so the tap opens Store and picks nothing.
		TapBus(3);
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.Null(selectedBikeData.selectedbike);
		BusScene();
		// bike1data alone still leaves bus 3 locked.
		PlayerPrefs.SetString("bike1data", "true");
		TapBus(3);
		Assert.Equal("Store", Application.loadedLevelName);
		BusScene();
		// bike1data is still set from above; bus 2 is picked and level selection is reached
		// through Loading.
		TapBus(2);
		Assert.Equal("Bus2", selectedBikeData.selectedbike);
		Assert.Equal("LEVELSELECTION", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
		BusScene();
		TapBus(1);
		Assert.Equal("Bus1", selectedBikeData.selectedbike);
	}

	[Fact]
	public void BackFadesThenReturnsToTheMenu()
	{
		BusScene();
		TapOn(buses.Back_Btn);
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		// Back first plays a fade, so the menu loads only after 0.5 s of run time.
		Host.Run(0.5f);
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	/// <summary>
	/// Ten boxes Level1 to Level10 stand 5 units apart on x at z 10, so TapLevel(4) puts the camera
	/// at x 20 and the centre tap hits Level4.
	/// </summary>
	void LevelScene()
	{
		Open("LEVELSELECTION", () =>
		{
			MainCamera();
			for (int i = 1; i <= 10; i++) Box("Level" + i, new Vector3(i * 5, 0, 10));
			new GameObject("Levelselection").AddComponent<Levelselection>();
		});
	}

	void TapLevel(int n)
	{
		Camera.main.transform.position = new Vector3(n * 5, 0, 0);
		Host.Tap(640, 400);
	}

	Texture LevelTexture(int n) { return GameObject.Find("Level" + n).renderer.material.mainTexture; }

	[Fact]
	public void LevelsShowTheirLocksAndOnlyOpenOnesLoad()
	{
		// With 3 unlocked, levels 1 to 3 show the unlock texture and level 4 shows the lock.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		LevelScene();
		Assert.Equal("unlock", LevelTexture(3).name);
		Assert.Equal("lock", LevelTexture(4).name);
		TapLevel(4);
		// A locked level leaves Loading.levelName null and the scene unchanged.
		Assert.Null(Loading.levelName);
		Assert.Equal("LEVELSELECTION", Application.loadedLevelName);
		TapLevel(3);
		Assert.Equal("LEVEL3", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void FirstPickAfterLevelCompleteOnlyClearsTheFlag()
	{
		LevelScene();
		// With no LevelsUnlocked pref, only level 1 shows as open.
		Assert.Equal("unlock", LevelTexture(1).name);
		Assert.Equal("lock", LevelTexture(2).name);
		// While this flag is set, the first tap only clears it; the second tap loads the level.
		selectedBikeData.cameFromLevelCompeter = true;
		TapLevel(1);
		Assert.False(selectedBikeData.cameFromLevelCompeter);
		Assert.Equal("LEVELSELECTION", Application.loadedLevelName);
		TapLevel(1);
		Assert.Equal("LEVEL1", Loading.levelName);
	}

	[Fact]
	public void LevelMenuOpensTheUnlockedLevels()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		new GameObject("levels").AddComponent<levels>();
		// The tap at (506, 522) loads nothing; the one at (293, 522) loads LEVEL4 directly,
		// without Loading.
		Host.Tap(1280 / 3 + 80, 800 - 278);
		Assert.Empty(Host.Loaded);
		Host.Tap(1280 / 6 + 80, 800 - 278);
		Assert.Equal("LEVEL4", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingLoadsTheNamedScene()
	{
		Host.Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
		Loading.levelName = "LEVEL4";
		Host.Load("Loading");
		// One frame is enough for Loading to load the scene named in levelName.
		Host.Frame();
		Assert.Equal(new[] { "Loading", "LEVEL4" }, Host.Loaded);
	}

	[Fact]
	public void SettingsLaysOutAndGoesHomeAfterTheFade()
	{
		Open("settingsnew", () =>
		{
			Panel("BG", "BG1", "vehicle", "title", "mute", "home", "mgames", "setting", "innerbox", "lvltext", "leveltext", "lBorad", "google", "Achievements", "gplus", "copyright", "webaddress");
			Gui("bgFadeObj").gameObject.AddComponent<BgFade>();
			new GameObject("settingsnew").AddComponent<settingsnew>();
		});
		// The home button is sized to 144 by 83 pixels.
		Assert.Equal(new Rect(0, 0, 144, 83), GameObject.Find("home").guiTexture.pixelInset);
		HoldOn("mgames");
		// Holding mgames opens exactly one URL, a market search.
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
		Host.Run(1.6f);
		// After 1.6 s the inner box has moved to y 0.05, checked to three decimals.
		Assert.Equal(0.05f, GameObject.Find("innerbox").transform.position.y, 3);
		TapOn("home");
		Host.Run(0.5f);
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	[Fact]
	public void StoreScreenGoesHomeThroughLoading()
	{
		Open("Store", () =>
		{
			Panel("BG", "BG1", "title", "home", "mgames", "Noads", "trucks", "levels", "lock1", "lock2", "lock3");
			new GameObject("Store").AddComponent<Store>();
		});
		Assert.Equal(new Rect(0, 0, 160, 80), GameObject.Find("lock1").guiTexture.pixelInset);
		HoldOn("mgames");
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
		TapOn("home");
		// Home in the store goes through Loading, with levelName set to "Menu 1".
		Assert.Equal("Menu 1", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Wires the three buy buttons at heights 0.1, 0.4 and 0.7, then runs one frame so the store's
	/// start-up runs and billing records "init".
	/// </summary>
	Store_RS StoreRS()
	{
		Store_RS store = new GameObject("Store_RS").AddComponent<Store_RS>();
		store.Btn_Buy_NoAds = Gui("noads", 0.1f);
		store.Btn_Buy_UnLckAllTrucks = Gui("trucks", 0.4f);
		store.Btn_Buy_UnLckLvlnTrucks = Gui("all", 0.7f);
		Host.Frame();
		return store;
	}

	// The product that a tap on the button asked billing for.
	static string ProductOf(GUITexture button)
	{
		// Clearing first makes Assert.Single fail on zero or several requests; the
		// "purchaseProduct " prefix is cut so only the product id is returned.
		GoogleIAB.calls.Clear();
		TapOn(button);
		return Assert.Single(GoogleIAB.calls).Substring("purchaseProduct ".Length);
	}

	[Fact]
	public void BuyingAsksBillingWhichAnswersUnpaid()
	{
		Store_RS store = StoreRS();
		Assert.Equal(new[] { "init" }, GoogleIAB.calls);
		// The two buttons ask for different products.
		Assert.NotEqual(ProductOf(store.Btn_Buy_UnLckLvlnTrucks), ProductOf(store.Btn_Buy_NoAds));
		// Without a paid answer nothing unlocks and both buttons stay shown.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal("", PlayerPrefs.GetString("bike1data"));
		Assert.True(store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf && store.Btn_Buy_NoAds.gameObject.activeSelf);
	}

	[Fact]
	public void PaidPurchasesUnlockWhatTheyName()
	{
		Store_RS store = StoreRS();
		string noAds = ProductOf(store.Btn_Buy_NoAds);
		// Paying for the product behind the levels-and-trucks button sets LevelsUnlocked to 10 and
		// bike4data, and hides both unlock buttons but not NoAds.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = ProductOf(store.Btn_Buy_UnLckLvlnTrucks) });
		Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal("true", PlayerPrefs.GetString("bike4data"));
		Assert.False(store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf || store.Btn_Buy_UnLckAllTrucks.gameObject.activeSelf);
		Assert.True(store.Btn_Buy_NoAds.gameObject.activeSelf);
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = noAds });
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.False(store.Btn_Buy_NoAds.gameObject.activeSelf);
	}

	[Fact]
	public void RestoredPurchasesUnlockAndStartHidesWhatIsBought()
	{
		Store_RS store = StoreRS();
		// A restored purchase of the trucks product sets bike1data and hides only the trucks
		// button.
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase> { new GooglePurchase { productId = ProductOf(store.Btn_Buy_UnLckAllTrucks) } }, new List<GoogleSkuInfo>());
		Assert.Equal("true", PlayerPrefs.GetString("bike1data"));
		Assert.False(store.Btn_Buy_UnLckAllTrucks.gameObject.activeSelf);
		Assert.True(store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf);
		Host.Reset();
		// With every item already recorded as bought, a new store hides all three buttons at
		// start.
		PlayerPrefs.SetString("NoAds", "true");
		PlayerPrefs.SetInt("LevelsUnlocked", 11);
		foreach (string key in new[] { "bike1data", "bike2data", "bike3data", "bike4data" }) PlayerPrefs.SetString(key, "true");
		store = StoreRS();
		Assert.False(store.Btn_Buy_NoAds.gameObject.activeSelf || store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf || store.Btn_Buy_UnLckAllTrucks.gameObject.activeSelf);
	}

	[Fact]
	public void GameWonSizesItsTexturesAndAHeldHomeLoadsOnce()
	{
		Open("Menu 1", () =>
		{
			GameWin win = new GameObject("GameWin").AddComponent<GameWin>();
			win.Bg = Gui("Bg");
			win.Ttl = Gui("Ttl");
			win.Panel = Gui("Panel");
			win.Btn_Home = Gui("Home", 0.5f, 0.5f);
		});
		GUITexture home = GameObject.Find("Home").guiTexture;
		Assert.Equal(new Rect(0, 0, 144, 83), home.pixelInset);
		// The press is held while 0.2 s passes; the first "Menu 1" comes from Open, so exactly one
		// more load happened.
		Host.Press(home.GetScreenRect().center.x, home.GetScreenRect().center.y);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Menu 1", "Menu 1" }, Host.Loaded);
	}
}
