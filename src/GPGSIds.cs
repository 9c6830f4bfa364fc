/// <summary>
/// Static class holding one compile-time constant string used as a leaderboard identifier.
/// </summary>
public static class GPGSIds {
	public const string leaderboard_king_of_sling_leaderboard = "YOUR_LEADERBOARD_ID";
}
