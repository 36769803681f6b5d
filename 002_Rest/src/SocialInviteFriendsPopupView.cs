/*
 * Sets texts and handlers in UIC_OnReadyToShow and tells SocialInviteTriggers that the call to
 * action was shown. The dismissed action is read from the transition info in UIC_Destroy, so it
 * runs whichever way the popup goes: close, scrim click or invite. Inviting destroys this popup
 * before the ally popup is requested.
 */
using System;
using System.Collections;
using iGUI;

/// <summary>
/// After a battle, asks the player to invite friends (SocialInviteTriggers decides when, and hears
/// that it was shown). Inviting opens the ally popup on its add-ally tab. However the popup goes,
/// the action given under "DismissedCallbackAction" runs.
/// </summary>
public class SocialInviteFriendsPopupView : PopupView
{
	public const string DISMISSED_CALLBACK_ACTION_KEY = "DismissedCallbackAction";

	private const string SOCIAL_INVITE_FRIENDS_TITLE_LOC_STRING = "SOCIAL_INVITE_FRIENDS_TITLE";
	private const string SOCIAL_INVITE_FRIENDS_MESSAGE_LOC_STRING = "SOCIAL_INVITE_FRIENDS_MESSAGE";
	private const string SOCIAL_INVITE_FRIENDS_INVITE_BUTTON_LOC_STRING = "INVITE_1";

	[Inject]
	private SocialInviteTriggers _socialInviteTriggers;

	private SocialInviteFriendsPopupElements Elements
	{
		get { return (SocialInviteFriendsPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("SocialInviteFriendsPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.SocialInviteFriendsPopup_TitleLabel.label.text = _localizationManager.Localize(SOCIAL_INVITE_FRIENDS_TITLE_LOC_STRING);
		Elements.SocialInviteFriendsPopup_MessageLabel.label.text = _localizationManager.Localize(SOCIAL_INVITE_FRIENDS_MESSAGE_LOC_STRING);
		Elements.SocialInviteFriendsPopup_InviteButton.label.text = _localizationManager.Localize(SOCIAL_INVITE_FRIENDS_INVITE_BUTTON_LOC_STRING);
		Elements.SocialInviteFriendsPopup_InviteButton.clickUpCallback = OnInvite;
		Elements.SocialInviteFriendsPopup_CloseButton.clickUpCallback = OnClose;
		// Reported each time the popup becomes ready to show.
		_socialInviteTriggers.OnInviteCTAShown();
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// The as cast yields null for a missing entry or one of another type, and then nothing
		// runs.
		Action dismissedCallback = GetTransitionInfoItem(DISMISSED_CALLBACK_ACTION_KEY) as Action;
		// Removing the entry before running it means a later UIC_Destroy finds nothing and does
		// not run the action again.
		RemoveTransitionInfoItem(DISMISSED_CALLBACK_ACTION_KEY);
		if (dismissedCallback != null)
		{
			dismissedCallback();
		}
		return base.UIC_Destroy(callback);
	}

	private void OnInvite(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// Destroy comes first, so this popup's dismissal is handled before the ally popup is
		// requested.
		Destroy();
		Hashtable transitionInfo = new Hashtable();
		// The transition info tells the ally popup to open on its add-ally tab.
		transitionInfo.Add(AllyPopupView.OPEN_TAB_KEY, AllyPopupView.ADD_ALLY_TAB_KEY);
		UIC.ShowView<AllyPopupView>(transitionInfo);
	}

	/// <summary>
	/// The optional caller lets the scrim handler call this without a button.
	/// </summary>
	private void OnClose(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose();
	}
}
