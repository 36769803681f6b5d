/*
 * Shows a popup in which the player picks one abuse category and passes it to the callback stored
 * by SetupCallbacks. When it is ready to show, it reads transition info to choose between an
 * application layout and a guild layout. The application layout also fills in a player name and
 * application text. It then localizes every label and wires all buttons. Both layouts share one
 * selection field, so a pick in either one maps to the same AbuseType. Submitting with nothing
 * picked shows a localized message and leaves the popup open, while every other exit plays the
 * close sound and destroys the popup.
 */
using System;
using iGUI;

public class ReportAbusePopupView : PopupView
{
    private const string REPORT_ABUSE_POPUP = "ReportAbuseV";

    /// <summary>
    /// Keys the opener puts in transition info. DISPLAY_STATE_KEY holds the DISPLAY_STATE as an
    /// int, and the other two are read only in the APPLICATION state.
    /// </summary>
    public const string DISPLAY_STATE_KEY = "display-state";
    public const string PLAYER_NAME_KEY = "player-name";
    public const string APPLICATION_TEXT_KEY = "application-text";

    public enum DISPLAY_STATE
    {
        APPLICATION,
        GUILD
    };

    /// <summary>
    /// GetSelectedAbuse returns NONE when no toggle is selected, and OnSubmit treats that as
    /// nothing picked.
    /// </summary>
    public enum AbuseType
    {
        NONE,
        HARRASSMENT,
        SEXUAL,
        EXPLICIT,
        OTHER
    };

    /// <summary>
    /// Localization keys. The harassment, sexual, explicit and other keys serve both the
    /// application and the guild layouts.
    /// </summary>
    private const string REPORT_ABUSE_APPLICATION_ABUSE_MESSAGE_STRING = "REPORT_ABUSE_APPLICATION_MESSAGE";
    private const string REPORT_ABUSE_HARRASSMENT_STRING = "REPORT_ABUSE_HARRASSMENT";
    private const string REPORT_ABUSE_SEXUAL_STRING = "REPORT_ABUSE_SEXUAL";
    private const string REPORT_ABUSE_EXPLICIT_STRING = "REPORT_ABUSE_EXPLICIT";
    private const string REPORT_ABUSE_OTHER_STRING = "REPORT_ABUSE_OTHER";
    private const string REPORT_ABUSE_GUILD_ABUSE_TITLE_STRING = "REPORT_ABUSE_GUILD_ABUSE_TITLE";
    private const string REPORT_ABUSE_GUILD_ABUSE_MESSAGE_STRING = "REPORT_ABUSE_GUILD_ABUSE_MESSAGE";
    private const string REPORT_ABUSE_SUBMIT_BUTTON_STRING = "REPORT_ABUSE_SUBMIT_BUTTON";
    private const string REPORT_ABUSE_CANCEL_BUTTON_STRING = "REPORT_ABUSE_CANCEL_BUTTON";
    private const string REPORT_ABUSE_ERROR_NOTHING_SELECTED_TITLE_STRING = "REPORT_ABUSE_ERROR_NOTHING_SELECTED_TITLE";
    private const string REPORT_ABUSE_ERROR_NOTHING_SELECTED_MESSAGE_STRING = "REPORT_ABUSE_ERROR_NOTHING_SELECTED_MESSAGE";

    /// <summary>
    /// Stored by SetupCallbacks and invoked by OnSubmit with the chosen type.
    /// </summary>
    private Action<AbuseType> _onSubmitAbuse;
    private DISPLAY_STATE _displayState;
    /// <summary>
    /// The toggle currently pressed in either layout, or null when none is pressed.
    /// GetSelectedAbuse compares it by reference.
    /// </summary>
    private iGUIButton _selectedAbuseTypeButton;

    private ReportAbusePopupElements Elements { get { return (ReportAbusePopupElements)_elements; } }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab(REPORT_ABUSE_POPUP);
        return base.UIC_Initialize(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        return base.UIC_Destroy(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // Either failed check returns early, which leaves every other button unwired and every
        // label unlocalized.
        if (this.Elements == null)
        {
            this.LogError("Elements is null");
            return;
        }
        if (this.Elements.CloseButton == null)
        {
            this.LogError("Close Button is null");
            return;
        }
        this.Elements.CloseButton.clickUpCallback = OnClose;

        // The state is stored as an int. By enum order APPLICATION is 0 and GUILD is 1. When the
        // key is missing, the popup falls back to GUILD.
        if(HasTransitionInfoItem(DISPLAY_STATE_KEY))
        {
            int state = (int)GetTransitionInfoItem(DISPLAY_STATE_KEY);
            if(state == (int)DISPLAY_STATE.APPLICATION)
            {
                // A missing name or text is only logged. The labels are still set from whatever
                // GetTransitionInfoItem returns, cast with "as string", so a non-string value
                // leaves the label text null.
                if(!HasTransitionInfoItem(PLAYER_NAME_KEY) || !HasTransitionInfoItem(APPLICATION_TEXT_KEY))
                {
                    this.LogError("TransitionInfo contains null value for required key player-name or application-text");
                }
                this.Elements.PlayerNameLabel.label.text = GetTransitionInfoItem(PLAYER_NAME_KEY) as string;
                this.Elements.GuildApplicationTextLabel.label.text = GetTransitionInfoItem(APPLICATION_TEXT_KEY) as string;
            }
            // The int is cast to the enum without a range check. ChangeDisplayState's switch
            // changes neither container for a value outside the enum.
            ChangeDisplayState((DISPLAY_STATE)state);
        }
        else
        {
            this.LogError("TransitionInfo for key display-state is required, but missing");
            ChangeDisplayState(DISPLAY_STATE.GUILD);
        }

        this.Elements.ApplicationAbuseMessageLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_APPLICATION_ABUSE_MESSAGE_STRING);
        this.Elements.ApplicationAbuseHarrassmentLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_HARRASSMENT_STRING);
        this.Elements.ApplicationAbuseSexualLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_SEXUAL_STRING);
        this.Elements.ApplicationAbuseExplicitLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_EXPLICIT_STRING);
        this.Elements.ApplicationAbuseOtherLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_OTHER_STRING);

        this.Elements.GuildAbuseTitle.label.text = _localizationManager.Localize(REPORT_ABUSE_GUILD_ABUSE_TITLE_STRING);
        this.Elements.GuildAbuseMessageLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_GUILD_ABUSE_MESSAGE_STRING);
        this.Elements.GuildAbuseHarrassmentLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_HARRASSMENT_STRING);
        this.Elements.GuildAbuseSexualLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_SEXUAL_STRING);
        this.Elements.GuildAbuseExplicitLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_EXPLICIT_STRING);
        this.Elements.GuildAbuseOtherLabel.label.text = _localizationManager.Localize(REPORT_ABUSE_OTHER_STRING);

        this.Elements.SubmitButton.label.text = _localizationManager.Localize(REPORT_ABUSE_SUBMIT_BUTTON_STRING);
        this.Elements.CancelButton.label.text = _localizationManager.Localize(REPORT_ABUSE_CANCEL_BUTTON_STRING);

        // Cancel shares OnClose with the close button, so neither one calls the submit callback.
        this.Elements.SubmitButton.clickUpCallback = OnSubmit;
        this.Elements.CancelButton.clickUpCallback = OnClose;

        (this.Elements.ApplicationAbuseHarrassmentButton as iGUIToggleButton).Active = false;
        (this.Elements.ApplicationAbuseSexualButton as iGUIToggleButton).Active = false;
        (this.Elements.ApplicationAbuseExplicitButton as iGUIToggleButton).Active = false;
        (this.Elements.ApplicationAbuseOtherButton as iGUIToggleButton).Active = false;

        // All eight toggles share one handler, and the clicked element tells it which type was
        // picked.
        this.Elements.ApplicationAbuseHarrassmentButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.ApplicationAbuseSexualButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.ApplicationAbuseExplicitButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.ApplicationAbuseOtherButton.clickUpCallback = OnAbuseTypeSelect;

        (this.Elements.GuildAbuseHarrassmentButton as iGUIToggleButton).Active = false;
        (this.Elements.GuildAbuseSexualButton as iGUIToggleButton).Active = false;
        (this.Elements.GuildAbuseExplicitButton as iGUIToggleButton).Active = false;
        (this.Elements.GuildAbuseOtherButton as iGUIToggleButton).Active = false;
        
        this.Elements.GuildAbuseHarrassmentButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.GuildAbuseSexualButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.GuildAbuseExplicitButton.clickUpCallback = OnAbuseTypeSelect;
        this.Elements.GuildAbuseOtherButton.clickUpCallback = OnAbuseTypeSelect;
    }

    /// <summary>
    /// OnSubmit invokes the stored action directly, so this must run before a submit with a valid
    /// selection.
    /// </summary>
    public void SetupCallbacks(Action<AbuseType> onSubmitAbuse)
    {
        _onSubmitAbuse = onSubmitAbuse;
    }

    public override bool UIC_Show(UIC_Callback callback = null)
    {
        return base.UIC_Show(callback);
    }

    /// <summary>
    /// Clicking outside the popup closes it the same way Cancel does.
    /// </summary>
    public override void UIC_OnScrimClicked()
    {
        OnClose(null);
    }

    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();
    }

    public override void UIC_OnOccluded(IView occludedBy)
    {
        base.UIC_OnOccluded(occludedBy);
    }

    public override bool UIC_Hide(UIC_Callback callback)
    {
        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// Enables exactly one of the two containers. Only the two enum values change anything.
    /// </summary>
    private void ChangeDisplayState(DISPLAY_STATE newDisplayState)
    {
        _displayState = newDisplayState;
        
        switch(_displayState)
        {
            case DISPLAY_STATE.APPLICATION:
                this.Elements.ApplicationContainer.enabled = true;
                this.Elements.GuildContainer.enabled = false;
                break;
            case DISPLAY_STATE.GUILD:
                this.Elements.ApplicationContainer.enabled = false;
                this.Elements.GuildContainer.enabled = true;
                break;
        }
    }

    /// <summary>
    /// Checks the shared selection against both layouts' buttons for each type, so the result does
    /// not depend on which layout is visible. For example, selecting GuildAbuseSexualButton returns
    /// SEXUAL. With no selection it logs and returns NONE.
    /// </summary>
    private AbuseType GetSelectedAbuse()
    {
        if(_selectedAbuseTypeButton == this.Elements.ApplicationAbuseHarrassmentButton || _selectedAbuseTypeButton == this.Elements.GuildAbuseHarrassmentButton)
        {
            return AbuseType.HARRASSMENT;
        }
        else if(_selectedAbuseTypeButton == this.Elements.ApplicationAbuseSexualButton || _selectedAbuseTypeButton == this.Elements.GuildAbuseSexualButton)
        {
            return AbuseType.SEXUAL;
        }
        else if(_selectedAbuseTypeButton == this.Elements.ApplicationAbuseExplicitButton || _selectedAbuseTypeButton == this.Elements.GuildAbuseExplicitButton)
        {
            return AbuseType.EXPLICIT;
        }
        else if(_selectedAbuseTypeButton == this.Elements.ApplicationAbuseOtherButton || _selectedAbuseTypeButton == this.Elements.GuildAbuseOtherButton)
        {
            return AbuseType.OTHER;
        }

        this.LogError("No guild status buttons selected, guild status will be set to Open");
        return AbuseType.NONE;
    }

    /// <summary>
    /// Works as a radio group that allows deselecting: the clicked toggle is pressed, the previous
    /// one is released, and the selection moves to the clicked button or clears when the same
    /// button is clicked again. Trace: click Sexual with nothing selected, so Sexual is on and
    /// selected. Click Other, so Other is on, Sexual is off and Other is selected. Click Other
    /// again, so it is set on and then off, and the selection is null.
    /// </summary>
    private void OnAbuseTypeSelect(iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        // The handler expects an iGUIToggleButton, because toggle is dereferenced without a check.
        iGUIButton button = element as iGUIButton;

        //Make sure the Toggle button is pressed in
        iGUIToggleButton toggle = element as iGUIToggleButton;
        toggle.Active = true;

        //Make sure the last button is disabled
        if (_selectedAbuseTypeButton != null)
        {
            toggle = _selectedAbuseTypeButton as iGUIToggleButton;
            toggle.Active = false;
        }

        if (_selectedAbuseTypeButton != button)
        {
            _selectedAbuseTypeButton = element as iGUIButton;
        }
        else
        {
            _selectedAbuseTypeButton = null;
        }
    }

    private void OnSubmit(iGUIElement caller)
    {
        // NONE blocks submission: a message is shown, and the popup stays open with the selection
        // unchanged.
        AbuseType abuseType = GetSelectedAbuse();
        if (abuseType == AbuseType.NONE)
        {
            _messageManager.ShowMessage(_localizationManager.Localize(REPORT_ABUSE_ERROR_NOTHING_SELECTED_TITLE_STRING), _localizationManager.Localize(REPORT_ABUSE_ERROR_NOTHING_SELECTED_MESSAGE_STRING), null, string.Empty, false);
            return;
        }

        // GetSelectedAbuse runs a second time here. Nothing between the two calls changes the
        // selection, so it returns the same type.
        _onSubmitAbuse(GetSelectedAbuse());

        OnClose(null);
    }

    /// <summary>
    /// Every closing route ends here, playing the close sound and then destroying the view.
    /// </summary>
    private void OnClose(iGUIElement caller)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        Destroy();
    }

    /// <summary>
    /// Back closes the popup and returns true in every case.
    /// </summary>
    public override bool OnBackPressed()
    {
        OnClose(null);
        return true;
    }
}
