/// <summary>
/// Screen state that runs the runes screen view.
/// </summary>
public class RunesScreenState : ScreenState<RunesScreenView>
{
}
