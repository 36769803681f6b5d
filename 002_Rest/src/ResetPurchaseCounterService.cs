/*
 * Asks the server through PlayerRpc.ResetPurchaseCounter to reset the player's purchase counter
 * and reports the outcome to the caller's ServiceActions. On success, UpdateDomain shows a message
 * asking for a restart; it does not change any domain data. Start keeps one request task at a time
 * and connects its Succeeded, Failed and Completed events to this instance. A failure is passed to
 * the shared error handler with the retry counter, and a retry restarts with the saved request.
 * Completed unsubscribes and clears the task.
 */
using UnityEngine;
using System;

public class ResetPurchaseCounterService : Service
{
	private ServiceActions actions;
    private Protos.ResetPurchaseCounterRequest originalRequest;
	private PlayerRpc.ResetPurchaseCounterResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    private Action<Protos.ResetPurchaseCounterRequest, Protos.ResetPurchaseCounterResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public ResetPurchaseCounterService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.ResetPurchaseCounterRequest request, Protos.ResetPurchaseCounterResponse response, byte[] resultBytes)
    {
		// _lifecycleController.Exit is passed as the message's action; the other arguments stay
		// string.Empty, false and false.
		_messageManager.ShowMessage("Bye Bye", "You may now purchase limited purchase packs again.\nPlease restart the game.", _lifecycleController.Exit, string.Empty, false, false);
    }

    ~ResetPurchaseCounterService()
    {
        updateDomainHook = delegate(Protos.ResetPurchaseCounterRequest a, Protos.ResetPurchaseCounterResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.ResetPurchaseCounterRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ResetPurchaseCounterRequest request)
    {
        retryCount = 0;
        // An open task makes Start return at once, so overlapping calls send only one request.
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            originalRequest = request;
			// The request is stored in originalRequest first, so the retry path can resend it.
			requestTask = PlayerRpc.ResetPurchaseCounter(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(PlayerRpc.ResetPurchaseCounterResponseTask response)
    {
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	/// <summary>
	/// The counter is passed by reference, so the handler's changes to it are kept in this field
	/// between failures.
	/// </summary>
	private void Failed(PlayerRpc.ResetPurchaseCounterResponseTask response)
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

    private void Completed(PlayerRpc.ResetPurchaseCounterResponseTask response)
    {
        // The callback is read before the handlers are detached and requestTask is nulled, and it
        // runs last so that it can start a new call.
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
        // Capturing the callback before nulling actions keeps it callable after the reset of
        // state.
        Action completedCallback = actions.Completed;
        requestTask = null;
        actions = null;
        completedCallback();
    }
}
