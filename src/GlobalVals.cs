/// <summary>Values kept across scene loads.</summary>
public static class GlobalVals {
	// The Game Center leaderboard id.
	public static string GC_LB;
}
