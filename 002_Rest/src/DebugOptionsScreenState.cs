/// <summary>
/// Screen state that runs the debug options screen view.
/// </summary>
public class DebugOptionsScreenState : ScreenState<DebugOptionsScreenView>
{
}
