/// <summary>
/// Keys of the parameters of TelEventId events.
/// </summary>
public static class TelEventAttr
{
	public const SynergyTrackingEventKey MysteryBoxId = (SynergyTrackingEventKey)90;

	public const SynergyTrackingEventKey EventId = (SynergyTrackingEventKey)91;

	public const SynergyTrackingEventKey MysteryBoxAmt = (SynergyTrackingEventKey)92;
}
