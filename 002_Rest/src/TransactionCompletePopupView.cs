/*
 * Shows delayed-purchase messages one at a time. InitPopup positions an enumerator on the first
 * message and lays out controls from the matching store item, and the claim button sends a claim
 * request for that message. The success and failure handlers update domain state, then advance and
 * re-lay out the popup, or destroy it when no messages remain. _currentItemId is shared state:
 * each store lookup rewrites it, and both claim handlers read it.
 */
using System;
using System.Collections.Generic;
using iGUI;
using Protos;

public class TransactionCompletePopupView : PopupView
{
	private const string ASYNC_PAYMENT_COMPLETE_KEY = "COMPLETED_FACEBOOK_PAYMENT_PURCHASE_MESSAGE_KEY";

	private string ASYNC_GEM_PURCHASE_FAILED_ID = "ASYNC_GEM_PURCHASE_FAILED";

	private string CONNECTION_ERROR_OK_ID = "CONNECTION_ERROR_OK";

	private string ALLY_CODE_INCENTIVE_CLAIM_BUTTON_ID = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";

	private string ASYNC_PACK_PURCHASE_COMPLETE_ID = "ASYNC_PACK_PURCHASE_COMPLETE";

	private string ADD_ALLY_INCENTIVE_CONGRATS_ID = "ADD_ALLY_INCENTIVE_CONGRATS";

	private List<InterstitialMessageDO> _messageList;

	/// <summary>
	/// Kept in a non-readonly field because List enumerators are structs, so MoveNext advances this
	/// stored position rather than a copy.
	/// </summary>
	private List<InterstitialMessageDO>.Enumerator _messageListEnumerator;

	/// <summary>
	/// Id of the store item matched for the current message, or empty when nothing matched.
	/// </summary>
	private string _currentItemId;

	private int QUANTITY_IS_ABSENT = -1;

	private TransactionCompletePopupElements Elements => (TransactionCompletePopupElements)_elements;

	public void InitPopup(List<InterstitialMessageDO> messageList)
	{
		LogExtensions.Log(this, "TransactionCompletePopupView.InitPopup called");
		_messageList = messageList;
		_messageListEnumerator = _messageList.GetEnumerator();
		// The MoveNext result is ignored, so the list must hold at least one message for Current
		// to be usable.
		_ = _messageListEnumerator.MoveNext();
		InitCurrentPurchaseInfo();
	}

	private void GetItemQuantityAndTypeFromMessage(InterstitialMessageDO msg, out int quantity, out int type)
	{
		quantity = QUANTITY_IS_ABSENT;
		type = 0;
		_currentItemId = string.Empty;
		// The prefix followed by gems_100 yields gems_100; Replace strips every occurrence, not
		// only a leading one.
		string itemId = msg.MessageKey.Replace(ASYNC_PAYMENT_COMPLETE_KEY, string.Empty);
		// Linear scan where the first equal Id wins; with no match, the out values stay -1 and 0
		// and _currentItemId stays empty.
		foreach (KeyValuePair<string, StoreItemDO> storeItem in _domain.Store.StoreItems)
		{
			if (storeItem.Value.Id == itemId)
			{
				quantity = storeItem.Value.Quantity;
				type = storeItem.Value.ItemType;
				_currentItemId = storeItem.Value.Id;
				break;
			}
		}
	}

	private void InitCurrentPurchaseInfo()
	{
		GetItemQuantityAndTypeFromMessage(_messageListEnumerator.Current, out var quanitity, out var itemType);
		InitControls(itemType, quanitity);
	}

	private void InitControls(int itemType, int quanitity = 0)
	{
		// No store item matched, so the reward parts are hidden and failure text with an OK button
		// is shown.
		if (quanitity == QUANTITY_IS_ABSENT)
		{
			Elements.CurrencyContainer.enabled = false;
			Elements.PackContainer.enabled = false;
			Elements.TitleLabel.enabled = false;
			Elements.MessageLabel.label.text = _localizationManager.Localize(ASYNC_GEM_PURCHASE_FAILED_ID);
			Elements.ClaimButton.label.text = _localizationManager.Localize(CONNECTION_ERROR_OK_ID);
		}
		else
		{
			Elements.TitleLabel.enabled = true;
			Elements.ClaimButton.label.text = _localizationManager.Localize(ALLY_CODE_INCENTIVE_CLAIM_BUTTON_ID);
			// Types 1 and 4 are cast straight to CurrencyEnum to pick an icon and type 10 shows
			// the pack; any other type leaves both containers as the previous message or
			// UIC_OnReadyToShow left them.
			if (itemType == 1 || itemType == 4)
			{
				Elements.CurrencyContainer.enabled = true;
				Elements.PackContainer.enabled = false;
				// The icon loads asynchronously; a load error is logged and switches to the main
				// screen state.
				_resourceCache.GetResource(CurrencyEnumHelper.GetIconFromEnum((CurrencyEnum)itemType), delegate(ResourceHandle handle, List<object> extraPayload)
				{
					Elements.CurrencyIconImage.image = (UnityEngine.Texture2D)handle.Get();
				}, null, delegate(ResourceError error, List<object> extraPayload)
				{
					LogExtensions.LogError(this, "Couldn't get transaction complete reward texture " + error);
					_stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT");
				}, null, true);
				Elements.CurrencyLabel.label.text = $"+{quanitity}";
				Elements.MessageLabel.label.text = _localizationManager.Localize(ASYNC_PACK_PURCHASE_COMPLETE_ID);
			}
			else if (itemType == 10)
			{
				Elements.CurrencyContainer.enabled = false;
				Elements.PackContainer.enabled = true;
				Elements.MessageLabel.label.text = _localizationManager.Localize(ASYNC_PACK_PURCHASE_COMPLETE_ID);
			}
			Elements.TitleLabel.enabled = true;
		}
		Elements.MessageLabel.enabled = true;
		Elements.ClaimButton.enabled = true;
	}

	public override bool UIC_Initialize(UIC_Callback callback = null)
	{
		SetPrefab("TransactionCompletePopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		// Starts with every control hidden; they appear only when InitControls runs, so running
		// this after InitPopup would hide them again.
		Elements.ClaimButton.clickUpCallback = OnClaim;
		Elements.TitleLabel.label.text = _localizationManager.Localize(ADD_ALLY_INCENTIVE_CONGRATS_ID);
		Elements.ClaimButton.label.text = _localizationManager.Localize(ALLY_CODE_INCENTIVE_CLAIM_BUTTON_ID);
		Elements.ClaimButton.passive = false;
		Elements.CurrencyContainer.enabled = false;
		Elements.PackContainer.enabled = false;
		Elements.TitleLabel.enabled = false;
		Elements.MessageLabel.enabled = false;
		Elements.ClaimButton.enabled = false;
	}

	public override void UIC_OnFadeInComplete()
	{
	}

	public override bool OnBackPressed()
	{
		Hide();
		return true;
	}

	private void OnClaim(iGUIElement element = null)
	{
		ClaimRewardRpcCall();
		AudioPoolSystem.Instance.PlayPopupCloseSound();
	}

	private void OnClose()
	{
		Destroy();
	}

	private bool MoveIteratorAndCheck()
	{
		// When no message remains, the popup is destroyed and false is returned; otherwise the
		// next message is laid out.
		if (!_messageListEnumerator.MoveNext())
		{
			OnClose();
			return false;
		}
		InitCurrentPurchaseInfo();
		return true;
	}

	private void ClaimRewardRpcCall()
	{
		Services.ClaimDelayedPurchase(new ServiceActions(null, null, null, expectsClientModification: true, handleModification: true, handleMapDataModification: true)
		{
			Succeeded = OnClaimRpcCallSucceeded,
			Failed = OnClaimRpcCallFailed
		}, new ClaimDelayedPurchaseRequest
		{
			MessageId = _messageListEnumerator.Current.Id
		});
	}

	private void OnClaimRpcCallSucceeded()
	{
		AudioPoolSystem.Instance.PlayStaminaRefreshSound();
		LogExtensions.Log(this, "TransactionCompletePopupView ClaimDelayedPurchase OnSucceeded");
		// The claimed message is dropped before the lookup below, which re-reads the same Current
		// message to get its type and refresh _currentItemId.
		_ = _domain.InterstitialMessages.InterstitialMessages.Remove(_messageListEnumerator.Current);
		GetItemQuantityAndTypeFromMessage(_messageListEnumerator.Current, out var _, out var type);
		if (WebPlayerSettings.IsWebPlayerMode)
		{
			NanigansTelemetry nanigansTelemetry = Injector.Instance.Get<NanigansTelemetry>();
			nanigansTelemetry.PostPurchaseEvent(_currentItemId);
		}
		// A pack with units switches to pack opening and closes without visiting later messages;
		// only this branch counts the purchase, starting at 1 when absent.
		if (type == 10 && _domain.PackContents.Units.Count > 0)
		{
			_domain.PackOpenTransitionInfo.TransitionInfo.Add("PackOpeningScreenView.ReturnToMainCampScreen", true);
			_stateController.EnterState<PackOpeningScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
			OnClose();
			if (_domain.Player.Purchases.ContainsKey(_currentItemId))
			{
				_domain.Player.Purchases[_currentItemId]++;
			}
			else
			{
				_domain.Player.Purchases.Add(_currentItemId, 1);
			}
		}
		else if (!MoveIteratorAndCheck())
		{
			_domain.Player.ShowPendingPaymentIcon = false;
		}
	}

	private void OnClaimRpcCallFailed(string s)
	{
		LogExtensions.Log(this, "TransactionCompletePopupView ClaimDelayedPurchase OnFailed: " + s);
		// Only messages with no matching store item are removed here; the others stay in the
		// domain list, and either way the popup moves on.
		if (string.IsNullOrEmpty(_currentItemId))
		{
			_ = _domain.InterstitialMessages.InterstitialMessages.Remove(_messageListEnumerator.Current);
		}
		MoveIteratorAndCheck();
	}
}
