/*
 * Asks the server through PlayerRpc to wipe the player's cached A/B test variant. On success it
 * shows a message asking for a restart, with an action that exits the game through the lifecycle
 * controller. Call runs Start, which subscribes the success, failure and completion handlers to
 * the task; Completed detaches them and clears the task. Failures use the service error handler's
 * retry flow, and when useServerHook returns false the message is skipped and the caller gets
 * success and completion at once.
 */
using Protos;
using System;
using UnityEngine;

public class FlushSwrveCacheService : Service
{
    private Action<FlushSwrveCacheRequest, FlushSwrveCacheResponse, byte[]> updateDomainHook = (request, response, resultBytes)=>{};
    private ReturnsBoolDelegate useServerHook = ()=>{ return true; };
    private ServiceActions actions;
    private FlushSwrveCacheRequest originalRequest;
    private PlayerRpc.FlushSwrveCacheResponseTask requestTask;
    private int retryCount;

    public FlushSwrveCacheService()
    {
        this.updateDomainHook = new Action<FlushSwrveCacheRequest, FlushSwrveCacheResponse, byte[]>(this.UpdateDomain);
    }
    
    /// <summary>
    /// Uses the injected message manager or one fetched from the injector. Because Succeeded calls
    /// this first, ShowMessage is called before the caller's Succeeded runs.
    /// </summary>
    private void UpdateDomain(FlushSwrveCacheRequest request, FlushSwrveCacheResponse response, byte[] resultBytes)
    {
        (this._messageManager?? Injector.Instance.Get<MessageManager>(null, null)).ShowMessage("Bye Bye", "Your Swrve AB test variant cache has been wiped.\nPlease restart the game.", new Action(this._lifecycleController.Exit), string.Empty, false, false);
    }

    ~FlushSwrveCacheService()
    {
        this.updateDomainHook = new Action<FlushSwrveCacheRequest, FlushSwrveCacheResponse, byte[]>((a, b, e) => {});
    }

    public void Call(ServiceActions serviceActions, FlushSwrveCacheRequest request)
    {
        this.Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, FlushSwrveCacheRequest request)
    {
        this.retryCount = 0;
        // Start ignores a call while a request is pending, keeping the first caller's actions.
        if (this.requestTask != null)
        {
            return;
        }
        this.actions = serviceActions;
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = PlayerRpc.FlushSwrveCache(request, serviceActions);
            this.requestTask.Succeeded += new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Succeeded);
            this.requestTask.Failed += new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Failed);
            this.requestTask.Completed += new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Completed);
        }
        else
        {
            this.ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.FlushSwrveCacheResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded();
    }

    private void Failed(PlayerRpc.FlushSwrveCacheResponseTask response)
    {
        (this._serviceErrorHandler?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError<PlayerRpc.FlushSwrveCacheResponseTask>(ref this.retryCount, response, new Action(this.RetrySucceeded), new Action<string>(this.RetryFailed));
    }

    /// <summary>
    /// Resets the count and resends the stored request; the resend happens only if Completed has
    /// already cleared requestTask.
    /// </summary>
    private void RetrySucceeded()
    {
        this.retryCount = 0;
        this.Start(this.actions, this.originalRequest);
    }

    private void RetryFailed(string message)
    {
        this.actions.Failed(message);
    }

    private void Completed(PlayerRpc.FlushSwrveCacheResponseTask response)
    {
        Action completed = this.actions.Completed;
        this.requestTask.Succeeded -= new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Succeeded);
        this.requestTask.Failed -= new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Failed);
        this.requestTask.Completed -= new Action<PlayerRpc.FlushSwrveCacheResponseTask>(this.Completed);
        this.requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded();
        this.ImmediatelyCompleted();
    }

    /// <summary>
    /// Captures the callback before clearing actions, since actions is null by the time the
    /// callback runs.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = this.actions.Completed;
        this.requestTask = null;
        this.actions = null;
        completed();
    }
    
    public delegate bool ReturnsBoolDelegate();
}
