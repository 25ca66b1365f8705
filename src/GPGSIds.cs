/// <summary>
/// Holds one constant string naming the archer score leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_archer_score = "YOUR_LEADERBOARD_ID";
}
