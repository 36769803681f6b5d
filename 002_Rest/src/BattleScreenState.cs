/// <summary>
/// Screen state bound to BattleScreenView, which plays the battle.
/// </summary>
public class BattleScreenState : ScreenState<BattleScreenView>
{
}
