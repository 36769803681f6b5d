/// <summary>
/// One action of a battle, as the battle system replays it.
/// </summary>
public class BattleActionDO : DomainObject
{
}
