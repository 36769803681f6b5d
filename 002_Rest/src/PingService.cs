/*
 * Sends a ping through PlayerRpc.Ping and reports the outcome to the caller's ServiceActions.
 * UpdateDomain is empty, so a successful ping changes no domain state. Start drops calls while a
 * request task is held and otherwise subscribes to the new task's Succeeded, Failed and Completed
 * events. Failures go to a ServiceErrorHandler that either resends or reports a message.
 */
using System;
using Protos;

public class PingService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.PingRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.PingRequest originalRequest;
    private PlayerRpc.PingResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.PingRequest, Protos.PingResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public PingService()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Empty: a ping reply updates nothing.
    /// </summary>
    private void UpdateDomain(Protos.PingRequest request, Protos.PingResponse response, byte[] resultBytes)
    {
    }

    ~PingService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.PingRequest request)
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
            // The RPC call receives serviceActions as well as the request.
            requestTask = PlayerRpc.Ping(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.PingResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        // With the empty hook, this is the only effect of success.
        actions.Succeeded();
    }

    private void Failed(PlayerRpc.PingResponseTask response)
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
        // Reports failure once the handler stops retrying.
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.PingResponseTask response)
    {
        var localCompleted = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        localCompleted();
    }

    private void ImmediatelySucceeded() 
    {
        // Used when useServerHook returns false: success and completion fire at once, and no
        // request is sent.
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted() 
    {
        // actions is nulled before the callback runs, so the callback must be read first.
        var localCompleted = actions.Completed;
        requestTask = null;
        actions = null;

        localCompleted();
    }
}
