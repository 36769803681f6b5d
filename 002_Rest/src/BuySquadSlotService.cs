/*
 * Buys one extra squad slot. Call sends a BuySquadSlotRequest through StoreRpc.BuySquadSlot. On
 * success, UpdateDomain writes the server wallet, raises the unlocked squad count by one and sends
 * purchase telemetry, and only then is the caller's ServiceActions told. Request state, retries
 * and completion share the actions, originalRequest, requestTask and retryCount fields. Completed
 * clears requestTask before the caller's completion callback.
 */
using System;
using Protos;

public class BuySquadSlotService : Service
{
	public delegate bool ReturnsBoolDelegate();
	
	private ServiceActions actions;
	
	private BuySquadSlotRequest originalRequest;
	private StoreRpc.BuySquadSlotResponseTask requestTask;

	private Action<BuySquadSlotRequest, BuySquadSlotResponse, byte[]> updateDomainHook = delegate(BuySquadSlotRequest a, BuySquadSlotResponse b, byte[] e){};
	private ReturnsBoolDelegate useServerHook = delegate() { return true; };
	
	private int retryCount;
	
	public BuySquadSlotService() : base()
	{
		updateDomainHook = UpdateDomain;
	}
	
	private void UpdateDomain(BuySquadSlotRequest request, BuySquadSlotResponse response, byte[] resultBytes)
	{
		// Read before the unlocked count changes, so telemetry reports the cost as it stood for
		// this purchase.
		int normalCost = _domain.Squads.CostOfNextSquadSlot;
		
		foreach (Protos.InventoryItem item in response.Inventory.Item)
		{
			// The indexer adds missing currencies and overwrites existing ones with the server
			// quantities.
			_domain.Player.Wallet[item.Id] = item.Quantity;
		}
		
		_domain.Player.WalletChanged();
		
		// The count is raised locally by one rather than taken from the response; the telemetry
		// then reports the count minus one, so 3 unlocked becomes 4 and 3 is sent.
		_domain.Squads.SetNumberOfUnlockedSquads(_domain.Squads.NumberOfUnlockedSquads+1, SquadCollectionDO.SlotUnlockMethodType.Purchase);
		_synergyProxy.SendRequiredTelemetryEvent(40018, SynergyTrackingEventKey.TrackingEventKeyOne, normalCost.ToString(), 
				                                 SynergyTrackingEventKey.TrackingEventKeyThree, (_domain.Squads.NumberOfUnlockedSquads-1).ToString(), 
				                                 SynergyTrackingEventKey.TrackingEventKeyThree, "SquadSlot");
	}

	~BuySquadSlotService()
	{
		updateDomainHook = delegate(BuySquadSlotRequest a, BuySquadSlotResponse b, byte[] e){};
	}
	
	public void Call(ServiceActions serviceActions, BuySquadSlotRequest request) 
	{
		Start(serviceActions, request);
	}

	/// <summary>
	/// Only one request can be in flight; a second call while requestTask is set is ignored.
	/// </summary>
	private void Start(ServiceActions serviceActions, BuySquadSlotRequest request) 
	{
        retryCount = 0;

		if (requestTask != null)
			return;
		
		actions = serviceActions;
		
		if (useServerHook())
		{
			originalRequest = request;	
			requestTask = StoreRpc.BuySquadSlot(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else 
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(StoreRpc.BuySquadSlotResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);

		actions.Succeeded();
	}

	/// <summary>
	/// retryCount is passed by reference to the error handler, which calls RetrySucceeded to resend
	/// originalRequest or RetryFailed to pass its message to the caller.
	/// </summary>
	private void Failed(StoreRpc.BuySquadSlotResponseTask response)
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
	/// requestTask is cleared before the completion callback so that the callback may issue a new
	/// purchase.
	/// </summary>
	private void Completed(StoreRpc.BuySquadSlotResponseTask response)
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
	
	private void ImmediatelyCompleted()
	{
		Action completedSave = actions.Completed;
		requestTask = null;
		actions = null;
		completedSave();
	}
}
