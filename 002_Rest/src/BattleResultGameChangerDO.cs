using System.Collections.Generic;

/// <summary>
/// One event game changer that acted in a battle, with the units it acted on.
/// </summary>
public class BattleResultGameChangerDO : DomainObject
{
	public string Type { get; set; }
	/// <summary>
	/// Ids of the player's units the game changer acted on.
	/// </summary>
	public List<string> PlayerIds { get; set; } = new List<string>();
	public List<string> EnemyIds { get; set; } = new List<string>();
}
