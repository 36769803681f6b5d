/*
 * Sets labels, button states and click handlers in UIC_OnReadyToShow, reading the player's viral
 * incentives for the icon, quantity and message. The opener calls InitPopup to hand over the ally
 * popup that sends invitations; without it, Invite only closes this popup. The icon's texture
 * handles gather in _textureHandles and are released in UIC_Destroy. Close, scrim click and either
 * invite button all end in Destroy.
 */
using System.Collections.Generic;
using iGUI;

/// <summary>
/// Asks the player to invite friends by e-mail or text message for the viral incentive (its
/// icon and quantity, when the player has one); the invitation goes out through the ally popup
/// that opened this one.
/// </summary>
public class SocialIncentivePopupView : PopupView
{
	private const string ALLY_INVITE_TITLE_LOC_STRING = "ALLY_INVITE_TITLE";
	private const string ALLY_INVITE_CTA_WITH_INCENTIVES_LOC_STRING = "ALLY_INVITE_CTA_WITH_INCENTIVES";
	private const string ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES_LOC_STRING = "ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES";
	private const string ALLY_INVITE_SMS_BUTTON_LOC_STRING = "ALLY_INVITE_SMS_BUTTON";
	private const string ALLY_INVITE_EMAIL_BUTTON_LOC_STRING = "ALLY_INVITE_EMAIL_BUTTON";
	/// <summary>
	/// N0 groups thousands with the current culture's separator and drops decimals: a quantity of
	/// 1500 shows as "+1,500" under a culture that uses commas.
	/// </summary>
	private const string INCENTIVE_REWARD_FORMAT = "+{0:N0}";

	[Inject]
	private IEmailAndSmsPlugin _emailAndSmsPlugin;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	/// <summary>
	/// Null until InitPopup is called; Invite checks it before use.
	/// </summary>
	private AllyPopupView _allyPopupView;

	private SocialIncentivePopupElements Elements
	{
		get { return (SocialIncentivePopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("SocialIncentivePopupV");
		return base.UIC_Initialize(callback);
	}

	public void InitPopup(AllyPopupView allyPopupView)
	{
		_allyPopupView = allyPopupView;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.SocialIncentivePopup_TitleLabel.label.text = _localizationManager.Localize(ALLY_INVITE_TITLE_LOC_STRING);
		Elements.SocialIncentivePopup_InviteEmailButton.label.text = _localizationManager.Localize(ALLY_INVITE_EMAIL_BUTTON_LOC_STRING);
		Elements.SocialIncentivePopup_InviteSMSButton.label.text = _localizationManager.Localize(ALLY_INVITE_SMS_BUTTON_LOC_STRING);
		// A button is disabled when the plugin cannot send that kind of message or the game runs
		// as a web player.
		Elements.SocialIncentivePopup_InviteEmailButton.enabled = _emailAndSmsPlugin.CanSendEmail() && !WebPlayerSettings.IsWebPlayerMode;
		Elements.SocialIncentivePopup_InviteSMSButton.enabled = _emailAndSmsPlugin.CanSendTextMessages() && !WebPlayerSettings.IsWebPlayerMode;
		Elements.SocialIncentivePopup_InviteEmailButton.clickUpCallback = caller => Invite(Protos.ShareType.EMAIL);
		Elements.SocialIncentivePopup_InviteSMSButton.clickUpCallback = caller => Invite(Protos.ShareType.SMS);
		Elements.SocialIncentivePopup_CloseButton.clickUpCallback = OnClose;

		// Only the first incentive is shown, as on the ally popup.
		Dictionary<int, int> incentives = _domain.Player.ViralIncentives;
		// A null or empty dictionary counts as no incentive: the icon and quantity are hidden and
		// the message without incentives is shown.
		bool hasIncentive = incentives != null && incentives.Count > 0;
		Elements.SocialIncentivePopup_IncentiveImage.enabled = hasIncentive;
		Elements.SocialIncentivePopup_IncentiveQuantityLabel.enabled = hasIncentive;
		Elements.SocialIncentivePopup_MessageLabel.label.text = _localizationManager.Localize(hasIncentive
			? ALLY_INVITE_CTA_WITH_INCENTIVES_LOC_STRING : ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES_LOC_STRING);
		if (hasIncentive)
		{
			// The key is an inventory id, turned into a currency icon below, and the value is the
			// quantity; MoveNext's result goes unchecked because hasIncentive already ensured at
			// least one entry.
			Dictionary<int, int>.Enumerator incentive = incentives.GetEnumerator();
			incentive.MoveNext();
			Elements.SocialIncentivePopup_IncentiveQuantityLabel.label.text = string.Format(INCENTIVE_REWARD_FORMAT, incentive.Current.Value);
			// The loaded texture's handle is added to _textureHandles, which UIC_Destroy releases.
			ResourceCacheUtil.LoadTextureIntoIGUIImage(CurrencyEnumHelper.GetIconFromInventoryId(incentive.Current.Key, false),
				Elements.SocialIncentivePopup_IncentiveImage, _textureHandles, null, null, true);
		}
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Releases the incentive icon's texture, if one was loaded.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		return base.UIC_Destroy(callback);
	}

	private void Invite(Protos.ShareType shareType)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// This popup is destroyed first; the invitation then goes through the ally popup, if one
		// was given.
		Destroy();
		if (_allyPopupView != null)
		{
			_allyPopupView.CallInvitationPlugin(shareType);
		}
	}

	/// <summary>
	/// The optional caller lets the scrim handler reuse this method without a button.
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
