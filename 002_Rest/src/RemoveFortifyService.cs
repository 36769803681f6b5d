/*
 * Removes fortification from a unit through UnitRpc.RemoveFortify, then refreshes the roster and
 * deducts the gem cost from the wallet. The requested unit id is kept for callers as LastUnitId.
 * Start ignores a call while a task is pending and otherwise subscribes to the task's events.
 * Success updates the domain before the caller's Succeeded. Failures go to the service error
 * handler, and completion detaches the handlers before the caller's Completed runs.
 */
using System;
using Protos;
using UnityEngine;

public class RemoveFortifyService : Service
{
	public delegate bool ReturnsBoolDelegate();

    [Inject] private GetRosterHelper m_getRosterHelper;
    /// <summary>
    /// Holds the unit id of the last request that succeeded; it stays null until the first success.
    /// </summary>
    public String LastUnitId { get { return m_lastUnitId; } }

    private String m_lastUnitId;
    
    private ServiceActions actions;
    private RemoveFortifyRequest originalRequest;
    private UnitRpc.RemoveFortifyResponseTask requestTask;
    private int retryCount;
    private Action<Protos.RemoveFortifyRequest, RemoveFortifyResponse, byte[]> updateDomainHook = delegate {  };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };

    ///<remarks>
    ///Requires dependency <b>Player</b>
    ///</remarks>
    public RemoveFortifyService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.RemoveFortifyRequest request, RemoveFortifyResponse response, byte[] resultBytes)
    {
        // Set from the request only on success, so a failed call leaves the previous id in place.
        m_lastUnitId = request.UnitId;

        // The roster helper receives the unit, squad, gallery and free squad slots from the nested
        // Response message.
        m_getRosterHelper.UpdateDomain(response.Response.Unit, response.Response.Squad, response.Response.Gallery, response.Response.SquadSlotsAvailable);

        // GemsChange is subtracted from the gems balance. For example, a balance of 100 with
        // GemsChange 20 becomes 80, and a negative GemsChange would raise the balance.
        _domain.Player.Wallet[(int)CurrencyEnum.Gems] -= response.GemsChange;

        _domain.Player.WalletChanged();
    }
    
    ~RemoveFortifyService()
    {
        updateDomainHook = delegate {  };
    }
    
	public void Call(ServiceActions serviceActions, Protos.RemoveFortifyRequest request)
    {
        Start(serviceActions, request);
    }
    
    private void Start(ServiceActions serviceActions, Protos.RemoveFortifyRequest request)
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
            requestTask = UnitRpc.RemoveFortify(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(UnitRpc.RemoveFortifyResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(UnitRpc.RemoveFortifyResponseTask response)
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
    /// requestTask is nulled before invoking the captured callback, so a Call made from inside
    /// Completed can start a new request.
    /// </summary>
    private void Completed(UnitRpc.RemoveFortifyResponseTask response)
    {
        Action action = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        action();
    }

    /// <summary>
    /// Only reached when useServerHook returns false. No RPC is sent and LastUnitId, roster and
    /// wallet stay unchanged.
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
