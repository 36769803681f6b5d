/*
 * Stands in for the platform purchase and telemetry service in the web build. PurchaseItem opens a
 * Facebook Canvas payment dialog. PaymentCallback stores the reply in a static FBPurchase.
 * TickInProgressTransaction then moves _purchaseState one step per call, from PURCHASING to
 * PURCHASED, then to WAITING_TO_CREDIT and CREDITING, then to CREDITED and DONE, and back to NONE.
 * On the way it asks the game server to credit the receipt and reports the result. Required
 * telemetry is always sent. Optional telemetry depends on a preference that is read lazily.
 */
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using Protos;
using UnityEngine;

/// <summary>
/// Web Synergy mock functions
/// </summary>
public class SynergyEmulation : PrototypeSynergyService
{
	/// <summary>
	/// Holds the fields of one Facebook payment reply as text. Keys missing from the reply are
	/// stored as empty strings.
	/// </summary>
	private struct FBPurchase
	{
		public string paymentID;

		public string paymentCurrency;

		public string amount;

		public string signedRequest;

		public string requestID;

		public string quantity;

		public string status;

		public string productId;

		public string errorCode;

		public string errorMessage;

		/// <summary>
		/// Starts every field empty so that the later IsNullOrEmpty checks read a missing error as
		/// no error.
		/// </summary>
		public FBPurchase(string prodID)
		{
			paymentID = string.Empty;
			paymentCurrency = string.Empty;
			amount = string.Empty;
			signedRequest = string.Empty;
			requestID = string.Empty;
			quantity = string.Empty;
			status = string.Empty;
			errorCode = string.Empty;
			errorMessage = string.Empty;
			productId = prodID;
		}
	}

	private const string SELL_ID = "869371";

	private const string DUMMY_DEVICE_ID = "";

	/// <summary>
	/// Matches the preference key written as a literal in IsOptionalTelemetryEnabled and
	/// SetOptionalTelemetryEnabled.
	/// </summary>
	private const string TELEMETRY_ENABLED_PREF_KEY = "TelemetryEnabled";

	[Inject]
	private LifecycleController _lifecycleController;

	[Inject]
	private IGameServicePlugin _gameServicePlugin;

	[Inject]
	private PurchaseResultHelper _purchaseResultHelper;

	[Inject]
	public Client _client;

	[Inject]
	public WebPlayerTelemetryManager _telemetryManager;

	[Inject]
	private NanigansTelemetry _nanigansTelemetry;

	/// <summary>
	/// The last payment reply. The tick states read it, and so does the credit-completed handler,
	/// which uses its requestID.
	/// </summary>
	private static FBPurchase _facebookPurchase;

	/// <summary>
	/// Sell ID of the purchase that is waiting for the payment callback. PaymentCallback copies it
	/// into the FBPurchase and then clears it.
	/// </summary>
	private static string _sellID;

	/// <summary>
	/// Time.time when the credit request was sent. Zero means no timeout is running in CREDITING.
	/// </summary>
	private float _timeSinceBuyItem;

	/// <summary>
	/// Set to zero when a purchase starts and set again only when the app regains focus. The
	/// PURCHASING timeout therefore starts only after the payment dialog gives focus back.
	/// </summary>
	private float _appInFocusAt;

	/// <summary>
	/// The server's Succeeded or Failed callback sets these two fields. The Completed callback then
	/// reads them to choose the next state.
	/// </summary>
	private bool _completedCreditTransactionSucceeded;

	private string _completedCreditTransactionError;

	private bool _mtxCatalogLoaded;

	private Action<string> _mtxNotificationCallback;

	private bool _optionalTelemetryEnabledPrefRead;

	/// <summary>
	/// Seconds after focus returns that PURCHASING waits for the payment callback. If focus returns
	/// at t=100, the purchase fails as cancelled once Time.time passes 110.
	/// </summary>
	private readonly float _purchasingForegroundTimeout = 10f;

	/// <summary>
	/// Seconds CREDITING waits for the server before it sends the credit again.
	/// </summary>
	private readonly float _creditingTimeout = 40f;

	/// <summary>
	/// Default used when no stored preference exists.
	/// </summary>
	private bool _optionalTelemetryEnabled = true;

	/// <summary>
	/// Subscribes the exit handler, then calls initializedCallback at once with this instance.
	/// </summary>
	public override void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		this.Log("Initialize()");
		_lifecycleController.SubscribeOnExit(HandleOnExit);
		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	public override void Reset()
	{
		_lifecycleController.UnsubscribeOnExit(HandleOnExit);
	}

	private void HandleOnExit()
	{
	}

	public override string GetSellID()
	{
		return "869371";
	}

	public override string GetSynergyID()
	{
		return _domain.Player.SynergyId;
	}

	public override string GetEADeviceID()
	{
		return string.Empty;
	}

	public override bool IsSetup()
	{
		return _gameServicePlugin.HasBeenAuthenticated;
	}

	public override bool IsSynergyAvail()
	{
		return _gameServicePlugin.HasBeenAuthenticated;
	}

	public override bool IsMTXCatalogLoaded()
	{
		return _mtxCatalogLoaded;
	}

	/// <summary>
	/// Does nothing when the callback is null. The loaded flag is set right after LoadData is
	/// called, not inside its completion delegate.
	/// </summary>
	public override void LoadMTXCatalog(UserLoadMTXCatalogCallback userLoadMTXCatalogCallback)
	{
		if (userLoadMTXCatalogCallback != null)
		{
			WebPlatformStoreSupport.Instance.LoadData(delegate
			{
				userLoadMTXCatalogCallback();
			});
			_mtxCatalogLoaded = true;
		}
	}

	public override string GetFormattedItemPrice(string sku)
	{
		// The sku must be numeric text; int.Parse throws on anything else.
		return WebPlatformStoreSupport.Instance.GetFormattedPrice(int.Parse(sku));
	}

	public override void OnApplicationFocus(bool focus)
	{
		// Only gaining focus is recorded; losing focus leaves the timestamp as it is.
		if (focus)
		{
			_appInFocusAt = Time.time;
		}
	}

	/// <summary>
	/// There is no recovery or pending queue here, so these always report that nothing is waiting.
	/// </summary>
	public override int CheckForRecoveredTransactions()
	{
		return 0;
	}

	public override bool ProcessNextRecoveredTransaction()
	{
		return false;
	}

	protected override bool ProcessNextPendingTransaction()
	{
		return false;
	}

	/// <summary>
	/// Returns true once the payment dialog is opened, not when payment finishes. The call is
	/// refused if the plugin is not authenticated or another purchase is not yet back in NONE.
	/// </summary>
	public override bool PurchaseItem(string sellID)
	{
		this.Log("redirected to WebPurchaseItem(" + sellID + ")");
		if (_gameServicePlugin == null)
		{
			_gameServicePlugin = Injector.Instance.Get<IGameServicePlugin>();
		}
		if (!_gameServicePlugin.HasBeenAuthenticated)
		{
			this.LogError("WebPurchaseItem() failed: FB SDK not setup!");
			return false;
		}
		if (_purchaseState != PurchaseState.NONE)
		{
			this.LogError("PurchaseItem() failed: Purchase already in progress...");
			return false;
		}
		// Resetting the result to UNDEFINED lets the CREDITED step tell whether anything else has
		// already set a result.
		SetPurchaseResult(PurchaseResult.UNDEFINED);
		SetPurchaseState(PurchaseState.PURCHASING);
		_appInFocusAt = 0f;
		string productUrl = WebPlatformStoreSupport.Instance.GetProductUrl(Convert.ToInt32(sellID));
		this.LogInfo("ProductUrl = " + productUrl);
		// On the OSX web player, full screen is turned off before the dialog opens.
		if (Application.platform == RuntimePlatform.OSXWebPlayer && Screen.fullScreen)
		{
			Screen.fullScreen = false;
		}
		// A fresh GUID is passed to Pay as the request id, with a quantity of 1.
		string text = Guid.NewGuid().ToString();
		this.Log("PurchaseItem: GUID generation for Nanigans: " + text);
		FB.Canvas.Pay(productUrl, "purchaseitem", 1, 0, 0, text, null, null, PaymentCallback);
		_sellID = sellID;
		return true;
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
	/// Moves to PURCHASED even when the reply carries an error; the next tick checks the error
	/// fields.
	/// </summary>
	private void PaymentCallback(FBResult result)
	{
		this.LogInfo("PaymentCallback " + result.Text);
		Dictionary<string, object> dictionary = Json.Deserialize(result.Text) as Dictionary<string, object>;
		FBPurchase value = new FBPurchase(_sellID)
		{
			errorCode = GetValue(dictionary, "error_code"),
			errorMessage = GetValue(dictionary, "error_message"),
			paymentID = GetValue(dictionary, "payment_id"),
			amount = GetValue(dictionary, "amount"),
			paymentCurrency = GetValue(dictionary, "currency"),
			quantity = GetValue(dictionary, "quantity"),
			requestID = GetValue(dictionary, "request_id"),
			signedRequest = GetValue(dictionary, "signed_request"),
			status = GetValue(dictionary, "status")
		};
		_sellID = null;
		_facebookPurchase = value;
		SetPurchaseState(PurchaseState.PURCHASED);
	}

	private string GetValue(Dictionary<string, object> dict, string key)
	{
		object value;
		// A missing key gives an empty string. A present value is turned into text with ToString,
		// so numbers come out as their decimal text.
		if (!dict.TryGetValue(key, out value))
		{
			this.Log("Reading Facebook response. There is no " + key);
			value = string.Empty;
		}
		return value.ToString();
	}

	/// <summary>
	/// Takes at most one state step per call, so one purchase needs several ticks to finish.
	/// </summary>
	protected override void TickInProgressTransaction()
	{
		if (_purchaseState == PurchaseState.NONE)
		{
			return;
		}
		this.Log("TickInProgressTransaction() Current progress state " + _purchaseState);
		switch (_purchaseState)
		{
		case PurchaseState.PURCHASING:
			if (_appInFocusAt > 0f && Time.time > _appInFocusAt + _purchasingForegroundTimeout)
			{
				_appInFocusAt = 0f;
				this.Log("Timeout expired waiting for Facebook purchase callback.");
				SetPurchaseResult(PurchaseResult.FAILURE_PURCHASE_CANCELLED);
				SetPurchaseState(PurchaseState.DONE);
			}
			break;
		case PurchaseState.PURCHASED:
			this.Log("Transaction completed. Granting/Finalizing...");
			// With no error fields, the payment is accepted and crediting begins.
			if (string.IsNullOrEmpty(_facebookPurchase.errorCode) && string.IsNullOrEmpty(_facebookPurchase.errorMessage))
			{
				SetPurchaseState(PurchaseState.WAITING_TO_CREDIT);
				break;
			}
			this.Log("error_code: " + _facebookPurchase.errorCode);
			this.Log("error_message: " + _facebookPurchase.errorMessage);
			SetPurchaseActionPending(actionPending: false);
			// Error codes are compared as text. Only 1383010 reports a cancel; 1383051 and every
			// other code report FAILURE_UNKNOWN.
			if (_facebookPurchase.errorCode.Equals("1383010"))
			{
				SetPurchaseResult(PurchaseResult.FAILURE_PURCHASE_CANCELLED);
			}
			else if (_facebookPurchase.errorCode.Equals("1383051"))
			{
				SetPurchaseResult(PurchaseResult.FAILURE_UNKNOWN);
			}
			else
			{
				SetPurchaseResult(PurchaseResult.FAILURE_UNKNOWN);
			}
			SetPurchaseState(PurchaseState.DONE);
			break;
		case PurchaseState.WAITING_TO_CREDIT:
			// The state becomes CREDITING before the request goes out, so the next tick does not
			// send it again. The signed request is sent as the receipt, 6 as the payment currency,
			// and an empty signature.
			SetPurchaseState(PurchaseState.CREDITING);
			CreditFacebookPremiumPurchaseOnGameServer(_facebookPurchase.requestID, _facebookPurchase.productId, 6, _facebookPurchase.signedRequest, string.Empty);
			SetPurchaseActionPending(actionPending: false);
			break;
		case PurchaseState.CREDITING:
			// If the request was sent at t=50 and nothing came back by t>90, the state returns to
			// WAITING_TO_CREDIT and the next tick sends it again.
			if (_timeSinceBuyItem != 0f && Time.time > _timeSinceBuyItem + _creditingTimeout)
			{
				this.Log("Purchase credit attempt timed out. (> " + _creditingTimeout + " seconds)");
				_timeSinceBuyItem = 0f;
				SetPurchaseState(PurchaseState.WAITING_TO_CREDIT);
			}
			break;
		case PurchaseState.CREDITED:
			SetPurchaseState(PurchaseState.DONE);
			// SUCCESS is set only if no other result was recorded earlier.
			if (_purchaseResult == PurchaseResult.UNDEFINED)
			{
				SetPurchaseResult(PurchaseResult.SUCCESS);
			}
			break;
		case PurchaseState.DONE:
			// A caller callback always gets a result, with FAILURE_UNKNOWN in place of UNDEFINED.
			// Without a callback, the helper is told only about a defined result. Going back to
			// NONE allows the next PurchaseItem.
			if (UserPurchaseItemCallback != null)
			{
				if (_purchaseResult != PurchaseResult.UNDEFINED)
				{
					FireAndForgetUserPurchaseItemCallback(_purchaseResult);
				}
				else
				{
					FireAndForgetUserPurchaseItemCallback(PurchaseResult.FAILURE_UNKNOWN);
				}
			}
			else if (_purchaseResult != PurchaseResult.UNDEFINED)
			{
				_purchaseResultHelper.PurchaseCompleted(_purchaseResult);
			}
			SetPurchaseState(PurchaseState.NONE);
			break;
		}
	}

	/// <summary>
	/// Clears the success flag and starts the credit timeout before calling the server. The profile
	/// started here is ended in OnProcessFacebookReceiptCompleted. The Completed delegate keeps
	/// productId and receipt so they can be logged or used for telemetry later.
	/// </summary>
	public void CreditFacebookPremiumPurchaseOnGameServer(string transactionId, string productId, int paymentCurrency, string receipt, string signature, string version = "")
	{
		Profile.StartProfile("PremiumPurchase-CreditPurchase");
		_completedCreditTransactionSucceeded = false;
		_timeSinceBuyItem = Time.time;
		BlockMTXReceiptCrediting = true;
		this.LogInfo("Services.BuyItem: transactionId = " + transactionId);
		this.LogInfo("Services.BuyItem: productId = " + productId);
		this.LogInfo("Services.BuyItem: Receipt = " + receipt);
		this.LogInfo("Services.BuyItem: PaymentCurrency = " + paymentCurrency);
		this.LogInfo("Services.BuyItem: Signature = " + signature);
		this.LogInfo("Services.BuyItem: StorePlatform = " + Client.Instance.GetStorePlatform());
		this.LogInfo("Services.BuyItem: StoreVersion = " + version);
		Services.BuyItem(new ServiceActions(null)
		{
			Completed = delegate
			{
				OnProcessFacebookReceiptCompleted(productId, receipt);
			},
			Succeeded = OnProcessFacebookReceiptSuccess,
			Failed = OnProcessFacebookReceiptFailed
		}, new StoreTransactionRequest
		{
			Receipt = receipt,
			PaymentCurrency = paymentCurrency,
			Signature = signature,
			StorePlatform = Client.Instance.GetStorePlatform(),
			StoreVersion = version
		});
	}

	private void OnProcessFacebookReceiptSuccess()
	{
		this.LogInfo("OnProcessFacebookReceiptSuccess");
		_completedCreditTransactionSucceeded = true;
		_completedCreditTransactionError = string.Empty;
	}

	private void OnProcessFacebookReceiptFailed(string error)
	{
		this.LogInfo("OnProcessFacebookReceiptFailed");
		_completedCreditTransactionSucceeded = false;
		_completedCreditTransactionError = error;
	}

	private void OnProcessFacebookReceiptCompleted(string productId, string receiptData)
	{
		this.LogInfo("OnProcessFacebookReceiptCompleted");
		// Clearing the timestamp stops the CREDITING timeout from firing after the server has
		// answered.
		_timeSinceBuyItem = 0f;
		if (_completedCreditTransactionSucceeded)
		{
			this.Log("Receipt submitted/credited successfully");
			SetPurchaseState(PurchaseState.CREDITED);
			// Purchase telemetry is skipped while the dev store is enabled. The second event sends
			// the product's value in cents as its first parameter.
			if (!Client.Instance.GetDevStoreEnabled())
			{
				SendRequiredTelemetryEvent(40006, SynergyTrackingEventKey.SKU, productId, SynergyTrackingEventKey.STORE_TAB, "StoreTabsPopup");
				SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_MTX_PURCHASE, SynergyTrackingEventKey.SKU, Injector.Instance.Get<Domain>().Store.GetDollarValueInCents(productId).ToString(), SynergyTrackingEventKey.STORE_TAB, Client.Instance.GetStorePlatform().ToString(), SynergyTrackingEventKey.SKU, productId);
				_nanigansTelemetry.PostPurchaseEvent(productId, _facebookPurchase.requestID);
			}
		}
		else
		{
			this.Log("Receipt submission failed. Error: " + _completedCreditTransactionError);
			// INVALIDRECEIPT finishes without setting a result, so DONE reports FAILURE_UNKNOWN to
			// a caller callback and nothing to the helper. PAYMENTPENDING reports a delayed
			// transaction and turns on the pending-payment icon.
			if (_completedCreditTransactionError != null && _completedCreditTransactionError.Contains("INVALIDRECEIPT"))
			{
				SetPurchaseState(PurchaseState.DONE);
				this.Log("Game server rejected receipt: \n\t" + receiptData);
			}
			else if (_completedCreditTransactionError.Contains("PAYMENTPENDING"))
			{
				SetPurchaseResult(PurchaseResult.DELAYED_TRANSACTION_PENDING);
				SetPurchaseState(PurchaseState.DONE);
				_domain.Player.ShowPendingPaymentIcon = true;
			}
			else if (_completedCreditTransactionError.Contains("SERVER_ERROR") || _completedCreditTransactionError.Contains("INVALID_DATA"))
			{
				SetPurchaseState(PurchaseState.DONE);
				SetPurchaseResult(PurchaseResult.FAILURE_UNKNOWN);
			}
		}
		Profile.EndProfile("PremiumPurchase-CreditPurchase");
	}

	public override bool ReceiptQueueIsEmpty()
	{
		// There is no receipt queue here, so it is always reported empty.
		return true;
	}

	public override bool IsOptionalTelemetryEnabled()
	{
		// The preference is read once, on first use, with the current field value as its default.
		// Later changes go through SetOptionalTelemetryEnabled.
		if (!_optionalTelemetryEnabledPrefRead)
		{
			_optionalTelemetryEnabled = Injector.Instance.Get<LocalPrefs>().GetSharedBool("TelemetryEnabled", _optionalTelemetryEnabled);
			_optionalTelemetryEnabledPrefRead = true;
		}
		return _optionalTelemetryEnabled;
	}

	public override void SetOptionalTelemetryEnabled(bool enabled)
	{
		// Stores the choice in shared prefs. Turning telemetry off sends one required event, so
		// that event still goes out after the opt-out.
		_optionalTelemetryEnabled = enabled;
		Injector.Instance.Get<LocalPrefs>().SetSharedBool("TelemetryEnabled", _optionalTelemetryEnabled, true);
		if (!enabled)
		{
			SendRequiredTelemetryEvent(30024);
		}
	}

	public override void SendGameTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "")
	{
		// The injected _nanigansTelemetry always gets the event; the telemetry manager gets it
		// only while optional telemetry is enabled.
		_nanigansTelemetry.TryToUseSynergyEvent(eventType, param1Type, param1Value, param2Type, param2Value, param3Type, param3Value);
		if (IsOptionalTelemetryEnabled())
		{
			_telemetryManager.SendLogEvent(eventType, param1Type, param1Value, param2Type, param2Value, param3Type, param3Value);
		}
	}

	public override void SendRequiredTelemetryEvent(int eventType, SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.INVALID, string param1Value = "", SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.INVALID, string param2Value = "", SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.INVALID, string param3Value = "")
	{
		// Required events go to both sinks whatever the optional telemetry setting is.
		_nanigansTelemetry.TryToUseSynergyEvent(eventType, param1Type, param1Value, param2Type, param2Value, param3Type, param3Value);
		_telemetryManager.SendLogEvent(eventType, param1Type, param1Value, param2Type, param2Value, param3Type, param3Value);
	}
}
