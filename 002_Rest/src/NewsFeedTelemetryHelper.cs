/// <summary>
/// Reports what the player does in the news feed to the tracking service.
/// </summary>
public class NewsFeedTelemetryHelper
{
	[Inject]
	private PrototypeSynergyService _synergyProxy;

	public void SendNewsFeedItemTappedTelemetry(string interstitialId)
	{
		Send(CustomSynergyTrackingEventType.CEVT_NEWSFEED_ITEM_TAPPED, interstitialId, string.Empty, string.Empty);
	}

	public void SendNewsFeedClosedTelemetry()
	{
		Send(CustomSynergyTrackingEventType.CEVT_NEWSFEED_SUMMONED, "closed", string.Empty, string.Empty);
	}

	public void SendNewsFeedClaimItemTappedTelemetry(string itemType, string param, string quantity)
	{
		Send(CustomSynergyTrackingEventType.CEVT_NEWSFEED_CLAIM, itemType, param, quantity);
	}

	/// <summary>
	/// A claim of a nexus key; sent beside the general claim event.
	/// </summary>
	public void SendKeyClaimItemTappedTelemetry(string itemType, string param, string quantity)
	{
		Send(CustomSynergyTrackingEventType.CEVT_NEWSFEED_CLAIM, "key:" + itemType, param, quantity);
	}

	/// <summary>
	/// A claim of a pack voucher; sent beside the general claim event.
	/// </summary>
	public void SendVoucherClaimItemTappedTelemetry(string itemType, string param, string quantity)
	{
		Send(CustomSynergyTrackingEventType.CEVT_NEWSFEED_CLAIM, "voucher:" + itemType, param, quantity);
	}

	private void Send(CustomSynergyTrackingEventType eventType, string value1, string value2, string value3)
	{
		_synergyProxy.SendGameTelemetryEvent((int)eventType,
			SynergyTrackingEventKey.ARGUMENT1, value1,
			SynergyTrackingEventKey.ARGUMENT1, value2,
			SynergyTrackingEventKey.ARGUMENT1, value3);
	}
}
