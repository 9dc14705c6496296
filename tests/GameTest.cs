using System;
using MelviMex;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine and fresh shared state for each test, the building that several
/// tests repeat, and no script error left behind.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		PlayGameServices.Reset();
		GoogleIAB.calls.Clear();
		GoogleIABManager.Reset();
		ChartboostSDK.Chartboost.calls.Clear();
		gameConfigs.calls.Clear();
		gameConfigs.mee = null;
		gameConfigs.ForMobile = false;
		GameConfigs2015.shares = 0;
		WebViewTest.ismoreGamesShowing = false;
		GSConfig.isSignG = false;
		Loading.levelName = null;
		selectedBikeData.selectedbike = null;
		selectedBikeData.cameFromLevelCompeter = false;
		mute.mute1 = false;
		JControlledCar.currentlevel = 0;
		JControlledCar.timeseconds = 0;
		newsmoothfollow.showbtns = false;
		changetexture.swipegear = false;
		steerworking.wheelAngle = 0;
		frontcheck.isfront = backcheck.isback = "";
	}

	public void Dispose()
	{
		Assert.Empty(Host.Errors);
	}

	/// <summary>Registers the scene's builder, loads it and runs its first frame.</summary>
	protected static void Open(string scene, Action build)
	{
		Host.Scene(scene, build);
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>The bus selection scene: its buttons, locks, camera points and five buses.</summary>
	protected static void BusSelectionScene()
	{
		Gui("bgFadeObj").gameObject.AddComponent<BgFade>();
		BusSelection buses = new GameObject("BusSelection").AddComponent<BusSelection>();
		buses.GameCam = MainCamera().gameObject;
		buses.CamAt_Bus1 = new GameObject("CamAt_Bus1");
		buses.CamAt_Bus2 = new GameObject("CamAt_Bus2");
		buses.CamAt_Bus2.transform.position = new Vector3(100, 0, 0);
		buses.CamAt_Bus3 = buses.CamAt_Bus4 = buses.CamAt_Bus5 = buses.CamAt_Bus2;
		buses.Next_Btn = Gui("Next", 0.9f, 0.5f);
		buses.Prev_Btn = Gui("Prev", 0.05f, 0.5f);
		buses.Back_Btn = Gui("Back", 0.05f, 0.9f);
		buses.SelectBus = Gui("SelectBus", 0.4f, 0.9f);
		buses.TruckLocks = new[] { Gui("lock2"), Gui("lock3"), Gui("lock4"), Gui("lock5") };
		for (int i = 1; i <= 5; i++) Box("Bus_" + i, new Vector3(i * 5 - 15, 0, 10));
	}

	/// <summary>A GUITexture placed at viewport (x, y), sized by its pixel inset, as the scenes hold them.</summary>
	protected static GUITexture Gui(string name, float x = 0, float y = 0, float width = 100, float height = 100)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.zero;
		GUITexture g = go.AddComponent<GUITexture>();
		g.pixelInset = new Rect(0, 0, width, height);
		return g;
	}

	/// <summary>GUITextures named as given, one a row down the screen, so that none overlaps another.</summary>
	protected static void Panel(params string[] names)
	{
		for (int i = 0; i < names.Length; i++) Gui(names[i], (i % 6) / 6f, (i / 6) / 5f, 10, 10);
	}

	protected static void TapOn(string name)
	{
		TapOn(GameObject.Find(name).guiTexture);
	}

	protected static void TapOn(GUITexture g)
	{
		Vector2 c = g.GetScreenRect().center;
		Host.Tap(c.x, c.y);
	}

	/// <summary>A press held on the named texture for several frames, then released.</summary>
	protected static void HoldOn(string name)
	{
		Vector2 c = GameObject.Find(name).guiTexture.GetScreenRect().center;
		Host.Press(c.x, c.y);
		Host.Run(0.1f);
		Host.Release();
		Host.Frame();
	}

	protected static void Sounds()
	{
		SoundsScript sounds = new GameObject("SoundsScript").AddComponent<SoundsScript>();
		sounds.Sound_Button = new GameObject("Sound_Button");
		sounds.Sound_Button.AddComponent<AudioSource>();
	}

	/// <summary>A main camera at the origin looking along +z.</summary>
	protected static Camera MainCamera()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		return cam.AddComponent<Camera>();
	}

	/// <summary>A box collider of size 2 at pos.</summary>
	protected static GameObject Box(string name, Vector3 pos)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.transform.localScale = new Vector3(2, 2, 2);
		go.AddComponent<Collider>();
		go.AddComponent<Renderer>();
		return go;
	}
}
