/// <summary>
/// How an event's banner on the PVP screens is presented; each kind of event smart element makes
/// its own. Nothing calls a member of it.
/// </summary>
public class PVPEventPresentationController
{
}
