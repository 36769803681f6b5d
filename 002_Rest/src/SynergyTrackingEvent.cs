/// <summary>
/// Tracking event types of the economy, as the reward claims send them: an item gained from a
/// source, gems or gold gained (the same numbers as the currency events), and the player leaving
/// an event's group.
/// </summary>
public static class SynergyTrackingEvent
{
	public const int EconomySourceType = (int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN;

	public const int GemsBuyEvent = (int)SynergyTrackingEventType.CurrencyHardGemsIncreased;

	public const int GoldBuyEvent = (int)SynergyTrackingEventType.CurrencyGoldIncreased;

	public const int GroupDisband = 40040;
}
