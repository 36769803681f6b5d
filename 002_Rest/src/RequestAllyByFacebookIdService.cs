/*
 * Sends a Facebook-id ally request through AllyListRpc and reports the outcome to the caller's
 * ServiceActions. UpdateDomain has an empty body, so a successful response changes no local state
 * and only triggers the caller's callbacks. Start keeps one request task at a time. Failed hands
 * the retry counter to the shared error handler, which leads either to RetrySucceeded, resending
 * the saved request, or to RetryFailed, passing a message to the caller.
 */
using UnityEngine;
using System;

public class RequestAllyByFacebookIdService : Service
{
	private ServiceActions actions;
    private Protos.FacebookAllyRequest originalRequest;
	private AllyListRpc.FacebookAllyResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    private Action<Protos.FacebookAllyRequest, Protos.FacebookAllyResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public RequestAllyByFacebookIdService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.FacebookAllyRequest request, Protos.FacebookAllyResponse response, byte[] resultBytes)
    {
    }

    ~RequestAllyByFacebookIdService()
    {
        updateDomainHook = delegate(Protos.FacebookAllyRequest a, Protos.FacebookAllyResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.FacebookAllyRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.FacebookAllyRequest request)
    {
        retryCount = 0;
        // A second Call made while a task is open is ignored, because this guard returns early.
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            // The request is kept so that a retry can send the same message again.
            originalRequest = request;
			requestTask = AllyListRpc.RequestAllyByFacebookId(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            // If the server hook returns false, no RPC is sent: the caller gets Succeeded and then
            // Completed right away, and the domain hook is skipped.
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(AllyListRpc.FacebookAllyResponseTask response)
    {
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	private void Failed(AllyListRpc.FacebookAllyResponseTask response)
    {
        // retryCount is passed by reference, so the handler can change the count held in this
        // field.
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

    private void Completed(AllyListRpc.FacebookAllyResponseTask response)
    {
        // The caller's Completed is read before the handlers are detached, and it is invoked last,
        // after requestTask is null.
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
