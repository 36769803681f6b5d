using System;

/// <summary>
/// A store that buys nothing, for the tutorial and for testing: each purchase succeeds or fails as
/// StoreMode says, without the server or the store service.
/// </summary>
public class MockStorePurchaseHelper : IStorePurchaseHelper, ILifecycleAware
{
	private const string PURCHASE_FAILED_TITLE_KEY = "ERROR_SERVICE_CALL_FAILED_TITLE";
	private const string PURCHASE_FAILED_MESSAGE_KEY = "ERROR_SERVICE_CALL_FAILED_MESSAGE";

	/// <summary>
	/// How the mock store answers a purchase.
	/// </summary>
	public enum MockStoreMode
	{
		SUCCEED = 0,
		FAIL = 1,
	}

	private static MockStorePurchaseHelper _instance;

	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LocalizationManager _localizationManager;

	private Action _helperCallback;

	public static MockStorePurchaseHelper Instance
	{
		get { return _instance ?? (_instance = Injector.Instance.Get<MockStorePurchaseHelper>()); }
	}

	public MockStoreMode StoreMode { get; set; }

	public void Reset()
	{
		_instance = null;
		_helperCallback = null;
	}

	public void SetHelperCallback(Action callback)
	{
		_helperCallback = callback;
	}

	public void ClearHelperCallback()
	{
		_helperCallback = null;
	}

	public void Purchase(string itemId, PurchaseLocationEnum purchaseLocation)
	{
		this.Log("Mock purchase of " + itemId + " from " + purchaseLocation + ": " + StoreMode);
		Complete();
	}

	public void Purchase(StoreManager.FtuePackType type)
	{
		this.Log("Mock purchase of the " + type + " tutorial pack: " + StoreMode);
		Complete();
	}

	private void Complete()
	{
		if (StoreMode == MockStoreMode.FAIL)
		{
			_messageManager.ShowMessage(_localizationManager.Localize(PURCHASE_FAILED_TITLE_KEY), _localizationManager.Localize(PURCHASE_FAILED_MESSAGE_KEY));
		}
		else if (_helperCallback != null)
		{
			_helperCallback();
		}
	}
}
