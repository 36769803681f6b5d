/// <summary>
/// Screen state that runs the screen of the units that levelled up in the last battle.
/// </summary>
public class LevelUpScreenState : ScreenState<LevelUpScreenView>
{
}
