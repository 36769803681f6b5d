using UnityEngine;
using iGUI;

/// <summary>
/// The event's own part of the event popup, loaded from the prefab of the event's kind
/// (GameEventDO.EventPrefabName): the event's title and how banners are earned. Each kind of event
/// makes its own presentation controller; a kind may show more as the popup updates.
/// </summary>
public class PVPEventSmartElements : Elements
{
	[HideInInspector]
	public iGUILabel PVPEventInfoPopup_EventTitle;
	[HideInInspector]
	public iGUILabel PVPEventInfoPopup_EarnBannersLabel;

	[Inject]
	protected LocalizationManager _localizationManager;

	protected GameEventDO _currentGameEvent;
	private PVPEventPresentationController _presentationController;

	private void Awake()
	{
		this.Inject();
	}

	public void SetGameEvent(GameEventDO gameEvent)
	{
		_currentGameEvent = gameEvent;
		_presentationController = GetNewController();
	}

	public virtual void OnReadyToShow()
	{
		PVPEventInfoPopup_EventTitle.label.text = _localizationManager.Localize(_currentGameEvent.TitleKey);
		PVPEventInfoPopup_EarnBannersLabel.label.text = _localizationManager.Localize(_currentGameEvent.InstructionsKey);
	}

	public virtual void OnUpdate()
	{
	}

	protected virtual PVPEventPresentationController GetNewController()
	{
		return new PVPEventPresentationController();
	}
}
