
/// <summary>
/// Screen state typed to BattleMapScreenView; adds no members of its own.
/// </summary>
public class BattleMapScreenState : ScreenState<BattleMapScreenView> 
{
    
}
