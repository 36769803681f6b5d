/*
 * Sends a claim request through one RPC and, on success, applies the returned inventory delta and
 * marks the matching interstitial message's item as claimed. Start, Succeeded, Failed and
 * Completed follow the same request-task flow with retry through ServiceErrorHandler, and
 * requestTask permits one request at a time. When the delta touches stamina or energy, the stamina
 * and energy updaters and the server timestamp are refreshed from the response first.
 */
using System;
using System.Linq;
using UnityEngine;
    using System.Collections.Generic;

public class ClaimService : Service
{
	[Inject]
	private TimeInfo _timeInfo;
	
	[Inject]
	private StaminaUpdater _staminaUpdater;
	
	[Inject]
	private EnergyUpdater _energyUpdater;

    private ServiceActions actions;
    private Protos.ClaimRequest originalRequest;
    private PlayerRpc.ClaimResponseTask requestTask;
    private int retryCount;

    private Action<Protos.ClaimRequest, Protos.ClaimResponse, byte[]> updateDomainHook = (a, b, c) => { };

    public delegate bool ReturnsBoolDelegate();

    private ReturnsBoolDelegate useServerHook = () => true;

    public ClaimService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.ClaimRequest request, Protos.ClaimResponse response, byte[] resultBytes)
    {
        // Find returns the first item whose Id is any of the four stamina or energy values, or
        // null if none is present.
        Protos.InventoryItem staminaOrEnergyItem = response.InventoryDelta.Item.Find(item => item.Id == (int)CurrencyEnum.Stamina || item.Id == (int)CurrencyEnum.Stamina_Max || item.Id == (int)CurrencyEnum.Energy || item.Id == (int)CurrencyEnum.Energy_Max);
        if (staminaOrEnergyItem != null)
        {
            // Both updaters and the timestamp are refreshed together even when the delta holds
            // only one of the two currencies.
            _staminaUpdater.ServerUpdatedValue(response.CurrentServerTime, response.StaminaFullTime);
            _energyUpdater.ServerUpdatedValue(response.CurrentServerTime, response.EnergyFullTime);
            _timeInfo.UpdateServerTimestamp(response.CurrentServerTime);
        }

        // The single delta is wrapped in a list because UpdateFromInventoryDelta takes a list of
        // deltas.
        _domain.Player.UpdateFromInventoryDelta(new List<Protos.InventoryDelta> { response.InventoryDelta });

        // FirstOrDefault yields null when no message has the response's Id, and then nothing is
        // marked as claimed.
        InterstitialMessageDO messageDO = _domain.InterstitialMessages.InterstitialMessages.FirstOrDefault(messageDO1 => messageDO1.Id == response.Id);

        if (messageDO != null)
        {
            messageDO.ClaimItem.Claimed = true;
        }
    }

    ~ClaimService()
    {
        updateDomainHook = (a, b, c) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ClaimRequest request)
    {
        retryCount = 0;

        // A call made while a request is pending returns here without storing its actions.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = PlayerRpc.Claim(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // No request is sent and UpdateDomain is skipped; Succeeded and Completed run at once.
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.ClaimResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(PlayerRpc.ClaimResponseTask response)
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

    private void Completed(PlayerRpc.ClaimResponseTask response)
    {
        // Handlers are detached and requestTask cleared before the callback runs, so Call can be
        // used again from within it.
        Action completed = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        completed();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    /// <summary>
    /// Also clears actions, capturing the callback first so that it still runs.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;

        completed();
    }
}
