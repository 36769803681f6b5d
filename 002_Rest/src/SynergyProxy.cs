using System;
using System.Collections.Generic;
using Protos;
using UnityEngine;

/// <summary>
/// The Synergy service of a device and of the editor, over the Nimble SDK's bridge: the Synergy id
/// from its id manager, tracking events through its tracking, real-money purchases through its
/// store. A paid transaction's receipt stays queued until the game server has credited it; a
/// credit that fails leaves it queued for the transaction recovery to try again, unless the server
/// found the receipt invalid.
/// </summary>
public class SynergyProxy : PrototypeSynergyService
{
	private const string TELEMETRY_ENABLED_PREF_KEY = "TelemetryEnabled";

	private const string RESTORE_FINISHED_NOTIFICATION = "nimble.notification.mtx.restorepurchasedtransactionsfinished";

	[Inject]
	private PurchaseResultHelper _purchaseResultHelper;

	[Inject]
	private LocalPrefs _localPrefs;

	private readonly List<NimbleBridge_MTXTransaction> _receiptQueue = new List<NimbleBridge_MTXTransaction>();

	private bool _mtxCatalogLoaded;

	private Action<string> _mtxNotificationCallback;

	public override void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	public override void Reset()
	{
	}

	public override string GetSellID()
	{
		return new Rest.Settings().SellID.ToString();
	}

	public override string GetSynergyID()
	{
		return NimbleBridge_SynergyIdManager.GetComponent().GetSynergyId();
	}

	public override string GetEADeviceID()
	{
		return DeviceUtil.GetDeviceId();
	}

	public override bool IsSetup()
	{
		return true;
	}

	public override bool IsSynergyAvail()
	{
		return true;
	}

	public override bool IsMTXCatalogLoaded()
	{
		return _mtxCatalogLoaded;
	}

	/// <summary>
	/// The bridge's store catalog is loaded with the store items sold for real money, each by its
	/// product id at its price.
	/// </summary>
	public override void LoadMTXCatalog(UserLoadMTXCatalogCallback userLoadMTXCatalogCallback)
	{
		Dictionary<string, decimal> prices = new Dictionary<string, decimal>();
		foreach (StoreItemDO storeItem in _domain.Store.StoreItems.Values)
		{
			if (storeItem.Offer.CurrencyType == (int)StoreManager.RealMoney)
			{
				prices[storeItem.Offer.ProductId.ToString()] = storeItem.Offer.Price / 100m;
			}
		}
		NimbleBridge_MTX.GetComponent().RefreshAvailableCatalogItems(prices, delegate
		{
			_mtxCatalogLoaded = true;
			if (userLoadMTXCatalogCallback != null)
			{
				userLoadMTXCatalogCallback();
			}
		});
	}

	/// <summary>
	/// The price the bridge's store catalog holds for the product; empty for one it lacks.
	/// </summary>
	public override string GetFormattedItemPrice(string sku)
	{
		return NimbleBridge_MTX.GetComponent().GetFormattedPrice(sku);
	}

	public override void OnApplicationFocus(bool focus)
	{
	}

	/// <summary>
	/// The bridge's store hands every transaction to the purchase's callback, so it recovers none.
	/// </summary>
	public override int CheckForRecoveredTransactions()
	{
		return 0;
	}

	public override bool ProcessNextRecoveredTransaction()
	{
		return false;
	}

	/// <summary>
	/// While crediting is blocked the first receipt waiting is told to the blocked-receipt callback.
	/// </summary>
	protected override bool ProcessNextPendingTransaction()
	{
		if (_receiptQueue.Count == 0)
		{
			return false;
		}
		if (BlockMTXReceiptCrediting)
		{
			NotifyBlockedMTXReceipt(_receiptQueue[0].Sku);
			return false;
		}
		SetPurchaseResult(PurchaseResult.UNDEFINED);
		SetPurchaseState(PurchaseState.WAITING_TO_CREDIT);
		return true;
	}

	public override bool PurchaseItem(string sellID)
	{
		if (_purchaseState != PurchaseState.NONE)
		{
			this.LogError("PurchaseItem() failed: Purchase already in progress...");
			return false;
		}
		SetPurchaseResult(PurchaseResult.UNDEFINED);
		SetPurchaseState(PurchaseState.PURCHASING);
		SetPurchaseActionPending(true);
		NimbleBridge_MTX.GetComponent().PurchaseItem(sellID, OnPurchaseTransaction);
		return true;
	}

	private void OnPurchaseTransaction(NimbleBridge_MTXTransaction transaction)
	{
		SetPurchaseActionPending(false);
		if (transaction.Error != null)
		{
			this.Log("Purchase of " + transaction.Sku + " not paid: " + transaction.Error.Reason);
			SetPurchaseResult(transaction.Error.Code == NimbleBridge_MTX.PurchaseCancelled ? PurchaseResult.FAILURE_PURCHASE_CANCELLED : PurchaseResult.FAILURE_UNKNOWN);
			SetPurchaseState(PurchaseState.DONE);
			return;
		}
		_receiptQueue.Add(transaction);
		SetPurchaseState(PurchaseState.PURCHASED);
	}

	public override void SetMTXNotificationCallback(Action<string> value)
	{
		_mtxNotificationCallback = value;
	}

	public override Action<string> GetMTXNotificationCallback()
	{
		return _mtxNotificationCallback;
	}

	/// <summary>
	/// The store has nothing more to give back; the notification has the recovery look again.
	/// </summary>
	public override void RestorePurchases()
	{
		base.RestorePurchases();
		if (_mtxNotificationCallback != null)
		{
			_mtxNotificationCallback(RESTORE_FINISHED_NOTIFICATION);
		}
	}

	protected override void TickInProgressTransaction()
	{
		switch (_purchaseState)
		{
		case PurchaseState.PURCHASED:
			SetPurchaseState(PurchaseState.WAITING_TO_CREDIT);
			break;
		case PurchaseState.WAITING_TO_CREDIT:
			SetPurchaseState(PurchaseState.CREDITING);
			CreditOnGameServer(_receiptQueue[0]);
			break;
		case PurchaseState.CREDITED:
			SetPurchaseResult(PurchaseResult.SUCCESS);
			SetPurchaseState(PurchaseState.DONE);
			break;
		case PurchaseState.DONE:
			PurchaseResult result = (_purchaseResult != PurchaseResult.UNDEFINED) ? _purchaseResult : PurchaseResult.FAILURE_UNKNOWN;
			if (UserPurchaseItemCallback != null)
			{
				FireAndForgetUserPurchaseItemCallback(result);
			}
			else
			{
				_purchaseResultHelper.PurchaseCompleted(result);
			}
			SetPurchaseState(PurchaseState.NONE);
			break;
		}
	}

	private void CreditOnGameServer(NimbleBridge_MTXTransaction transaction)
	{
		this.Log("Crediting transaction " + transaction.TransactionId + " of " + transaction.Sku);
		Services.BuyItem(new ServiceActions(delegate
		{
			_receiptQueue.Remove(transaction);
			SetPurchaseState(PurchaseState.CREDITED);
		}, delegate(string error)
		{
			this.LogError("Crediting transaction " + transaction.TransactionId + " failed: " + error);
			if (error != null && error.Contains("INVALIDRECEIPT"))
			{
				_receiptQueue.Remove(transaction);
			}
			SetPurchaseResult(PurchaseResult.FAILURE_UNKNOWN);
			SetPurchaseState(PurchaseState.DONE);
		}), new StoreTransactionRequest
		{
			Receipt = transaction.Receipt,
			PaymentCurrency = (int)CurrencyEnum.Real_World_Currency,
			Signature = string.Empty,
			StorePlatform = Client.Instance.GetStorePlatform(),
			StoreVersion = _domain.Store.Version
		});
	}

	public override bool ReceiptQueueIsEmpty()
	{
		return _receiptQueue.Count == 0;
	}

	public override bool IsOptionalTelemetryEnabled()
	{
		return _localPrefs.GetSharedBool(TELEMETRY_ENABLED_PREF_KEY, true);
	}

	public override void SetOptionalTelemetryEnabled(bool enabled)
	{
		_localPrefs.SetSharedBool(TELEMETRY_ENABLED_PREF_KEY, enabled, true);
		if (!enabled)
		{
			SendRequiredTelemetryEvent(30024);
		}
	}

	public override void SendGameTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "")
	{
		if (IsOptionalTelemetryEnabled())
		{
			SendRequiredTelemetryEvent(eventType, param1Type, param1Value, param2Type, param2Value, param3Type, param3Value);
		}
	}

	/// <summary>
	/// A parameter under NULL_KEY is left out.
	/// </summary>
	public override void SendRequiredTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "")
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		AddParameter(parameters, "01", param1Type, param1Value);
		AddParameter(parameters, "02", param2Type, param2Value);
		AddParameter(parameters, "03", param3Type, param3Value);
		NimbleBridge_Tracking.GetComponent().LogEvent(eventType.ToString(), parameters);
	}

	private static void AddParameter(Dictionary<string, string> parameters, string index, SynergyTrackingEventKey key, string value)
	{
		if (key != SynergyTrackingEventKey.NULL_KEY)
		{
			parameters["eventKeyType" + index] = ((int)key).ToString();
			parameters["eventValue" + index] = value ?? string.Empty;
		}
	}
}
