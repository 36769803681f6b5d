/// <summary>
/// Tracking events of the event map.
/// </summary>
public enum TelEventId
{
	/// <summary>
	/// An event unlocked with a mystery box (TelEventAttr keys).
	/// </summary>
	EventPurchased = 3080,
}
