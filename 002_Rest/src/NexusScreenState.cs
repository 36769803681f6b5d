/// <summary>
/// Screen state bound to NexusScreenView, adding no members of its own.
/// </summary>
public class NexusScreenState: ScreenState<NexusScreenView>
{

}
