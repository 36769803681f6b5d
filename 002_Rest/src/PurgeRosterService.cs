/*
 * Sends a roster purge through UnitRpc.PurgeRoster and hands the returned roster and runes to two
 * injected helpers that update the domain. Start drops calls while a request task is held and
 * otherwise subscribes Succeeded, Failed and Completed to the new task. Succeeded runs the helpers
 * before notifying the caller. Failures go to a ServiceErrorHandler, which may resend the stored
 * request. Completed unsubscribes and clears the task.
 */
using System;
using Protos;

public class PurgeRosterService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.PurgeRosterRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.PurgeRosterRequest originalRequest;
    private UnitRpc.PurgeRosterResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.PurgeRosterRequest, Protos.PurgeRosterResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    /// <summary>
    /// Both helpers are dereferenced in UpdateDomain, so they must be injected before a successful
    /// reply arrives.
    /// </summary>
    [Inject]
    private GetRosterHelper _getRosterHelper;
    [Inject]
    private GetRunesHelper _getRunesHelper;
    
    public PurgeRosterService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.PurgeRosterRequest request, Protos.PurgeRosterResponse response, byte[] resultBytes)
    {
        var roster = response.Roster;
        
        // The roster helper runs before the rune helper; it gets the reply's units, squads,
        // gallery and available squad slots.
        _getRosterHelper.UpdateDomain(roster.Unit, roster.Squad, roster.Gallery, roster.SquadSlotsAvailable);
        _getRunesHelper.UpdateDomain(response.Rune);
    }

    ~PurgeRosterService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.PurgeRosterRequest request)
    {
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if(useServerHook())
        {
            originalRequest = request;
            // Subscribed right after creation so no event from this task is missed by these
            // handlers.
            requestTask = UnitRpc.PurgeRoster(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(UnitRpc.PurgeRosterResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        // Runs after both helpers, so callers see the purged roster.
        actions.Succeeded();
    }

    private void Failed(UnitRpc.PurgeRosterResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
        .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        // The failure message goes to the caller as is.
        actions.Failed(message);
    }

    private void Completed(UnitRpc.PurgeRosterResponseTask response)
    {
        // Captured before the task is cleared.
        var localCompleted = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        localCompleted();
    }

    private void ImmediatelySucceeded() 
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted() 
    {
        // Clears actions so this run's callbacks are no longer held after completion.
        var localCompleted = actions.Completed;
        requestTask = null;
        actions = null;

        localCompleted();
    }
}
