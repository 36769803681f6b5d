/*
 * Calls PlayerRpc.Reset to reset the player's state and reports the outcome to the caller's
 * ServiceActions. On success, UpdateDomain shows a message telling the player to restart, then the
 * caller's Succeeded runs. Start allows one request task at a time and routes its events back
 * here. A failure goes to the shared error handler with the retry counter, and a retry resends the
 * stored request. Completed detaches the handlers and clears the task.
 */
using UnityEngine;
using System;

public class ResetPlayerService : Service
{
	private ServiceActions actions;
    private Protos.PlayerRequest originalRequest;
	private PlayerRpc.PlayerResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    private Action<Protos.PlayerRequest, Protos.PlayerResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public ResetPlayerService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.PlayerRequest request, Protos.PlayerResponse response, byte[] resultBytes)
    {
		// The message gets _lifecycleController.Exit as its action; the remaining arguments are
		// passed unchanged as string.Empty, false and false.
		_messageManager.ShowMessage("Bye Bye", "Your player state has been reset.\nPlease restart your client.", _lifecycleController.Exit, string.Empty, false, false);
    }

    ~ResetPlayerService()
    {
        updateDomainHook = delegate(Protos.PlayerRequest a, Protos.PlayerResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.PlayerRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.PlayerRequest request)
    {
        retryCount = 0;
        // The guard returns early while a reset is in flight, so a second Call sends nothing.
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            originalRequest = request;
			// The task is created first and then subscribed to; Completed removes all three
			// handlers.
			requestTask = PlayerRpc.Reset(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(PlayerRpc.PlayerResponseTask response)
    {
		// The message is shown before the caller's Succeeded callback runs.
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	private void Failed(PlayerRpc.PlayerResponseTask response)
    {
        _serviceErrorHandler.HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        // The counter is zeroed here, and Start zeroes it again on entry.
        retryCount = 0;
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.PlayerResponseTask response)
    {
        // The callback is captured, then handlers are detached and requestTask is cleared before
        // it is invoked.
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
        Action completedCallback = actions.Completed;
        requestTask = null;
        actions = null;
        completedCallback();
    }
}
