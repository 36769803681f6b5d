/// <summary>
/// What the screens after a battle need to know about it, handed from screen to screen in the
/// transition info.
/// </summary>
public class BattleTransitionInfo
{
	public BattleMode BattleMode;
	/// <summary>
	/// The battle screen, whose battle system is shut down once the results are left.
	/// </summary>
	public BattleScreenView BattleScreen;
	public Protos.Outcome Outcome;
	/// <summary>
	/// The quest map fought on, for PVE and nexus battles.
	/// </summary>
	public IQuestMapDO Map;
	/// <summary>
	/// The event fought in, for PVP event battles.
	/// </summary>
	public GameEventDO PvpEvent;
	/// <summary>
	/// The battle was the first win on the node.
	/// </summary>
	public bool FirstWin;
	/// <summary>
	/// The battle mastered the node.
	/// </summary>
	public bool MasteredNode;
	/// <summary>
	/// How often the player has retried this battle.
	/// </summary>
	public int RetryCount;
}
