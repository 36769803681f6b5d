/// <summary>
/// State that displays between PVE gameplay and the PVE Results screen.
/// It display information about the node just completed including the rewards gained.
/// </summary>
public class PVENodeCompletionScreenState : ScreenState<PVENodeCompletionScreenView>
{
}
