/*
 * Sends an ally request via AllyListRpc.RequestAlly and, on success, rebuilds the returned ally as
 * a domain object and updates the shared ally list. Start allows one request task at a time and
 * subscribes this instance to its three events. The domain update always runs before the caller's
 * Succeeded callback. Failures go to the shared error handler with a retry counter, and a retry
 * resends the stored request with the stored actions. Completed unsubscribes and clears the task.
 */
using UnityEngine;
using System;

public class RequestAllyService : Service
{
	private ServiceActions actions;
    private Protos.AllyChangeRequest originalRequest;
	private AllyListRpc.AllyChangeResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    private Action<Protos.AllyChangeRequest, Protos.AllyChangeResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public RequestAllyService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.AllyChangeRequest request, Protos.AllyChangeResponse response, byte[] resultBytes)
    {
        // Only the ally in the response is applied here; other response fields are not read.
        _domain.AllyList.updateAlly(AllyUtil.CreateAllyDO(response.Ally));
    }

    ~RequestAllyService()
    {
        updateDomainHook = delegate(Protos.AllyChangeRequest a, Protos.AllyChangeResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        retryCount = 0;
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            originalRequest = request;
			requestTask = AllyListRpc.RequestAlly(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(AllyListRpc.AllyChangeResponseTask response)
    {
		// Updating the domain first means code reacting to success already sees the changed ally.
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	private void Failed(AllyListRpc.AllyChangeResponseTask response)
    {
        _serviceErrorHandler.HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Start sends a new task only if requestTask has been cleared by then; otherwise its guard
        // returns without resending.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(AllyListRpc.AllyChangeResponseTask response)
    {
        // Reading the callback before clearing state keeps it available; clearing requestTask
        // first lets the callback start another request.
        Action completedCallback = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
        requestTask = null;
        completedCallback();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        // The callback must be captured before actions is set to null, or it would be lost.
        Action completedCallback = actions.Completed;
        requestTask = null;
        actions = null;
        completedCallback();
    }
}
