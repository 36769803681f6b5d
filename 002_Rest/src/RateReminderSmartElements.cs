using System;
using iGUI;
using UnityEngine;

/// <summary>
/// The battle results' reminder to rate the game: rating opens the game's page in the app store,
/// later closes the reminder until a later battle, never closes it for good. Once the player has
/// rated or said never, the reminder no longer asks.
/// </summary>
public class RateReminderSmartElements : Elements
{
	private const string RATE_REMINDER_DONE_PREFS_KEY = "RateReminderDone";

	[HideInInspector]
	public iGUIContainer RateReminderContainer;

	[HideInInspector]
	public iGUIButton RateReminderButtonRate;

	[HideInInspector]
	public iGUIButton RateReminderButtonLater;

	[HideInInspector]
	public iGUIButton RateReminderButtonNever;

	private Action _dismissed;

	/// <summary>
	/// False once the player has rated the game or asked not to be reminded.
	/// </summary>
	public bool ShouldShowRateReminderMessage
	{
		get { return !Injector.Instance.Get<LocalPrefs>().GetBool(RATE_REMINDER_DONE_PREFS_KEY); }
	}

	/// <summary>
	/// Shows the reminder; dismissed is called when the player has answered it.
	/// </summary>
	public void Show(Action dismissed)
	{
		_dismissed = dismissed;
		RateReminderButtonRate.clickUpCallback = OnRate;
		RateReminderButtonLater.clickUpCallback = caller => RateReminderButtonLaterClicked();
		RateReminderButtonNever.clickUpCallback = OnNever;
		RateReminderContainer.setEnabled(true);
	}

	public void Hide()
	{
		RateReminderContainer.setEnabled(false);
	}

	public bool IsShown()
	{
		return RateReminderContainer.enabled;
	}

	public void RateReminderButtonLaterClicked()
	{
		Dismiss(false);
	}

	private void OnRate(iGUIElement caller)
	{
		NativeStore.Open();
		Dismiss(true);
	}

	private void OnNever(iGUIElement caller)
	{
		Dismiss(true);
	}

	private void Dismiss(bool done)
	{
		if (done)
		{
			Injector.Instance.Get<LocalPrefs>().SetBool(RATE_REMINDER_DONE_PREFS_KEY, true, true);
		}
		Hide();
		Action dismissed = _dismissed;
		_dismissed = null;
		if (dismissed != null)
		{
			dismissed();
		}
	}
}
