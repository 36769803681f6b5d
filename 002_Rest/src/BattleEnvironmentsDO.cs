/// <summary>
/// The battle environments of the game data.
/// </summary>
public class BattleEnvironmentsDO : DomainObject
{
}
