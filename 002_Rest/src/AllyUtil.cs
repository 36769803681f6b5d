/// <summary>
/// Builds ally objects from the server's messages and reports the player's ally actions to the
/// tracking service.
/// </summary>
public static class AllyUtil
{
	public static AllyDO CreateAllyDO(Protos.Ally ally)
	{
		return new AllyDO
		{
			AllyId = ally.Id,
			Name = ally.Name,
			AllyCode = ally.AllyCode,
			TrophyCount = ally.Trophies,
			AllyStatus = (AllyStatus)ally.Status,
		};
	}

	/// <summary>
	/// An ally request was sent from the given place of the game.
	/// </summary>
	public static void TriggerRequestAllianceTelemetry(string source, string allyCode)
	{
		Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_INVITE_SENT,
			SynergyTrackingEventKey.ARGUMENT1, source, SynergyTrackingEventKey.ARGUMENT1, allyCode, SynergyTrackingEventKey.ARGUMENT1, string.Empty);
	}

	/// <summary>
	/// The player accepted or turned down the request of the given player.
	/// </summary>
	public static void TriggerAllyAcceptOrRejectRequestTelemetry(bool accepted, AllyDO ally)
	{
		Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_INVITE_ACCEPT,
			SynergyTrackingEventKey.ARGUMENT1, accepted ? "1" : "0", SynergyTrackingEventKey.ARGUMENT1, ally.AllyId, SynergyTrackingEventKey.ARGUMENT1, string.Empty);
	}

	/// <summary>
	/// The player shared an invitation through the given channel.
	/// </summary>
	public static void TriggerAllyViralInvitationTelemetry(string shareType)
	{
		Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_INVITE_CONNECTION,
			SynergyTrackingEventKey.ARGUMENT1, shareType, SynergyTrackingEventKey.ARGUMENT1, string.Empty, SynergyTrackingEventKey.ARGUMENT1, string.Empty);
	}
}
