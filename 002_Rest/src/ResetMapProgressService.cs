/*
 * Asks the server through BattleRpc to reset map progress and reports success, failure and
 * completion to the caller's ServiceActions. UpdateDomain is empty, so nothing local changes when
 * the reset succeeds. Start runs one request task at a time and subscribes to its Succeeded,
 * Failed and Completed events. A failure is handed to the shared error handler with the retry
 * counter, and a retry restarts with the saved request. Completed unsubscribes and clears the task
 * so that further calls work.
 */
using UnityEngine;
using System;

public class ResetMapProgressService : Service
{
	private ServiceActions actions;
    private Protos.ResetMapProgressRequest originalRequest;
	private BattleRpc.ResetMapProgressResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// This no-op default keeps the hook callable; the constructor replaces it with UpdateDomain.
    /// </summary>
    private Action<Protos.ResetMapProgressRequest, Protos.ResetMapProgressResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public ResetMapProgressService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.ResetMapProgressRequest request, Protos.ResetMapProgressResponse response, byte[] resultBytes)
    {
    }

    ~ResetMapProgressService()
    {
        updateDomainHook = delegate(Protos.ResetMapProgressRequest a, Protos.ResetMapProgressResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.ResetMapProgressRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ResetMapProgressRequest request)
    {
        retryCount = 0;
        // With a task still open, the new request is dropped and the earlier actions stay in
        // place.
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            originalRequest = request;
			// The handlers are attached right after the task is created, and Completed removes
			// them again later.
			requestTask = BattleRpc.ResetMapProgress(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(BattleRpc.ResetMapProgressResponseTask response)
    {
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	private void Failed(BattleRpc.ResetMapProgressResponseTask response)
    {
        _serviceErrorHandler.HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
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

    private void Completed(BattleRpc.ResetMapProgressResponseTask response)
    {
        // The handlers are removed and requestTask is cleared before the caller's callback runs,
        // so that callback may start another request.
        Action completedCallback = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
        requestTask = null;
        completedCallback();
    }

    private void ImmediatelySucceeded()
    {
        // Used only when the server hook returns false; the caller sees Succeeded and then
        // Completed at once, with no RPC sent.
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completedCallback = actions.Completed;
        requestTask = null;
        actions = null;
        completedCallback();
    }
}
