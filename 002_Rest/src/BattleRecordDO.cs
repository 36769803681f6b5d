/// <summary>
/// One battle of the player's history.
/// </summary>
public class BattleRecordDO : DomainObject
{
	public string Id { get; set; }
	public string OpponentId { get; set; }
	public string OpponentName { get; set; }
	public string OpponentAvatar { get; set; }
	public ObservedGuildInfoDO OtherPlayerGuildInfo { get; set; }
	/// <summary>
	/// True when the player attacked, false when the player was attacked.
	/// </summary>
	public bool PlayerInitiatedBattle { get; set; }
	public bool PlayerWon { get; set; }
	public int WonXp { get; set; }
	/// <summary>
	/// Unix seconds of the battle.
	/// </summary>
	public long Timestamp { get; set; }
	public bool ReplayAvailable { get; set; }
	/// <summary>
	/// Server time, in Unix seconds, from which revenge on this opponent may be taken.
	/// </summary>
	public long RevengeAvailableTime { get; set; }
}
