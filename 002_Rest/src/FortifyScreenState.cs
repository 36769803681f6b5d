/// <summary>
/// Screen state that runs the fortify screen view.
/// </summary>
public class FortifyScreenState : ScreenState<FortifyScreenView>
{
}
