/// <summary>
/// Leaderboard kinds; Trophies is the only one, with value 0.
/// </summary>
public enum LeaderboardType
{
    Trophies
}
