/// <summary>
/// The presentation of a King of the Hill event's banner.
/// </summary>
public class KingOfTheHillPVPEventController : PVPEventPresentationController
{
}
