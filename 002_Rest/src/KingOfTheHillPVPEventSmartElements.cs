/// <summary>
/// Adapts the PVP event popup: it writes a remaining-time string into the title on every update,
/// sets its own description text, and supplies its own controller.
/// </summary>
public class KingOfTheHillPVPEventSmartElements : PVPEventSmartElements
{
	public override void OnUpdate()
	{
		// End time minus the server-adjusted current time; this goes negative once the event has
		// ended.
		long whenMilliseconds = _currentGameEvent.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
		PVPEventInfoPopup_EventTitle.label.text = TimeUtil.SetupKingOfTheHillTimerString(whenMilliseconds);
	}

	public override void OnReadyToShow()
	{
		base.OnReadyToShow();
		PVPEventInfoPopup_EarnBannersLabel.label.text = _localizationManager.Localize("KOTH_EVENT_DESCRIPTION");
	}

	protected override PVPEventPresentationController GetNewController()
	{
		return new KingOfTheHillPVPEventController();
	}
}
