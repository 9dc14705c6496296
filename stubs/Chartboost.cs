// Stand-in for the Chartboost SDK (ad service): caching and showing an interstitial record and print
// the call; the app id is the placeholder until one is set here.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public override string ToString() { return name; }
	}

	public static class CBSettings
	{
		public static string androidAppId = "YOUR_CHARTBOOST_APP_ID";
		public static string getAndroidAppId() { return androidAppId; }
	}

	public static class Chartboost
	{
		public static readonly List<string> calls = new List<string>();
		public static void cacheInterstitial(CBLocation location) { calls.Add("cacheInterstitial " + location); Console.WriteLine("[chartboost] cache " + location); }
		public static void showInterstitial(CBLocation location) { calls.Add("showInterstitial " + location); Console.WriteLine("[chartboost] show " + location); }
	}
}
