// Stand-in for the Play Games sign-in service plug-in: prints what it is asked; keeps sign-in, unlocks
// and scores for reading. No network.
using System;
using System.Collections.Generic;

public static class PlayGameServices
{
	static bool signedIn;
	public static readonly List<string> Unlocked = new List<string> ();
	public static readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>> ();

	public static void enableDebugLog (bool shouldEnable)
	{
		Console.WriteLine ("PlayGameServices: debug log " + shouldEnable);
	}

	public static void init (string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Console.WriteLine ("PlayGameServices: init " + clientId);
	}

	public static bool isSignedIn ()
	{
		return signedIn;
	}

	public static void authenticate ()
	{
		signedIn = true;
		Console.WriteLine ("PlayGameServices: signed in");
	}

	public static void signOut ()
	{
		signedIn = false;
		Console.WriteLine ("PlayGameServices: signed out");
	}

	public static void showAchievements ()
	{
		Console.WriteLine ("PlayGameServices: showing achievements");
	}

	public static void showLeaderboards ()
	{
		Console.WriteLine ("PlayGameServices: showing leaderboards");
	}

	public static void submitScore (string leaderboardId, long score)
	{
		Scores.Add (new KeyValuePair<string, long> (leaderboardId, score));
		Console.WriteLine ("PlayGameServices: score " + score + " submitted to " + leaderboardId);
	}

	public static void unlockAchievement (string achievementId, bool showsCompletionNotification)
	{
		if (!Unlocked.Contains (achievementId))
			Unlocked.Add (achievementId);
		Console.WriteLine ("PlayGameServices: achievement unlocked " + achievementId);
	}
}
