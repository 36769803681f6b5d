/*
 * Shows a popup announcing received incentive awards, at most two pages: ally-code awards first,
 * then fb-link awards. Configure and SetDismissCallback are meant to be called before UIC_Show,
 * which binds the OK button and fills the first pending page. Each page zeroes its own count when
 * shown, so the counts act as pending-page flags. OnDismiss moves to the fb-link page while that
 * count is still positive; otherwise it invokes the dismiss callback with the stored IDs and
 * destroys the view. For example, Configure(2, 1) shows the plural ally-code text, then the
 * fb-link text after the first OK, then closes on the second.
 */
using iGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class IncentiveRecievedPopupView : PopupView
{
	private const string INCENTIVE_RECEIVED_CONFIRM_LOC_STRING = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";

	private const string INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING = "INCENTIVE_RECEIVED_EXPLANATION";

	private const string INCENTIVE_RECEIVED_EXPLANATION_PLURAL_LOC_STRING = "INCENTIVE_RECEIVED_EXPLANATION_PLURAL";

	private const string INCENTIVE_RECEIVED_CONGRATS_LOC_STRING = "INCENTIVE_RECEIVED_CONGRATS";

	private const string FACEBOOK_LINK_AWARD_INCENTIVE_RECEIVED_CONFIRM_LOC_STRING = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";

	private const string FACEBOOK_LINK_AWARD_INCENTIVE_RECEIVED_EXPLANATION_LOC_STRING = "FACEBOOK_LINK_AWARD_INCENTIVE_RECEIVED_EXPLANATION";

	private const string FACEBOOK_LINK_AWARD_INCENTIVE_RECEIVED_CONGRATS_LOC_STRING = "INCENTIVE_RECEIVED_CONGRATS";

	/// <summary>
	/// Handed back to _dismissCallback on the final dismiss and cleared afterwards, together with
	/// the callback, so the callback fires at most once.
	/// </summary>
	private List<string> _incentiveIDsForCallback;

	private Action<List<string>> _dismissCallback;

	/// <summary>
	/// Applies only to the ally-code page; the fb-link page has a single message form.
	/// </summary>
	private bool _pluralMessage;

	/// <summary>
	/// Zeroed by PreparePopupStrings once its page has been shown, so a later call falls through to
	/// the fb-link page.
	/// </summary>
	private int _allyCodeAwardCount;

	private int _fbLinkAwardCount;

	private IncentiveRecievedPopupElements Elements
	{
		get
		{
			return (IncentiveRecievedPopupElements)this._elements;
		}
	}

	public IncentiveRecievedPopupView()
	{
	}

	public void SetDismissCallback(List<string> incentiveIDsForCallback, Action<List<string>> dismissCallback)
	{
		this._dismissCallback = dismissCallback;
		this._incentiveIDsForCallback = incentiveIDsForCallback;
	}

	public void Configure(int allyCodeAwardCount, int fbLinkAwardCount)
	{
		// Only the ally-code count decides plurality: Configure(2, 0) gives plural text,
		// Configure(1, 3) singular.
		this._pluralMessage = (allyCodeAwardCount > 1);
		this._allyCodeAwardCount = allyCodeAwardCount;
		this._fbLinkAwardCount = fbLinkAwardCount;
	}

	/// <summary>
	/// The message is drawn by a main label plus four shadow copies; all five must receive the same
	/// text or a shadow keeps stale wording.
	/// </summary>
	private void SetMessageLabel(string message)
	{
		this.Elements.IncentiveRecievedPopup_MessageLabel.label.text = message;
		this.Elements.IncentiveRecievedPopup_MessageLabelShadow1.label.text = message;
		this.Elements.IncentiveRecievedPopup_MessageLabelShadow2.label.text = message;
		this.Elements.IncentiveRecievedPopup_MessageLabelShadow3.label.text = message;
		this.Elements.IncentiveRecievedPopup_MessageLabelShadow4.label.text = message;
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		this.SetPrefab("IncentiveRecievedPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// Bound on every show and unbound in UIC_Hide, so showing again rebinds the button.
		this.Elements.IncentiveRecievedPopup_OkButton.clickUpCallback = new iGUIEventCallback(this.OnDismiss);
		this.PreparePopupStrings();
		return base.UIC_Show(callback);
	}

	/// <summary>
	/// Fills exactly one page per call, ally-code first, and consumes that page's count.
	/// </summary>
	private void PreparePopupStrings()
	{
		if (this._allyCodeAwardCount > 0)
		{
			// Cleared before the labels are filled so that the next call from OnDismiss reaches
			// the fb-link branch.
			this._allyCodeAwardCount = 0;
			this.Elements.IncentiveRecievedPopup_CongratsLabel.label.text = this._localizationManager.Localize("INCENTIVE_RECEIVED_CONGRATS");
			this.Elements.IncentiveRecievedPopup_OkButton.label.text = this._localizationManager.Localize("ALLY_CODE_INCENTIVE_CLAIM_BUTTON");
			if (this._pluralMessage)
			{
				this.SetMessageLabel(this._localizationManager.Localize("INCENTIVE_RECEIVED_EXPLANATION_PLURAL"));
			}
			else
			{
				this.SetMessageLabel(this._localizationManager.Localize("INCENTIVE_RECEIVED_EXPLANATION"));
			}
		}
		else if (this._fbLinkAwardCount > 0)
		{
			this._fbLinkAwardCount = 0;
			this.Elements.IncentiveRecievedPopup_CongratsLabel.label.text = this._localizationManager.Localize("INCENTIVE_RECEIVED_CONGRATS");
			this.Elements.IncentiveRecievedPopup_OkButton.label.text = this._localizationManager.Localize("ALLY_CODE_INCENTIVE_CLAIM_BUTTON");
			this.SetMessageLabel(this._localizationManager.Localize("FACEBOOK_LINK_AWARD_INCENTIVE_RECEIVED_EXPLANATION"));
		}
		else
		{
			// With neither count positive, the labels keep whatever text the prefab had.
			this.LogError("No any inerstitials must be shown", null);
		}
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		this.Elements.IncentiveRecievedPopup_OkButton.clickUpCallback = null;
		return base.UIC_Hide(callback);
	}

	private void OnDismiss(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		// A second page is pending, so the same popup stays open and is refilled instead of
		// closing.
		if (this._fbLinkAwardCount > 0)
		{
			this.PreparePopupStrings();
			return;
		}
		// The callback runs only when both the callback and the ID list were supplied.
		if (this._dismissCallback != null && this._incentiveIDsForCallback != null)
		{
			this._dismissCallback(this._incentiveIDsForCallback);
			this._dismissCallback = null;
			this._incentiveIDsForCallback = null;
		}
		this.Destroy();
	}

	public override bool OnBackPressed()
	{
		// The back key follows the same path as OK, so it also advances to the second page.
		this.OnDismiss(null);
		return true;
	}
}
