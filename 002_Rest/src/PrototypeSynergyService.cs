using System;
using System.Collections;

/// <summary>
/// The Synergy service the game asks for its ids, sends its tracking events to and buys with real
/// money through. ServiceModule binds SynergyProxy (a device's SDK, and the editor) or
/// SynergyEmulation (the web player). The base keeps a real-money purchase's progress: its state
/// and result, whether a purchase action is pending, whether receipts may be credited, and who
/// hears of it. Every frame it moves the purchase in progress on, and when there is none it lets
/// the next pending transaction start.
/// </summary>
public abstract class PrototypeSynergyService : ILoggable, IInitializable, ILifecycleAware
{
	public enum PurchaseState
	{
		NONE,
		PURCHASING,
		PURCHASED,
		WAITING_TO_CREDIT,
		CREDITING,
		CREDITED,
		DONE,
	}

	public enum PurchaseResult
	{
		UNDEFINED,
		SUCCESS,
		FAILURE_PURCHASE_CANCELLED,
		FAILURE_UNKNOWN,
		DELAYED_TRANSACTION_PENDING,
	}

	[Inject]
	protected Domain _domain;

	[Inject]
	private CoroutineCreator _coroutineCreator;

	protected PurchaseState _purchaseState = PurchaseState.NONE;

	protected PurchaseResult _purchaseResult = PurchaseResult.UNDEFINED;

	private bool _purchaseActionPending;

	private Action<bool> _mtxBusyNotification;

	private Action<string> _blockedMTXReceiptCallback;

	/// <summary>
	/// Hears the result of the purchase the player started, once; then it is cleared.
	/// </summary>
	public Action<PurchaseResult> UserPurchaseItemCallback { get; set; }

	/// <summary>
	/// While set, a receipt waiting to be credited on the game server stays queued.
	/// </summary>
	public bool BlockMTXReceiptCrediting { get; set; }

	[PostConstruct]
	private void StartTicking()
	{
		_coroutineCreator.StartCoroutine(Tick());
	}

	private IEnumerator Tick()
	{
		while (true)
		{
			if (_purchaseState == PurchaseState.NONE)
			{
				ProcessNextPendingTransaction();
			}
			else
			{
				TickInProgressTransaction();
			}
			yield return null;
		}
	}

	public abstract void Initialize(InstanceInitializedCallback initializedCallback = null);

	public abstract void Reset();

	public abstract string GetSellID();

	public abstract string GetSynergyID();

	public abstract string GetEADeviceID();

	public abstract bool IsSetup();

	public abstract bool IsSynergyAvail();

	public abstract bool IsMTXCatalogLoaded();

	public abstract void LoadMTXCatalog(UserLoadMTXCatalogCallback userLoadMTXCatalogCallback);

	public abstract string GetFormattedItemPrice(string sku);

	public abstract void OnApplicationFocus(bool focus);

	public abstract int CheckForRecoveredTransactions();

	public abstract bool ProcessNextRecoveredTransaction();

	/// <summary>
	/// Starts crediting the next receipt that waits, when there is one; true when it did.
	/// </summary>
	protected abstract bool ProcessNextPendingTransaction();

	/// <summary>
	/// Starts buying the product; false when it cannot start (a purchase is already in progress).
	/// </summary>
	public abstract bool PurchaseItem(string sellID);

	public abstract void SetMTXNotificationCallback(Action<string> value);

	public abstract Action<string> GetMTXNotificationCallback();

	protected abstract void TickInProgressTransaction();

	public abstract bool ReceiptQueueIsEmpty();

	public abstract bool IsOptionalTelemetryEnabled();

	public abstract void SetOptionalTelemetryEnabled(bool enabled);

	/// <summary>
	/// An optional event: sent only while the player allows optional telemetry.
	/// </summary>
	public abstract void SendGameTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "");

	public abstract void SendRequiredTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "");

	public bool IsTransactionInProgress()
	{
		return _purchaseState != PurchaseState.NONE;
	}

	/// <summary>
	/// A purchase was started and the store has not answered it yet.
	/// </summary>
	public bool IsPurchaseActionPending()
	{
		return _purchaseActionPending;
	}

	public void SetPurchaseActionPending(bool actionPending)
	{
		_purchaseActionPending = actionPending;
	}

	/// <summary>
	/// Asks the store again for what was bought; the pending purchase action is then over.
	/// </summary>
	public virtual void RestorePurchases()
	{
		SetPurchaseActionPending(false);
	}

	/// <summary>
	/// The callback hears true when a purchase starts and false when it is over.
	/// </summary>
	public void AddMTXBusyNotification(Action<bool> callback)
	{
		_mtxBusyNotification += callback;
	}

	public void RemoveMTXBusyNotification(Action<bool> callback)
	{
		_mtxBusyNotification -= callback;
	}

	/// <summary>
	/// Receipts stay queued from now on; the callback hears the product id of the first one that
	/// waits for that (once), so the game can tell the player before it unblocks them.
	/// </summary>
	public void SetBlockedMTXReceiptCallbackAndBlockReceiptProcessing(Action<string> callback)
	{
		_blockedMTXReceiptCallback = callback;
		BlockMTXReceiptCrediting = true;
	}

	protected void NotifyBlockedMTXReceipt(string productId)
	{
		Action<string> callback = _blockedMTXReceiptCallback;
		_blockedMTXReceiptCallback = null;
		if (callback != null)
		{
			callback(productId);
		}
	}

	protected void SetPurchaseState(PurchaseState state)
	{
		bool wasInProgress = IsTransactionInProgress();
		this.Log("Purchase state " + _purchaseState + " -> " + state);
		_purchaseState = state;
		if (wasInProgress != IsTransactionInProgress() && _mtxBusyNotification != null)
		{
			_mtxBusyNotification(IsTransactionInProgress());
		}
	}

	protected void SetPurchaseResult(PurchaseResult result)
	{
		_purchaseResult = result;
	}

	protected void FireAndForgetUserPurchaseItemCallback(PurchaseResult result)
	{
		Action<PurchaseResult> callback = UserPurchaseItemCallback;
		UserPurchaseItemCallback = null;
		callback(result);
	}
}
