/*
 * Popup for a guild application, with two modes: an applicant types and submits text, and a
 * reviewer sees a name and text and can accept, reject or report abuse. The mode and the reviewer
 * data come from transition info keys supplied by whoever opens the view. Button actions come from
 * SetupCallbacks and are invoked directly by the handlers, so they must be supplied before a
 * press. Every action, the close button, the scrim and back all end in OnClose, which plays a
 * sound and destroys the view.
 */
using System;
using System.Text;
using UnityEngine;

using iGUI;

public class GuildApplicationPopupView : PopupView {

	private const string GUILD_APPLICATION_POPUP = "GuildApplicationV";

	private const string GUILD_APPLICATION_TITLE_STRING = "GUILD_APPLICATION_TITLE";
	private const string GUILD_APPLICATION_TEXTBOX_STRING = "GUILD_APPLICATION_TEXTBOX";
	private const string GUILD_APPLICATION_SUBMIT_BUTTON_STRING = "GUILD_APPLICATION_SUBMIT_BUTTON";
	private const string GUILD_APPLICATION_ACCEPT_BUTTON_STRING = "GUILD_APPLICATION_ACCEPT_BUTTON";
	private const string GUILD_APPLICATION_REJECT_BUTTON_STRING = "GUILD_APPLICATION_REJECT_BUTTON";
	private const string GUILD_APPLICATION_REPORTABUSE_BUTTON_STRING = "GUILD_APPLICATION_REPORTABUSE_BUTTON";
	private const string ERROR_INVALID_APPLICATION_TITLE_STRING = "ERROR_INVALID_APPLICATION_TITLE";
	private const string ERROR_INVALID_APPLICATION_MESSAGE_STRING = "ERROR_INVALID_APPLICATION_MESSAGE";

	/// <summary>
	/// Stored in transition info as an int under DISPLAY_STATE_KEY.
	/// </summary>
	public enum DISPLAY_STATE {
		APPLICANT,
		REVIEWER
	}

	/// <summary>
	/// Transition info keys read by UIC_OnReadyToShow.
	/// </summary>
	public const string DISPLAY_STATE_KEY = "display-state";
	public const string PLAYER_NAME_KEY = "player-name";
	public const string APPLICATION_TEXT_KEY = "application-text";

	private DISPLAY_STATE _displayState;
	private TouchScreenKeyboard _keyboard;

	/// <summary>
	/// Set by SetupCallbacks. Each one is called by its button handler just before the popup
	/// closes.
	/// </summary>
	private Action<string> _onSubmit;
	private Action _onAccept;
	private Action _onReject;
	private Action _onReportAbuse;

	private GuildApplicationPopupElements Elements {
		get { return (GuildApplicationPopupElements) _elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback) {
		SetPrefab(GUILD_APPLICATION_POPUP);
		return base.UIC_Initialize(callback);
	}
	
	public override bool UIC_Destroy(UIC_Callback callback) {
		return base.UIC_Destroy(callback);
	}
	
	public override void UIC_OnReadyToShow() {
		base.UIC_OnReadyToShow();

		if(Elements == null){
			Debug.LogError("Elements is null");
		}
		if(Elements.CloseButton == null){
			Debug.LogError("Close Button is null");
		} else {
			Elements.CloseButton.clickUpCallback = OnClose;
		}
		
		// A missing key is logged and the popup falls back to applicant mode.
		if (HasTransitionInfoItem(DISPLAY_STATE_KEY)) {

			int displayState = (int)GetTransitionInfoItem(DISPLAY_STATE_KEY);

			if (displayState == (int)DISPLAY_STATE.REVIEWER) {
				// Missing reviewer keys are only logged; the labels then receive null.
				if (!HasTransitionInfoItem(PLAYER_NAME_KEY) || !HasTransitionInfoItem(APPLICATION_TEXT_KEY)) {
					Debug.LogError("TransitionInfo contains null value for required key player-name or application-text");
				}

				Elements.PlayerNameLabel.label.text = GetTransitionInfoItem(PLAYER_NAME_KEY) as string;
				Elements.ApplicationTextLabel.label.text = GetTransitionInfoItem(APPLICATION_TEXT_KEY) as string;

			} else {
				// Applicant mode always starts with an empty text field.
				Elements.ApplicationTextfield.value = string.Empty;
			}

			ChangeDisplayState((DISPLAY_STATE)displayState);

		} else {
			Debug.LogError("TransitionInfo for key display-state is required, but missing");
			ChangeDisplayState(DISPLAY_STATE.APPLICANT);
		}

		Elements.SubmitButton.clickUpCallback = OnSubmit;
		Elements.AcceptButton.clickUpCallback = OnAccept;
		Elements.RejectButton.clickUpCallback = OnReject;
		Elements.ReportAbuseButton.clickUpCallback = OnReportAbuse;

		Elements.TitleLabel.label.text = _localizationManager.Localize(GUILD_APPLICATION_TITLE_STRING);
		Elements.ApplicationTextfield.label.text = _localizationManager.Localize(GUILD_APPLICATION_TEXTBOX_STRING);
		Elements.SubmitButton.label.text = _localizationManager.Localize(GUILD_APPLICATION_SUBMIT_BUTTON_STRING);
		Elements.AcceptButton.label.text = _localizationManager.Localize(GUILD_APPLICATION_ACCEPT_BUTTON_STRING);
		Elements.RejectButton.label.text = _localizationManager.Localize(GUILD_APPLICATION_REJECT_BUTTON_STRING);
		Elements.ReportAbuseButton.label.text = _localizationManager.Localize(GUILD_APPLICATION_REPORTABUSE_BUTTON_STRING);

		Elements.ApplicationTextfield.focusCallback = HandleApplicationTextFocus;
		Elements.ApplicationTextfield.blurCallback = HandleApplicationTextBlurred;
	}

	public void SetupCallbacks(Action<string> onSubmit, Action onAccept, Action onReject, Action onReportAbuse ) {
		_onSubmit = onSubmit;
		_onAccept = onAccept;
		_onReject = onReject;
		_onReportAbuse = onReportAbuse;
	}
	
	public override bool UIC_Show(UIC_Callback callback = null)
	{
		return base.UIC_Show(callback);
	}

	public override void UIC_OnScrimClicked() {
		OnClose();
	}
	
	public override void UIC_OnRevealed()
	{
		base.UIC_OnRevealed();
		
		if (this == UIController.Instance.TopMostView())
		{
		}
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
	/// Shows exactly one of the two containers. An int that matches neither case leaves both
	/// containers as they were.
	/// </summary>
	private void ChangeDisplayState(DISPLAY_STATE newDisplayState) {
		_displayState = newDisplayState;

		switch(_displayState) {
		case DISPLAY_STATE.APPLICANT:
			Elements.ApplicantContainer.enabled = true;
			Elements.ReviewerContainer.enabled = false;
			break;
		case DISPLAY_STATE.REVIEWER:
			Elements.ApplicantContainer.enabled = false;
			Elements.ReviewerContainer.enabled = true;
			break;
		}
	}

	//textfield focused, open keyboard
	private void HandleApplicationTextFocus(iGUIElement caller){
		// Opens the on-screen keyboard seeded with the field's current text, ASCII-capable, with
		// autocorrect, multiline, secure and alert all off.
		_keyboard = TouchScreenKeyboard.Open(((iGUITextfield)caller).value, TouchScreenKeyboardType.ASCIICapable, false, false, false, false);
	}

	/// <summary>
	/// Leaving the field closes the keyboard and strips characters. A message appears if anything
	/// was removed.
	/// </summary>
	private void HandleApplicationTextBlurred(iGUIElement caller){
		CloseKeyboard();

		bool invalidName =SanitizeNameEntry(Elements.ApplicationTextfield);

		if(invalidName){
			// Add a message about invalid name rules
			_messageManager.ShowMessage(_localizationManager.Localize(ERROR_INVALID_APPLICATION_TITLE_STRING), _localizationManager.Localize(ERROR_INVALID_APPLICATION_MESSAGE_STRING), null, string.Empty, false, false);
		}
	}

	//close the keyboard if we are tearing down this view
	private void CloseKeyboard()
	{
		// Setting active to false hides the keyboard; clearing the reference makes later calls do
		// nothing.
		if (_keyboard != null)
		{
			_keyboard.active = false;
			_keyboard = null;
		}
	}

	/// <summary>
	/// Trims the text, drops '&lt;', '&gt;' and surrogate characters, writes the result back, and
	/// returns whether anything was dropped. For example, "  hi &lt;b&gt; " becomes "hi b" and
	/// returns true.
	/// </summary>
	private bool SanitizeNameEntry(iGUITextfield textfield)
	{
		bool textConsumed = false;
		var sb = new StringBuilder();
		string textString = textfield.value.Trim();
		char c;
		for (int i = 0; i < textString.Length; ++i)
		{
			c = textString[i];
			if (c == '<' || c == '>' || Char.IsSurrogate(c))
			{
				if (!textConsumed)
				{
					textConsumed = true;
				}
				continue;
			}
			sb.Append(c);
		}
		textfield.value = sb.ToString();
		return textConsumed;
	}

	/// <summary>
	/// Passes the field's current value, as sanitized on blur, to the submit callback.
	/// </summary>
	private void OnSubmit(iGUIElement caller){
		_onSubmit( Elements.ApplicationTextfield.value );
		OnClose();
	}

	private void OnAccept(iGUIElement caller){
		_onAccept();
		OnClose();
	}

	private void OnReject(iGUIElement caller){
		_onReject();
		OnClose();
	}

	private void OnReportAbuse(iGUIElement caller){
		_onReportAbuse();
		OnClose();
	}

	/// <summary>
	/// Shared exit for every action, the scrim and back.
	/// </summary>
	private void OnClose(iGUIElement caller = null) 
	{		
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}
	
	public override bool OnBackPressed()
	{
		// Returning true marks the back press as handled.
		OnClose();
		return true;
	}
}
