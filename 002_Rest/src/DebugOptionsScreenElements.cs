/*
 * Holds references to the debug options screen's controls, which are switches, buttons, text and
 * number fields, drop-down lists, labels and containers; it has no behaviour of its own.
 */
using iGUI;
using UnityEngine;

public class DebugOptionsScreenElements : Elements
{
    /// <summary>
    /// A HideInInspector attribute on its own line applies to the next field just as the inline
    /// form does, so every field in this class is hidden from Unity's inspector.
    /// </summary>
    [HideInInspector]
    public iGUISwitch switch1;
    [HideInInspector]
    public iGUITextfield UnitDefField;
    [HideInInspector]
    public iGUIContainer MainContainer;
    [HideInInspector] public iGUIButton ResetProfile;
    [HideInInspector] public iGUIButton RunesButton;
    [HideInInspector] public iGUIButton CreamButton;
    [HideInInspector] public iGUIButton UnitsButton;
    [HideInInspector] public iGUIButton HistoryButton;
    [HideInInspector] public iGUIButton FPSButton;
    [HideInInspector] public iGUIButton ToggleEFAButton;

    [HideInInspector] public iGUIButton ExitButton;
    [HideInInspector] public iGUIDropDownList LanguageDropDownList;
    [HideInInspector] public iGUISwitch LogErrorPopupSwitch;
    [HideInInspector] public iGUIButton HighEndSquadButton;

    [HideInInspector]
    public iGUISwitch DevStoreSwitch;

    [HideInInspector]
    public iGUISwitch DevSuspendPurchaseProcessingSwitch;

    [HideInInspector]
    public iGUILabel SynergyIDLabel;

    [HideInInspector]
    public iGUILabel SellIDLabel;

    [HideInInspector]
    public iGUIContainer SynergyContainer;

    [HideInInspector]
    public iGUIContainer GrantUnitsContainer;
    [HideInInspector] public iGUIButton LevelUpButton;

    [HideInInspector]
    public iGUIButton ToggleResolution;

    [HideInInspector]
    public iGUINumberField ResolutionScale;

    [HideInInspector]
    public iGUIButton ShowNativeLeaderboardButton;

    [HideInInspector]
    public iGUIButton ResetAchievementProgress;

    [HideInInspector]
    public iGUIContainer ToggleDayTimeContainer;

    [HideInInspector]
    public iGUIDropDownList DayTimeDropDownList;

    [HideInInspector]
    public iGUIButton EnableSkipButton;

    /// <summary>
    /// Paired by name with AllyRequestButton below, but nothing in this class links the two; any
    /// wiring between them is done by the code that uses these fields.
    /// </summary>
    [HideInInspector]
    public iGUITextfield AllyIDField;

    [HideInInspector]
    public iGUIButton AllyRequestButton;
}
