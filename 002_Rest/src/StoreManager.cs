using UnityEngine;

public class StoreManager : ILoggable
{
	private static StoreManager _instance;

	[Inject]
	MockStorePurchaseHelper _mockStorePurchaseHelper;
	[Inject]
	StorePurchaseHelper _storePurchaseHelper;
	
	/// <summary>
	/// The currency of offers paid with real money.
	/// </summary>
	public const CurrencyEnum RealMoney = CurrencyEnum.Real_World_Currency;

	public bool UseMockStore { get; set; }
	public MockStorePurchaseHelper.MockStoreMode StoreMode { get; set; }

	/// <summary>
	/// Loot box types enumeration.
	/// </summary>
	public enum FtuePackType {
		Bronze = 0,
		Silver = 1,
		Gold = 2,
	}

	/// <summary>
	/// Gets the global StoreManager singleton.
	/// </summary>
	/// <value>The instance.</value>
	public static StoreManager Instance
	{
		get
		{
			// Created lazily through the injector on first access and cached for later calls.
			return _instance ?? (_instance = Injector.Instance.Get<StoreManager>());
		}
	}

	/// <summary>
	/// The mode is pushed onto the mock singleton on every call, so changing StoreMode takes effect
	/// on the next request.
	/// </summary>
	public static IStorePurchaseHelper GetStoreInstance()
	{
		if (Instance.UseMockStore)
		{
			MockStorePurchaseHelper mock = MockStorePurchaseHelper.Instance;
			mock.StoreMode = Instance.StoreMode;
			Instance.Log("Returning MockStorePurchaseHelper");
			return MockStorePurchaseHelper.Instance;
		} 
		else
		{
			Instance.Log("Returning StorePurchaseHelper");
			return StorePurchaseHelper.Instance;
		}
	}
}
