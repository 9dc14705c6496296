// Stand-in for the publisher's ad and promotion kit (ad service): gameConfigs runs the ad actions of
// a page, hides the G+ bar and shows toasts; GameConfigs2015.shareNew opens the share sheet;
// WebViewTest tells whether the more-games web view is showing. Each call records and prints.
using System;
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static bool ForMobile;
	public static string MENU_page = "MENU";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static readonly List<string> calls = new List<string>();

	void Awake() { mee = this; }

	static void Record(string call) { calls.Add(call); Console.WriteLine("[ads] " + call); }

	public void runActions(string page) { Record("runActions " + page); }
	public void hideGplusBar() { Record("hideGplusBar"); }
	public void jarToast(string text) { Record("jarToast " + text); }
}

public static class GameConfigs2015
{
	public static int shares;
	public static void shareNew() { shares++; Console.WriteLine("[share] shareNew"); }
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing;
}
