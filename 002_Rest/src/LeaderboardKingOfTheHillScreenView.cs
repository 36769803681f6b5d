/// <summary>
/// The screen of LeaderboardKingOfTheHillScreenState; nothing enters that state, and the event
/// leaderboard shows in KoTHLeaderboardView.
/// </summary>
public class LeaderboardKingOfTheHillScreenView : ScreenView
{
}
