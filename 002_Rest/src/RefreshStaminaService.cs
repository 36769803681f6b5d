/*
 * Buys a stamina refresh through StoreRpc.RefreshStamina and writes the reply into the domain:
 * stamina and energy full times, the server clock and wallet balances. Call passes a new
 * RefreshTransactionRequest to Start, which returns early while a task is pending. Otherwise Start
 * records the caller's actions and subscribes to the task's events. UpdateDomain runs before the
 * caller's Succeeded, and failures are routed to the service error handler for a possible resend.
 * Completion unsubscribes and clears the task before the caller's Completed is invoked.
 */
using System;
using Protos;
using UnityEngine;

public class RefreshStaminaService : Service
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
    public RefreshStaminaService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.RefreshTransactionRequest request, 
                              RefreshTransactionResponse response, byte[] resultBytes)
    {
        PlayerDO player = _domain.Player;
        // Stamina and energy full times are each taken together with the response's
        // CurrentServerTime, which is then also stored in TimeInfo.
        _staminaUpdater.ServerUpdatedValue(response.CurrentServerTime, response.StaminaFullTime);
        _energyUpdater.ServerUpdatedValue(response.CurrentServerTime, response.EnergyFullTime);
        _timeInfo.UpdateServerTimestamp(response.CurrentServerTime);
        
        // Balances are set to the server quantity rather than adjusted. For example, an existing
        // {2: 40} with item Id 2, Quantity 15 ends as {2: 15}. An unseen Id gets a 0 entry that is
        // immediately replaced by its quantity. Wallet entries not listed in the response are left
        // untouched.
        foreach(InventoryItem item in response.Inventory.Item) 
        {
            if(!player.Wallet.ContainsKey(item.Id)) 
            {
                player.Wallet.Add(item.Id,0);
            }                
            player.Wallet[item.Id] = item.Quantity;
        }
        // A single WalletChanged notification follows the whole loop.
        player.WalletChanged();
        // The amount sent is the StaminaRefreshCost currently in the domain, not anything read
        // from the response.
        _synergyProxy.SendRequiredTelemetryEvent(40018,
                                                   SynergyTrackingEventKey.AMOUNT,
                                       _domain.Player.StaminaRefreshCost.ToString(), 
                                                   SynergyTrackingEventKey.ITEM_GROUP, "stamina",
                                                   SynergyTrackingEventKey.ITEM_GROUP, "StaminaRefresh");
    }
    
    ~RefreshStaminaService()
    {
        updateDomainHook = delegate {  };
    }
    
	/// <summary>
	/// The request is created empty here, and any retry resends this same object.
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
            requestTask = StoreRpc.RefreshStamina(request, serviceActions);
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
    /// Reading actions.Completed first and nulling requestTask before invoking it lets a Call
    /// issued from that callback start a fresh request.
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
    /// Taken only when useServerHook returns false. The server is not contacted and UpdateDomain
    /// does not run; both caller callbacks fire synchronously and actions is then cleared.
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
