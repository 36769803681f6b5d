/*
 * Applies a completed store purchase to the local domain. Call sends a StoreTransactionRequest
 * through StoreRpc.BuyItem. On success, UpdateDomain copies wallet, purchased units, runes, gear,
 * gallery, VIP and timer data from the response, and only then is the caller's ServiceActions
 * told. Start, the three task callbacks and the retry callbacks share the actions,
 * originalRequest, requestTask and retryCount fields, so one instance handles one purchase at a
 * time. Completed detaches the handlers and clears requestTask before the caller's completion
 * callback runs.
 */
using System;
using System.Collections.Generic;

public class BuyItemService : Service
{
	public delegate bool ReturnsBoolDelegate();
	
	[Inject]
	private MissionsHelper _missionsHelper;
	
	[Inject]
	private GetStoreHelper _getStoreHelper;
	[Inject]
	private TimeInfo _timeInfo;
	[Inject]
	private StaminaUpdater _staminaUpdater;
	[Inject]
	private EnergyUpdater _energyUpdater;

	private ServiceActions actions;
	private Protos.StoreTransactionRequest originalRequest;
	private StoreRpc.StoreTransactionResponseTask requestTask;

	/// <summary>
	/// Starts as a no-op; the constructor points it at UpdateDomain and the finalizer swaps it back
	/// to a no-op.
	/// </summary>
	private Action<Protos.StoreTransactionRequest, Protos.StoreTransactionResponse, byte[]> updateDomainHook = delegate(Protos.StoreTransactionRequest a, Protos.StoreTransactionResponse b, byte[] e){};
	/// <summary>
	/// The default returns true, so Start takes the RPC path; when it returns false, Start reports
	/// success and completion without contacting the server.
	/// </summary>
	private ReturnsBoolDelegate useServerHook = delegate() { return true; };

	private int retryCount;

	public BuyItemService() : base()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(Protos.StoreTransactionRequest request, Protos.StoreTransactionResponse response, byte[] resultBytes)
	{
		Dictionary<int, int> dict = _domain.Player.Wallet;
		foreach (Protos.InventoryItem item in response.Inventory.Item) 
		{
			int itemQty;
			// Server quantities overwrite existing entries and create missing ones; wallet entries
			// absent from the response keep their previous value.
			if (dict.TryGetValue(item.Id, out itemQty))
			{
				dict[item.Id] = item.Quantity;
			}
			else 
			{
				dict.Add(item.Id, item.Quantity);
			}
			
		}
		// TomeCount is rebuilt from scratch: reset to zero, then summed over purchased Tome
		// entries, so two entries of 3 and 2 give 5.
		_domain.PackContents.TomeCount = 0;
		foreach (Protos.InventoryItem item in response.PurchasedResult.Item) 
		{
			if(item.Id == 1)
			{
				// Purchased items with id 1 emit a required telemetry event carrying the purchased
				// quantity.
				_synergyProxy.SendRequiredTelemetryEvent(40012, SynergyTrackingEventKey.TrackingEventKeyOne, item.Quantity.ToString(), SynergyTrackingEventKey.TrackingEventKeyThree, "MTX", SynergyTrackingEventKey.TrackingEventKeyUnknown, string.Empty);
			}
			
			if(item.Id == (int)CurrencyEnum.Tome)
			{
				_domain.PackContents.TomeCount += item.Quantity;
			}
		}
		// The change notification fires once, after all wallet entries are written, rather than
		// once per item.
		_domain.Player.WalletChanged();
		_domain.Player.AmountSpent = response.AmountSpent;
		_missionsHelper.UpdateMissionsFromProto(response.Achievement);

		string itemId = _domain.PurchasingItem.ItemId;

		// Without store data the pack is marked as not purchasable again. For an item with a
		// positive PurchaseLimit, the purchase count is incremented first and then compared: with
		// a limit of 3, a count of 2 leaves it purchasable and a count of 3 does not. Unknown
		// items, a null itemId, or a limit of 0 or less leave it purchasable.
		if (_domain.Store.StoreItems == null)
		{
			_domain.PackContents.CanPurchaseAgain = false;
		}
		else if (itemId != null && _domain.Store.StoreItems.ContainsKey(itemId) && _domain.Store.StoreItems[itemId].PurchaseLimit > 0)
		{
			_domain.Player.IncrementPurchases(itemId);
			_domain.PackContents.CanPurchaseAgain = _domain.Store.StoreItems[itemId].PurchaseLimit > _domain.Player.GetPurchaseCount(itemId);
		}
		else
		{
			_domain.PackContents.CanPurchaseAgain = true;
		}

		// Interstitial messages for this pack are dropped only once it can no longer be bought;
		// matches are collected first so the collection is not changed while it is being
		// enumerated.
		List<InterstitialMessageDO> itemsToRemove = new List<InterstitialMessageDO>();
		foreach (InterstitialMessageDO item in _domain.InterstitialMessages.InterstitialMessages)
		{
			if (item.PackID == itemId && !_domain.PackContents.CanPurchaseAgain)
			{
				itemsToRemove.Add(item);
			}
		}
		foreach (InterstitialMessageDO item in itemsToRemove)
		{
			_domain.InterstitialMessages.InterstitialMessages.Remove(item);
		}

		List<UnitDO> _unlockedUnits = new List<UnitDO>();
		foreach (Protos.Unit item in response.PurchasedResult.Unit) 
		{
			UnitDO _unit = UnitUtil.CreateUnitDO(item);
			_unlockedUnits.Add(_unit);
			//SynergyTracking events
			_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN, SynergyTrackingEventKey.TrackingEventKeyThree, item.DefinitionId.ToString(),
				                                 SynergyTrackingEventKey.TrackingEventKeyThree, request.ItemId,
				                                 SynergyTrackingEventKey.TrackingEventKeyOne, request.PaymentCurrency.ToString());
		}
		
		// Units are grouped and sorted, then reversed; this final order is what PackContents.Units
		// shows and the order in which they join the roster.
		_unlockedUnits = UnitUtil.GroupSortHelper(_unlockedUnits);
		_unlockedUnits.Reverse();
		
		_domain.PackContents.Units = _unlockedUnits;
		
		List<RuneDO> _unlockedRunes = new List<RuneDO>();
		foreach (Protos.Rune item in response.PurchasedResult.Rune) 
		{
			RuneDO _rune = RuneUtil.CreateRuneDO(item);
			_unlockedRunes.Add(_rune);
			//SynergyTracking events
			_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN, SynergyTrackingEventKey.TrackingEventKeyThree, item.RuneDefId,
				                                 SynergyTrackingEventKey.TrackingEventKeyThree, request.ItemId,
				                                 SynergyTrackingEventKey.TrackingEventKeyOne, request.PaymentCurrency.ToString());
		}
		_domain.PackContents.Runes = _unlockedRunes;
		
		List<GearDO> _unlockedGear = new List<GearDO>();
		foreach (Protos.Gear item in response.PurchasedResult.Gear) 
		{
			GearDO _gear = GearUtil.CreateGearDO(item);
			_unlockedGear.Add(_gear);
			//SynergyTracking events
			_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN, SynergyTrackingEventKey.TrackingEventKeyThree, item.GearDefId,
			                                     SynergyTrackingEventKey.TrackingEventKeyThree, request.ItemId,
			                                     SynergyTrackingEventKey.TrackingEventKeyOne, request.PaymentCurrency.ToString());
		}
		_domain.PackContents.Gear = _unlockedGear;
			
		foreach (UnitDO unit in _unlockedUnits) 
		{
			_domain.Roster.AddUnit(unit, true);
		}
		
		// Change events are suspended while the batch of runes is added and re-enabled afterwards;
		// the gear list below follows the same pattern.
		_domain.Runes.SuspendChangeEvents = true;
		foreach(RuneDO rune in _unlockedRunes) 
		{
			_domain.Runes.AddRune(rune);
		}
		_domain.Runes.SuspendChangeEvents = false;
		
		_domain.GearList.SuspendChangeEvents = true;
		foreach(GearDO gear in _unlockedGear) 
		{
			_domain.GearList.AddGear(gear);
		}
		_domain.GearList.SuspendChangeEvents = false;
		
		foreach (Protos.GalleryEntry item in response.GalleryEntry) 
		{
			// Gallery ids arrive as strings; Int32.Parse throws FormatException on a non-numeric
			// id, and the parsed value indexes the unit definitions.
			UnitDefinitionDO upgradedDef = _domain.UnitDefinitions.UnitDefinitions[Int32.Parse(item.Id)];
			upgradedDef.ProcessGalleryEntry(item, false);
		}

		_domain.Player.VIPBronzeEndTime = response.Inventory.VipBronzeEnd;
		_domain.Player.VIPSilverEndTime = response.Inventory.VipSilverEnd;
		_domain.Player.VIPGoldEndTime = response.Inventory.VipGoldEnd;

		// Server timers are applied only when at least one of the three values is non-zero; all
		// zero is treated as no timer data.
		if (response.StaminaFullTime != 0 || response.EnergyFullTime != 0 || response.CurrentServerTime != 0)
		{
			_staminaUpdater.ServerUpdatedValue(response.CurrentServerTime, response.StaminaFullTime);
			_energyUpdater.ServerUpdatedValue(response.CurrentServerTime, response.EnergyFullTime);
			_timeInfo.UpdateServerTimestamp(response.CurrentServerTime);
		}

		// The main screen view may not exist, in which case the badge refresh is skipped.
		MainScreenView mainScreenView = UIC.GetView<MainScreenView>(true, false);
		if (mainScreenView != null)
		{
			mainScreenView.UpdateBadges();
		}

		// A store snapshot in the response replaces the cached store through GetStoreHelper.
		if(response.Store!= null) 
		{
			_getStoreHelper.UpdateDomain(response.Store.StoreItem, response.Store.StoreVersion);
		}

		_domain.InterstitialMessages.ForceRefreshFromServerOnNextAttempt();
		
	}

	~BuyItemService()
	{
		updateDomainHook = delegate(Protos.StoreTransactionRequest a, Protos.StoreTransactionResponse b, byte[] e){};
	}
	
	public void Call(ServiceActions serviceActions, Protos.StoreTransactionRequest request) 
	{
		Start(serviceActions, request);
	}

	/// <summary>
	/// Resets retryCount, then ignores the call if a request is already in flight. Otherwise it
	/// stores the caller's actions and either sends the RPC and subscribes to its Succeeded, Failed
	/// and Completed events, or reports success and completion at once.
	/// </summary>
	private void Start(ServiceActions serviceActions, Protos.StoreTransactionRequest request) 
	{
        retryCount = 0;

		if (requestTask != null)
			return;
		
		actions = serviceActions;
		
		if (useServerHook())
		{
			originalRequest = request;	
			requestTask = StoreRpc.BuyItem(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else 
		{
			ImmediatelySucceeded();
		}
	}
	
	/// <summary>
	/// The domain is updated before the caller hears of success, so its Succeeded callback sees the
	/// new state.
	/// </summary>
	private void Succeeded(StoreRpc.StoreTransactionResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);

		actions.Succeeded();
	}

	/// <summary>
	/// Uses the injected error handler when present, otherwise resolves one from the injector.
	/// retryCount is passed by reference so the handler can update it, and the handler calls back
	/// RetrySucceeded to resend originalRequest or RetryFailed to report the message.
	/// </summary>
	private void Failed(StoreRpc.StoreTransactionResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}

	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}
	
	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}

	/// <summary>
	/// The completion callback is captured first, and requestTask is cleared before it runs, so the
	/// callback can start a new purchase without hitting the in-flight guard in Start.
	/// </summary>
	private void Completed(StoreRpc.StoreTransactionResponseTask response)
	{
		Action completedSave = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completedSave();
	}
	
	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		
		ImmediatelyCompleted();
	}
	
	/// <summary>
	/// Captures the completion callback before actions is cleared, since it is invoked afterwards.
	/// </summary>
	private void ImmediatelyCompleted()
	{
		Action completedSave = actions.Completed;
		requestTask = null;
		actions = null;
		completedSave();
	}
}
