/*
 * Each time the debug screen is ready to show, it fills its labels and ties each button, switch
 * and drop-down to a console command, a cheat service call or a stored setting. Service calls
 * report through LoggingActions, which only writes the outcome to the log. The dev-mode listeners
 * live in a static list shared by every instance, so they outlive the screen. NotifyDevModeChanged
 * calls them when the dev store or purchase-suspension switch flips, and a listener must remove
 * itself when it goes away.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// The developer's options screen: grants and level-ups through the cheat services and the
/// console's commands, the console's log history, the environment's time of day, the language,
/// the log error popup and the dev-mode switches, an ally request by id, and the way back to the
/// main screen. Changing a dev-mode switch tells those who asked for dev-mode change notifications.
/// </summary>
public class DebugOptionsScreenView : ScreenView
{
	/// <summary>
	/// The environment's time of day (EnvironmentTimeController); DontOverride follows the clock.
	/// </summary>
	public enum DayTimeSetting
	{
		DontOverride,
		Day,
		Night
	}

	/// <summary>
	/// Shared prefs key of the day-time choice. It is stored as the drop-down's index, so 0 is
	/// DontOverride, 1 is Day and 2 is Night.
	/// </summary>
	private const string DAY_TIME_SETTING_KEY = "DAY_TIME_SETTING";

	private static readonly List<Action> _devModeChangeNotifications = new List<Action>();

	[Inject]
	private IConsole _console;
	[Inject]
	private LocalPrefs _localPrefs;
	[Inject]
	private PrototypeSynergyService _synergyProxy;

	private DebugOptionsScreenElements Elements
	{
		get { return (DebugOptionsScreenElements)_elements; }
	}

	public static void AddDevModeChangeNotification(Action callback)
	{
		_devModeChangeNotifications.Add(callback);
	}

	public static void RemoveDevModeChangeNotification(Action callback)
	{
		_devModeChangeNotifications.Remove(callback);
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("DebugOptionsScreenV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.SynergyIDLabel.label.text = _synergyProxy.GetSynergyID();
		Elements.SellIDLabel.label.text = _synergyProxy.GetSellID();

		Elements.CreamButton.clickUpCallback = caller => _console.ExecuteCommand("cream");
		Elements.UnitsButton.clickUpCallback = caller => _console.ExecuteCommand("juice");
		Elements.RunesButton.clickUpCallback = caller => Services.GrantAllRunes(LoggingActions("GrantAllRunes"));
		Elements.HighEndSquadButton.clickUpCallback = caller => _console.ExecuteCommand("squadmax");
		// The next level is worked out from the current one at each click: at level 7 the command
		// sent is "playerlevel 8".
		Elements.LevelUpButton.clickUpCallback = caller => _console.ExecuteCommand("playerlevel " + (_domain.Player.Level + 1));
		Elements.FPSButton.clickUpCallback = caller => _console.ExecuteCommand("fps");
		Elements.ToggleEFAButton.clickUpCallback = caller => _console.ExecuteCommand("efa");
		Elements.ResetProfile.clickUpCallback = caller => _console.ExecuteCommand("resetprofile");
		Elements.ShowNativeLeaderboardButton.clickUpCallback = caller => _console.ExecuteCommand("gslb");
		Elements.ResetAchievementProgress.clickUpCallback = caller => _console.ExecuteCommand("gsacreset");
		Elements.HistoryButton.clickUpCallback = caller => _console.Show();
		Elements.EnableSkipButton.clickUpCallback = caller => _domain.Settings.AllowSkipFtue = true;
		Elements.AllyRequestButton.clickUpCallback = OnAllyRequest;
		Elements.ExitButton.clickUpCallback = caller => _stateController.EnterState<MainScreenState>();

		// Each switch takes its stored value before its change callback is set here, so loading
		// the value does not run the handler.
		Elements.LogErrorPopupSwitch.setValue(_messageManager.GetDebugLogErrorAsPopup(), true);
		Elements.LogErrorPopupSwitch.valueChangeCallback = caller => _messageManager.SetDebugLogErrorAsPopup(Elements.LogErrorPopupSwitch.value);
		Elements.DevStoreSwitch.setValue(_client.GetDevStoreEnabled(), true);
		Elements.DevStoreSwitch.valueChangeCallback = caller => NotifyDevModeChanged();
		Elements.DevSuspendPurchaseProcessingSwitch.setValue(_synergyProxy.BlockMTXReceiptCrediting, true);
		Elements.DevSuspendPurchaseProcessingSwitch.valueChangeCallback = OnSuspendPurchaseProcessing;

		// The saved day-time index is read back from shared prefs, and it defaults to 0
		// (DontOverride) when nothing was saved.
		FillDropDown(Elements.DayTimeDropDownList, typeof(DayTimeSetting), _localPrefs.GetSharedInt(DAY_TIME_SETTING_KEY, 0));
		Elements.DayTimeDropDownList.valueChangeCallback = caller => _localPrefs.SetSharedInt(DAY_TIME_SETTING_KEY, Elements.DayTimeDropDownList.selectedIndex, true);
		// The language list starts with no selection (-1). Its index is cast to LanguageType,
		// which matches the picked name only while the enum's values run 0, 1, 2 and so on, in the
		// order Enum.GetNames lists them.
		FillDropDown(Elements.LanguageDropDownList, typeof(LanguageType), -1);
		Elements.LanguageDropDownList.valueChangeCallback = caller => _console.ExecuteCommand("setoverridelanguage " + (LanguageType)Elements.LanguageDropDownList.selectedIndex);
	}

	private static void FillDropDown(iGUIDropDownList dropDown, Type enumType, int selectedIndex)
	{
		dropDown.options.Clear();
		foreach (string name in Enum.GetNames(enumType))
		{
			dropDown.options.Add(new GUIContent(name));
		}
		dropDown.selectedIndex = selectedIndex;
	}

	/// <summary>
	/// Completed does nothing; success or failure is logged under the given name, e.g.
	/// "GrantAllRunes failed " followed by the error.
	/// </summary>
	private ServiceActions LoggingActions(string what)
	{
		return new ServiceActions
		{
			Completed = () => { },
			Succeeded = () => this.Log(what + " succeeded"),
			Failed = error => this.Log(what + " failed " + error)
		};
	}

	private void OnAllyRequest(iGUIElement caller)
	{
		// The typed id is trimmed of surrounding spaces before it is sent.
		Services.RequestAllyByAllyCode(LoggingActions("RequestAllyByAllyCode"), new Protos.AllyChangeRequest { AllyId = Elements.AllyIDField.value.Trim() });
	}

	private void OnSuspendPurchaseProcessing(iGUIElement caller)
	{
		// The receipt-crediting block follows the switch before the listeners are told, so they
		// read the new value.
		_synergyProxy.BlockMTXReceiptCrediting = Elements.DevSuspendPurchaseProcessingSwitch.value;
		NotifyDevModeChanged();
	}

	private static void NotifyDevModeChanged()
	{
		// Callbacks run over a copy of the list, so a callback that adds or removes a listener
		// does not break the loop.
		foreach (Action callback in _devModeChangeNotifications.ToArray())
		{
			callback();
		}
	}
}
