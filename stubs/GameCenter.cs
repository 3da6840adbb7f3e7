// Stand-in for Prime31's Game Center binding (leaderboards, achievements, sign-in): a local player signed in by authenticateLocalPlayer; each call prints what it would do.
using UnityEngine;

public enum GameCenterLeaderboardTimeScope
{
	AllTime
}

public static class GameCenterBinding
{
	private static bool s_bAuthenticated;

	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static void authenticateLocalPlayer()
	{
		s_bAuthenticated = true;
		Debug.Log("[gamecenter] local player signed in");
	}

	public static bool isPlayerAuthenticated()
	{
		return s_bAuthenticated;
	}

	public static void showCompletionBannerForAchievements()
	{
		Debug.Log("[gamecenter] achievement banners on");
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		Debug.Log("[gamecenter] leaderboard " + timeScope);
	}

	public static void reportScore(long score, string leaderboardId)
	{
		Debug.Log("[gamecenter] score " + score + " to " + leaderboardId);
	}

	public static void reportAchievement(string achievementId, float percentComplete)
	{
		Debug.Log("[gamecenter] achievement " + achievementId + " " + percentComplete + "%");
	}
}
