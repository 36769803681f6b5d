/*
 * Buys an energy refresh through StoreRpc.RefreshEnergy and applies the server's reply to the
 * domain: stamina and energy full times, the server clock and wallet balances. Call always sends a
 * new RefreshTransactionRequest to Start, which ignores it while a task is pending and otherwise
 * subscribes to the task's events. On success the domain is updated before the caller's Succeeded
 * runs. Failures go to the service error handler, which may resend the stored request. Completion
 * detaches the handlers and clears the task before the caller's Completed runs.
 */
using System;
using Protos;
using UnityEngine;

public class RefreshEnergyService : Service
{
	public delegate bool ReturnsBoolDelegate();

    [Inject] private TimeInfo _timeInfo;
    [Inject] private StaminaUpdater _staminaUpdater;
    [Inject] private EnergyUpdater _energyUpdater;
    
    private ServiceActions actions;
    private RefreshTransactionRequest originalRequest;
    private StoreRpc.RefreshTransactionResponseTask requestTask;
    private int retryCount;
    private Action<Protos.RefreshTransactionRequest, RefreshTransactionResponse, byte[]> updateDomainHook = delegate {  };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };

    ///<remarks>
    ///Requires dependency <b>Player</b>
    ///</remarks>
    public RefreshEnergyService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.RefreshTransactionRequest request, 
                              RefreshTransactionResponse response, byte[] resultBytes)
    {
        PlayerDO player = _domain.Player;
        // Both updaters are paired with the same CurrentServerTime from the response, and TimeInfo
        // stores that same time afterwards.
        _staminaUpdater.ServerUpdatedValue(response.CurrentServerTime, response.StaminaFullTime);
        _energyUpdater.ServerUpdatedValue(response.CurrentServerTime, response.EnergyFullTime);
        _timeInfo.UpdateServerTimestamp(response.CurrentServerTime);
        
        // Each inventory item overwrites its wallet balance with the server quantity. For example,
        // wallet {5: 10} with item Id 5, Quantity 7 becomes {5: 7}. A new Id 9 with Quantity 3 is
        // first added as 0 and then set to 3. Ids absent from the response keep their old balance.
        foreach(InventoryItem item in response.Inventory.Item) 
        {
            if(!player.Wallet.ContainsKey(item.Id)) 
            {
                player.Wallet.Add(item.Id,0);
            }                
            player.Wallet[item.Id] = item.Quantity;
        }
        // WalletChanged is raised once, after all balances are written, not once per item.
        player.WalletChanged();
        // The reported amount is the EnergyRefreshCost held in the domain, not a value taken from
        // the response.
        _synergyProxy.SendRequiredTelemetryEvent(40018,
                                                   SynergyTrackingEventKey.AMOUNT,
                                       _domain.Player.EnergyRefreshCost.ToString(), 
                                                   SynergyTrackingEventKey.ITEM_GROUP, "energy",
                                                   SynergyTrackingEventKey.ITEM_GROUP, "EnergyRefresh");
    }
    
    ~RefreshEnergyService()
    {
        updateDomainHook = delegate {  };
    }
    
	/// <summary>
	/// No fields are set on this request here, and a retry resends this same instance.
	/// </summary>
	public void Call(ServiceActions serviceActions)
    {
        Start(serviceActions, new RefreshTransactionRequest());
    }
    
    private void Start(ServiceActions serviceActions, RefreshTransactionRequest request)
    {
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;
        if ( useServerHook() )
        {
            originalRequest = request;
            requestTask = StoreRpc.RefreshEnergy(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(StoreRpc.RefreshTransactionResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(StoreRpc.RefreshTransactionResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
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
    /// The callback is captured before clearing state, and requestTask is nulled first, so a new
    /// Call from inside Completed is accepted by Start.
    /// </summary>
    private void Completed(StoreRpc.RefreshTransactionResponseTask response)
    {
        Action action = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        action();
    }

    /// <summary>
    /// Only reached when useServerHook returns false. No RPC is sent and the domain is not updated.
    /// Succeeded and then Completed run synchronously, and actions is cleared.
    /// </summary>
    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }
    
    private void ImmediatelyCompleted()
    {
        Action action = actions.Completed;
        requestTask = null;
        actions = null;
        action();
    }
}
