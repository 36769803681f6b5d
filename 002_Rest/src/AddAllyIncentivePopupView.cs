using System;
using iGUI;

/// <summary>
/// Tells the player that the ally request (by ally code or a Facebook invite) brought a reward;
/// claiming it closes the popup and runs the dismiss callback, which hands the reward out.
/// </summary>
public class AddAllyIncentivePopupView : PopupView
{
	private const string INCENTIVE_RECEIVED_CONGRATS_LOC_STRING = "INCENTIVE_RECEIVED_CONGRATS";
	private const string INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING = "INCENTIVE_RECEIVED_EXPLANATION";
	private const string FACEBOOK_INVITE_INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING = "FACEBOOK_INVITE_INCENTIVE_RECEIVED_EXPLANATION";
	private const string INCENTIVE_CLAIM_BUTTON_LOC_STRING = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";

	private bool _isFacebookInvite;
	private Action _dismissCallback;

	private AddAllyIncentivePopupElements Elements
	{
		get { return (AddAllyIncentivePopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("AddAllyIncentivePopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.AddAllyIncentivePopup_TitleLabel.label.text = _localizationManager.Localize(INCENTIVE_RECEIVED_CONGRATS_LOC_STRING);
		Elements.AddAllyIncentivePopup_OkButton.label.text = _localizationManager.Localize(INCENTIVE_CLAIM_BUTTON_LOC_STRING);
		Elements.AddAllyIncentivePopup_OkButton.clickUpCallback = OnDismiss;
		ShowMessage();
	}

	/// <summary>
	/// The view may already be on screen when this is called, so the message is shown at once.
	/// </summary>
	public void SetPopupMessage(bool isFacebookInvite)
	{
		_isFacebookInvite = isFacebookInvite;
		ShowMessage();
	}

	public void SetDismissCallback(Action dismissCallback)
	{
		_dismissCallback = dismissCallback;
	}

	private void ShowMessage()
	{
		if (Elements != null)
		{
			Elements.AddAllyIncentivePopup_MessageLabel.label.text = _localizationManager.Localize(_isFacebookInvite
				? FACEBOOK_INVITE_INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING : INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING);
		}
	}

	/// <summary>
	/// The reward is handed out whichever way the popup is closed.
	/// </summary>
	private void OnDismiss(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		Action dismissCallback = _dismissCallback;
		_dismissCallback = null;
		Destroy();
		if (dismissCallback != null)
		{
			dismissCallback();
		}
	}

	public override void UIC_OnScrimClicked()
	{
		OnDismiss();
	}

	public override bool OnBackPressed()
	{
		OnDismiss();
		return true;
	}
}
