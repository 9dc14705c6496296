// Stand-in for the Play Games plug-in (sign-in, leaderboard and achievement service): each call
// records what was asked and prints it; authenticate signs the player in and raises
// GPGManager.authenticationSucceededEvent.
using System;
using System.Collections.Generic;

public static class PlayGameServices
{
	public static readonly List<string> calls = new List<string>();
	static bool signedIn;

	static void Record(string call) { calls.Add(call); Console.WriteLine("[play games] " + call); }

	/// <summary>Signs out and forgets the calls.</summary>
	public static void Reset() { calls.Clear(); signedIn = false; }

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { Record("init " + clientId); }
	public static void authenticate()
	{
		Record("authenticate");
		signedIn = true;
		GPGManager.RaiseAuthenticationSucceeded("player");
	}
	public static bool isSignedIn() { return signedIn; }
	public static void submitScore(string leaderboardId, long score) { Record("submitScore " + leaderboardId + " " + score); }
	public static void showLeaderboard(string leaderboardId) { Record("showLeaderboard " + leaderboardId); }
	public static void showAchievements() { Record("showAchievements"); }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Record("unlockAchievement " + achievementId); }
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal static void RaiseAuthenticationSucceeded(string playerId)
	{
		if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId);
	}
}
