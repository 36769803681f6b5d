/// <summary>
/// Screen state bound to MainScreenView, with an empty constructor.
/// </summary>
public class MainScreenState : ScreenState<MainScreenView>
{
	public MainScreenState()
	{
	}
}
