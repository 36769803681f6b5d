/*
 * Recovers in-app purchases that were left unfinished, checked on app resume and on two store
 * notifications. When a purchase is pending, a recovered transaction exists or receipts are
 * queued, receipt processing is blocked and MessageQueuedReceipt is installed. That callback then
 * runs for a queued receipt, fills the domain's purchase state from the matching store item and
 * shows a message. Dismissing the message unblocks processing with a completion callback. A
 * successful completion either opens the pack screen or calls HandleUnprocessedTransactions again,
 * so later transactions are handled in turn.
 */
using System;
using System.Collections;
using UnityEngine;

public class TransactionRecoveryHelper : MonoBehaviour, ILoggable
{
	[Inject]
	private LocalizationManager _localizationManager = null;

	[Inject]
	private MessageManager _messageManager = null;

	[Inject]
	private Domain _domain = null;

	[Inject]
	private PurchaseResultHelper _purchaseResultHelper = null;

	[Inject]
	private GlobalUi _globalUi = null;

	[Inject]
	private StateController _stateController = null;

	[Inject]
	private Config _config = null;

	[Inject]
	private PrototypeSynergyService _synergyProxy = null;

	private static readonly string TRANSACTION_RECOVERY_GENERIC_MESSAGE_PLURAL_KEY = "TRANSACTION_RECOVERY_GENERIC_MESSAGE_PLURAL";

	private static readonly string BUTTON_STORE_GEMS_TAB_KEY = "BUTTON_STORE_GEMS_TAB";

	private static readonly string TRANSACTION_RECOVERY_GENERIC_MESSAGE_KEY = "TRANSACTION_RECOVERY_GENERIC_MESSAGE";

	private static readonly string TRANSACTION_RECOVERY_GENERIC_TITLE_KEY = "TRANSACTION_RECOVERY_GENERIC_TITLE";

	private static readonly string PENDING_TRANSACTION_MESSAGE_TITLE_KEY = "PENDING_TRANSACTION_MESSAGE_TITLE";

	private static readonly string PENDING_TRANSACTION_MESSAGE_KEY = "PENDING_TRANSACTION_MESSAGE";

	private static readonly string TRANSACTION_RECOVERY_UNKNOWN_GENERIC_MESSAGE_KEY = "TRANSACTION_RECOVERY_UNKNOWN_GENERIC_MESSAGE";

	public void HandleUnprocessedTransactions()
	{
		// The notification callback is registered only when none is set, so repeated calls do not
		// replace it.
		if (_synergyProxy.GetMTXNotificationCallback() == null)
		{
			_synergyProxy.SetMTXNotificationCallback(OnMTXNotification);
		}
		// Nothing is recovered while another transaction runs or when client purchases are
		// disabled in config.
		if (_synergyProxy.IsTransactionInProgress() || !_config.GetClientMtxEnabled())
		{
			return;
		}
		// The checks run in a fixed order: a pending purchase, then recovered transactions, then a
		// non-empty receipt queue. Only the first that applies is handled.
		if (_synergyProxy.IsPurchaseActionPending())
		{
			_synergyProxy.SetBlockedMTXReceiptCallbackAndBlockReceiptProcessing(MessageQueuedReceipt);
			// The message's confirm action calls RestorePurchases, whose finish notification comes
			// back through OnMTXNotification.
			_messageManager.ShowErrorMessage(_localizationManager.Localize(PENDING_TRANSACTION_MESSAGE_TITLE_KEY), _localizationManager.Localize(PENDING_TRANSACTION_MESSAGE_KEY), _synergyProxy.RestorePurchases, true, false);
		}
		else if (_synergyProxy.CheckForRecoveredTransactions() > 0)
		{
			_synergyProxy.SetBlockedMTXReceiptCallbackAndBlockReceiptProcessing(MessageQueuedReceipt);
			// Only one recovered transaction is processed per call. The next is reached when the
			// completion path calls HandleUnprocessedTransactions again.
			_synergyProxy.ProcessNextRecoveredTransaction();
		}
		else if (!_synergyProxy.ReceiptQueueIsEmpty())
		{
			_synergyProxy.SetBlockedMTXReceiptCallbackAndBlockReceiptProcessing(MessageQueuedReceipt);
		}
	}

	private void MessageQueuedReceipt(string productId)
	{
		StoreItemDO storeItemDO = null;
		foreach (StoreItemDO value in _domain.Store.StoreItems.Values)
		{
			int productId2 = value.Offer.ProductId;
			// The receipt id is compared to the offer's integer ProductId as text, so "1234"
			// matches 1234. It stays null when no store item matches.
			if (productId2.ToString() == productId)
			{
				storeItemDO = value;
				break;
			}
		}
		Action<PrototypeSynergyService.PurchaseResult> completeCallback;
		string message;
		if (storeItemDO != null)
		{
			_domain.PurchasingItem.ItemId = storeItemDO.Id;
			_domain.PurchasingItem.CurrencyType = storeItemDO.Offer.CurrencyType;
			_domain.PurchasingItem.Price = storeItemDO.Offer.Price;
			// A recovered receipt is always credited as a single unit.
			_domain.PurchasingItem.Quantity = 1;
			_domain.SetCurrentPremiumCurrencyTransactionDO(new CurrentPremiumCurrencyTransactionDO
			{
				PaymentCurrency = storeItemDO.Offer.CurrencyType,
				ItemType = storeItemDO.ItemType,
				ProductId = storeItemDO.Offer.ProductId.ToString(),
				PaymentAmountInCents = storeItemDO.Offer.Price
			});
			// Gems use the plural message with the quantity and the gems tab label, such as "500 "
			// plus that label. Other items use a pack name key made by replacing "#" in
			// "#_PACK_NAME" with the item's localized id, so an id X gives X_PACK_NAME.
			message = ((storeItemDO.ItemType != ItemType.GEMS) ? _localizationManager.LocalizeAndFormat(TRANSACTION_RECOVERY_GENERIC_MESSAGE_KEY, _localizationManager.Localize("#_PACK_NAME".Replace("#", storeItemDO.GetLocalizedId()))) : _localizationManager.LocalizeAndFormat(TRANSACTION_RECOVERY_GENERIC_MESSAGE_PLURAL_KEY, storeItemDO.Quantity + " " + _localizationManager.Localize(BUTTON_STORE_GEMS_TAB_KEY)));
			completeCallback = delegate(PrototypeSynergyService.PurchaseResult result)
			{
				HandleCreditingComplete(result, true);
			};
		}
		else
		{
			message = _localizationManager.Localize(TRANSACTION_RECOVERY_UNKNOWN_GENERIC_MESSAGE_KEY);
			completeCallback = delegate(PrototypeSynergyService.PurchaseResult result)
			{
				HandleCreditingComplete(result, false);
			};
		}
		_messageManager.ShowErrorMessage(_localizationManager.Localize(TRANSACTION_RECOVERY_GENERIC_TITLE_KEY), message, delegate
		{
			// Purchase callbacks are set and receipt processing resumes only once the player
			// dismisses the message.
			_purchaseResultHelper.SetPurchaseCallbacksAndUnblockReceiptProcessing(completeCallback);
		}, true, false);
	}

	private void HandleCreditingComplete(PrototypeSynergyService.PurchaseResult result, bool knownItem)
	{
		// Nothing follows a failed result, or a success while neither the main screen nor the
		// store popup is visible.
		if (result == PrototypeSynergyService.PurchaseResult.SUCCESS && (UIC.IsVisible<MainScreenView>() || UIC.IsVisible<StoreTabsPopupView>()))
		{
			if (knownItem && _domain.CurrentPremiumCurrencyTransaction.ItemType == ItemType.PACK && _domain.PackContents.Units.Count > 0)
			{
				Hashtable hashtable = new Hashtable();
				// The two flags are passed as keys with empty values.
				hashtable.Add("PackOpeningScreenView.HideBuyAnother", string.Empty);
				hashtable.Add("PackOpeningScreenView.CleanExit", string.Empty);
				_stateController.EnterState<PackOpeningScreenState>(hashtable, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
			}
			else
			{
				// Checking again picks up any further recovered or queued transactions.
				HandleUnprocessedTransactions();
			}
		}
	}

	private void OnMTXNotification(string name)
	{
		if (name == "nimble.notification.mtx.restorepurchasedtransactionsfinished" || name == "nimble.notification.mtx.transactionsrecovered")
		{
			HandleUnprocessedTransactions();
		}
	}

	private void OnApplicationPause(bool paused)
	{
		// Unity calls OnApplicationPause with false when the app resumes, and that triggers a new
		// check.
		HandleApplicationStateChange(paused);
	}

	private void HandleApplicationStateChange(bool paused)
	{
		if (!paused)
		{
			HandleUnprocessedTransactions();
		}
	}
}
