// Stand-in for Game Center, the sign-in and leaderboard service (plain): it signs in at once and
// logs the leaderboard that it is asked to show.
using UnityEngine;

public static class GameCenterManager {
	public static bool IsInitialized { get; private set; }
	public static void Init() => IsInitialized = true;
	public static void ShowLeaderboard(string leaderboardId) => Debug.Log("Game Center leaderboard: " + leaderboardId);
}

public class GK_Leaderboard { }
