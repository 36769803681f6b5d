/// <summary>
/// Screen state bound to BattleMatchmakingScreenView: the squads that are about to fight.
/// </summary>
public class BattleMatchmakingScreenState : ScreenState<BattleMatchmakingScreenView>
{
}
