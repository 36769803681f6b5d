/*
 * Sends a client log message through GameRpc.LogClientMessage and reports the outcome to the
 * caller's ServiceActions. UpdateDomain has an empty body, so a successful reply changes no domain
 * state. Start drops calls while a request task is held, and otherwise subscribes Succeeded,
 * Failed and Completed to the new task. Failed hands the task to a ServiceErrorHandler, which
 * either resends the stored request or reports a message. Completed unsubscribes and clears the
 * task.
 */
using System;
using Protos;

public class LogClientMessageService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.ClientLogRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.ClientLogRequest originalRequest;
    private GameRpc.ClientLogResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.ClientLogRequest, Protos.ClientLogResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public LogClientMessageService()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Empty, so Succeeded passes straight on to actions.Succeeded.
    /// </summary>
    private void UpdateDomain(Protos.ClientLogRequest request, Protos.ClientLogResponse response, byte[] resultBytes)
    {
    }

    ~LogClientMessageService()
    {
        // At finalization the domain hook is set back to the same no-op it starts with.
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.ClientLogRequest request)
    {
        // The count is zeroed before the in-flight check, so it is reset even when the call is
        // then dropped.
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if(useServerHook())
        {
            originalRequest = request;
            requestTask = GameRpc.LogClientMessage(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(GameRpc.ClientLogResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(GameRpc.ClientLogResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
        .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Start sends only when requestTask is null, so this resend goes out once Completed has
        // cleared the previous task.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(GameRpc.ClientLogResponseTask response)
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
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted() 
    {
        // Read before actions is nulled; requestTask is cleared even though this path never
        // assigned it.
        var localCompleted = actions.Completed;
        requestTask = null;
        actions = null;

        localCompleted();
    }
}
