/*
 * Sends the finalize-alliances request through AllyListRpc and reports its outcome to the caller's
 * ServiceActions. UpdateDomain is empty, so a successful response changes no local state and only
 * the callbacks fire. Failures pass through the service error handler, which may resend the stored
 * original request through RetrySucceeded or report a message through RetryFailed. With
 * useServerHook false, Succeeded and Completed run at once and no request is sent.
 */
using Protos;
using System;
using UnityEngine;

public class FinalizeFacebookAlliancesService : Service
{
    /// <summary>
    /// Starts as a no-op; the constructor points it at UpdateDomain and the finalizer resets it to
    /// a no-op.
    /// </summary>
    private Action<FinalizeFacebookAlliancesRequest, FinalizeFacebookAlliancesResponse, byte[]> updateDomainHook = (request, response, resultBytes)=>{};
    private ReturnsBoolDelegate useServerHook = ()=>{ return true; };
    private ServiceActions actions;
    private FinalizeFacebookAlliancesRequest originalRequest;
    private AllyListRpc.FinalizeFacebookAlliancesResponseTask requestTask;
    private int retryCount;

    public FinalizeFacebookAlliancesService()
    {
        this.updateDomainHook = new Action<FinalizeFacebookAlliancesRequest, FinalizeFacebookAlliancesResponse, byte[]>(this.UpdateDomain);
    }

    /// <summary>
    /// The response and raw bytes are accepted but ignored.
    /// </summary>
    private void UpdateDomain(FinalizeFacebookAlliancesRequest request, FinalizeFacebookAlliancesResponse response, byte[] resultBytes) { }

    ~FinalizeFacebookAlliancesService()
    {
        this.updateDomainHook = new Action<FinalizeFacebookAlliancesRequest, FinalizeFacebookAlliancesResponse, byte[]>((a, b, e) => {});
    }

    public void Call(ServiceActions serviceActions, FinalizeFacebookAlliancesRequest request)
    {
        this.Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, FinalizeFacebookAlliancesRequest request)
    {
        this.retryCount = 0;
        // Only one request may be pending; a call made in that state returns without replacing the
        // stored actions.
        if (this.requestTask != null)
        {
            return;
        }
        this.actions = serviceActions;
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = AllyListRpc.FinalizeFacebookAlliances(request, serviceActions);
            this.requestTask.Succeeded += new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Succeeded);
            this.requestTask.Failed += new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Failed);
            this.requestTask.Completed += new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Completed);
        }
        else
        {
            this.ImmediatelySucceeded();
        }
    }

    private void Succeeded(AllyListRpc.FinalizeFacebookAlliancesResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded();
    }

    /// <summary>
    /// The retry count is passed by reference so the handler can track attempts; RetrySucceeded
    /// resets it before resending.
    /// </summary>
    private void Failed(AllyListRpc.FinalizeFacebookAlliancesResponseTask response)
    {
        (this._serviceErrorHandler?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(ref this.retryCount, response, new Action(this.RetrySucceeded), new Action<string>(this.RetryFailed));
    }

    private void RetrySucceeded()
    {
        this.retryCount = 0;
        this.Start(this.actions, this.originalRequest);
    }

    private void RetryFailed(string message)
    {
        this.actions.Failed(message);
    }

    /// <summary>
    /// Detaches the handlers and clears requestTask before calling the captured Completed callback,
    /// which may therefore begin a new request. The stored actions stay set here, unlike on the
    /// immediate path.
    /// </summary>
    private void Completed(AllyListRpc.FinalizeFacebookAlliancesResponseTask response)
    {
        Action completed = this.actions.Completed;
        this.requestTask.Succeeded -= new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Succeeded);
        this.requestTask.Failed -= new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Failed);
        this.requestTask.Completed -= new Action<AllyListRpc.FinalizeFacebookAlliancesResponseTask>(this.Completed);
        this.requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded();
        this.ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completed = this.actions.Completed;
        this.requestTask = null;
        this.actions = null;
        completed();
    }
    
    public delegate bool ReturnsBoolDelegate();
}
