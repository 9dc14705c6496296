// Does the engine's part and starts the game: builds the main menu and the Loading scene on the
// engine stand-in, taps Play once the buttons have tweened in, and runs until the bus selection
// scene that Loading asks for has loaded.
using System;
using UnityEngine;
using MelviMex;

public static class Program
{
	static GUITexture Gui(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.zero;
		return go.AddComponent<GUITexture>();
	}

	/// <summary>Registers the scenes of the start: the main menu and Loading.</summary>
	public static void Scenes()
	{
		Host.Scene("Menu 1", () =>
		{
			new GameObject("gameConfigs").AddComponent<gameConfigs>();
			SoundsScript sounds = new GameObject("SoundsScript").AddComponent<SoundsScript>();
			sounds.Sound_Button = new GameObject("Sound_Button");
			sounds.Sound_Button.AddComponent<AudioSource>();
			Gui("bgFadeObj", 0, 0).gameObject.AddComponent<BgFade>();
			NewMenuScript menu = new GameObject("Menu").AddComponent<NewMenuScript>();
			menu.BG = Gui("BG", 0, 0);
			menu.Title = Gui("Title", -0.5f, 0.6f);
			menu.cityBusTitle = Gui("BusTitle", -0.5f, 0.85f);
			menu.simulatorTitle = Gui("simulatorTitle", -0.5f, 0.75f);
			menu.title3D = Gui("title3D", 0.5f, 0.7f);
			menu.CBPos = new Vector3(0.1f, 0.85f, 0);
			menu.simulatorPos = new Vector3(0.1f, 0.75f, 0);
			menu.Store_btn = Gui("Store_btn", 0.1f, -0.3f);
			menu.Settings_btn = Gui("Settings_btn", 0.3f, -0.3f);
			menu.Mg_btn = Gui("Mg_btn", 0.5f, -0.3f);
			menu.Play_btn = Gui("Play_btn", 0.75f, -0.3f);
			menu.Leaderboard_btn = Gui("Leaderboard_btn", 0.85f, 0.85f);
			menu.Achievement_btn = Gui("Achievement_btn", 0.92f, 0.85f);
		});
		Host.Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
	}

	static void Main()
	{
		Host.Reset();
		Scenes();
		Host.Load("Menu 1");
		Host.Run(3f);
		Rect play = GameObject.Find("Play_btn").guiTexture.GetScreenRect();
		Console.WriteLine("tap Play at " + play.center);
		Host.Tap(play.center.x, play.center.y);
		for (int i = 0; i < 200 && Application.loadedLevelName != "TruckSelection"; i++) Host.Frame();
		Console.WriteLine("scenes loaded: " + string.Join(" -> ", Host.Loaded));
	}
}
