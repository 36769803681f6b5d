using System.Collections.Generic;

/// <summary>
/// The player's recent battles as the server last sent them, newest first.
/// </summary>
public class BattleHistoryDO : DomainObject
{
	public List<BattleRecordDO> Records { get; } = new List<BattleRecordDO>();
}
