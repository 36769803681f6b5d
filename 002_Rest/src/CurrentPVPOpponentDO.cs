/// <summary>
/// The matchmaking opponent the player is fighting now.
/// </summary>
public class CurrentPVPOpponentDO : DomainObject
{
	/// <summary>
	/// Index of the opponent in Domain.Matchmaking.Opponents.
	/// </summary>
	public int MatchmakingOpponentsIndex { get; set; }
	public string PlayerId { get; set; }
}
