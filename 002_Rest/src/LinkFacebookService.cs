/*
 * Sends a link-Facebook request through AuthRpc and, on success, writes the returned auth id and
 * token into the shared domain before notifying the caller. Call goes to Start, which drops the
 * call while a request task is still held and otherwise subscribes Succeeded, Failed and Completed
 * to a new task. Failures go to a ServiceErrorHandler, which may resend the stored request through
 * RetrySucceeded or pass a message to RetryFailed. Completed unhooks and clears the task so the
 * next Call can send again.
 */
using System;
using Protos;

public class LinkFacebookService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.LinkFacebookRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.LinkFacebookRequest originalRequest;
    private AuthRpc.LinkFacebookResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.LinkFacebookRequest, Protos.LinkFacebookResponse, byte[]> updateDomainHook = (a,b,c) => {};
    /// <summary>
    /// Defaults to true, so the server path is taken unless this delegate is replaced; the false
    /// branch reports success and completion without touching the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

    public LinkFacebookService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.LinkFacebookRequest request, Protos.LinkFacebookResponse response, byte[] resultBytes)
    {
        // Succeeded runs this before actions.Succeeded, so success callbacks already see the new
        // id and token.
        _domain.Authentication.AuthId = response.AuthId;
        _domain.Authentication.AuthToken = response.AuthToken;
    }

    ~LinkFacebookService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.LinkFacebookRequest request)
    {
        retryCount = 0;
        // A held task means a request is still in flight; this call is dropped and its
        // serviceActions are not stored.
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if(useServerHook())
        {
            originalRequest = request;
            requestTask = AuthRpc.LinkFacebook(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(AuthRpc.LinkFacebookResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(AuthRpc.LinkFacebookResponseTask response)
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

    private void Completed(AuthRpc.LinkFacebookResponseTask response)
    {
        // Captured before any state is cleared; actions stays set here so RetrySucceeded can still
        // pass it back to Start.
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
        var localCompleted = actions.Completed;
        requestTask = null;
        actions = null;

        localCompleted();
    }
}
