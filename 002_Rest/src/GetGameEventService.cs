/*
 * Fetches game events with an empty GameEventRequest and passes the result to GetGameEventHelper
 * to update the domain. One request runs at a time. Start attaches handlers to the task, Succeeded
 * updates the domain and then the caller, Failed lets the error handler retry or fail, and
 * Completed detaches the handlers and clears requestTask.
 */
using System;
using Protos;
using UnityEngine;

public class GetGameEventService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private System.Action<Protos.GameEventRequest, Protos.GameEventResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.GameEventRequest originalRequest;

    private PlayerRpc.GameEventResponseTask requestTask;
    
    private int retryCount;

    /// <summary>
    /// Unlike the error handler, this field has no Injector fallback, so it must be injected before
    /// a response arrives.
    /// </summary>
    [Inject]
    private GetGameEventHelper _getGameEventHelper;

    public GetGameEventService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.GameEventRequest request, Protos.GameEventResponse response,
        byte[] resultBytes)
    {
        // resultBytes is not passed on; only the request and the decoded response are.
        _getGameEventHelper.UpdateDomain(request, response);
    }

    ~GetGameEventService()
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions)
    {
        // A new, empty request is built on every call, and retries reuse that same object.
        Start(serviceActions, new Protos.GameEventRequest());
    }

    private void Start(ServiceActions serviceActions, Protos.GameEventRequest request)
    {
        retryCount = 0;

        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = PlayerRpc.GetGameEvent(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.GameEventResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(PlayerRpc.GameEventResponseTask response)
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
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.GameEventResponseTask response)
    {
        var completedAction = actions.Completed;

        // Detaching before nulling keeps the finished task from calling back into this service
        // later.
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        completedAction();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        var completedAction = actions.Completed;

        // Only this path clears actions; the server path leaves them set until the next Start.
        requestTask = null;
        actions = null;
        completedAction();
    }
}
