using Protos;

/// <summary>
/// The battle being replayed.
/// </summary>
public class BattleReplayDO : DomainObject
{
	public Outcome Result { get; set; }
	public OutcomeReason ResultReason { get; set; }

	/// <summary>
	/// The replay as the server sent it, which BattleReplayScreenView plays.
	/// </summary>
	public BattleReplay Replay { get; set; }

	/// <summary>
	/// A replay may be skipped to its end.
	/// </summary>
	public bool AllowSkipBattle { get; set; } = true;
}
