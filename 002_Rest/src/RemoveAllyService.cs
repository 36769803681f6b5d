/*
 * Removes an ally through AllyListRpc.RemoveAlly and, on success, drops that ally from the local
 * AllyList using the id from the request that was sent. Start rejects a call while a task is
 * pending, otherwise keeps the request and subscribes to the task's events. Failures go to the
 * service error handler, which may resend the stored request or report a message. Completion
 * detaches the handlers and clears the task before the caller's Completed runs.
 */
using System;
using Protos;
using UnityEngine;

public class RemoveAllyService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private ServiceActions actions;
    private Protos.AllyChangeRequest originalRequest;
    private AllyListRpc.AllyChangeResponseTask requestTask;
    private int retryCount;
    private Action<Protos.AllyChangeRequest, AllyChangeResponse, byte[]> updateDomainHook = delegate {  };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };

    public RemoveAllyService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.AllyChangeRequest request, AllyChangeResponse response, byte[] resultBytes)
    {
        // The ally id comes from the stored request, not the response, and the response contents
        // are not inspected.
        _domain.AllyList.removeAlly(request.AllyId);
    }
    
    ~RemoveAllyService()
    {
        updateDomainHook = delegate {  };
    }
    
	public void Call(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        Start(serviceActions, request);
    }
    
    private void Start(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        // retryCount is reset even when the pending check below then drops this call.
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;
        if ( useServerHook() )
        {
            originalRequest = request;
            requestTask = AllyListRpc.RemoveAlly(request, serviceActions);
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
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// retryCount is passed by reference so the handler can track attempts. It calls RetrySucceeded
    /// to resend originalRequest or RetryFailed with a message.
    /// </summary>
    private void Failed(AllyListRpc.AllyChangeResponseTask response)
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
    /// requestTask is cleared before the caller's Completed runs, so a Call made from that callback
    /// is not rejected as pending.
    /// </summary>
    private void Completed(AllyListRpc.AllyChangeResponseTask response)
    {
        Action action = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        action();
    }

    /// <summary>
    /// Used only when useServerHook returns false. The local AllyList is not changed, and Succeeded
    /// then Completed fire synchronously.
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
