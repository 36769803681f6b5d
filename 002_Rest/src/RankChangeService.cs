/*
 * Sends a guild rank change through GuildRpc and, when the server answers OK, replaces the
 * player's cached guild with the guild data it returns. Call hands off to Start, which ignores the
 * call while a request task is pending. Otherwise Start stores the caller's ServiceActions and
 * subscribes to the task's success, failure and completion events. Failures go to the service
 * error handler, which either resends the same request or reports a message. Completion detaches
 * the handlers and clears the task before the caller's completion callback runs.
 */
using System;
using Protos;
using UnityEngine;

public class RankChangeService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private ServiceActions actions;
    private RankChangeRequest originalRequest;
    private GuildRpc.RankChangeResponseTask requestTask;
    private int retryCount;
    private Action<Protos.RankChangeRequest, RankChangeResponse, byte[]> updateDomainHook = delegate {  };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };

    ///<remarks>
    ///Requires dependency <b>Player</b>
    ///</remarks>
    public RankChangeService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.RankChangeRequest request, RankChangeResponse response, byte[] resultBytes)
    {
        // The last guild response code is stored for every response, OK or not. The guild itself
        // is only replaced on OK.
        _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);
        if(response.ResponseCode == Protos.GuildResponseCode.GUILD_RESPONSE_OK)
        {
            if(response.GuildData != null)
            {
                _domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
                _domain.Player.GuildCacheTimestamp.Cache();
            }
            else
            {
                // An OK response without GuildData only logs this error. The player's current
                // guild and its cache timestamp stay as they were.
                this.LogError("Server response did not include required GuildData");
            }
        }
    }
    
    ~RankChangeService()
    {
        updateDomainHook = delegate {  };
    }
    
	public void Call(ServiceActions serviceActions, RankChangeRequest request)
    {
        Start(serviceActions, request);
    }
    
    private void Start(ServiceActions serviceActions, RankChangeRequest request)
    {
        retryCount = 0;
        // A Call made while a request is pending is dropped without any callbacks. retryCount has
        // already been reset above by then.
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;
        if ( useServerHook() )
        {
            originalRequest = request;
            requestTask = GuildRpc.RankChange(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(GuildRpc.RankChangeResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// retryCount is passed by reference so the error handler can count attempts. The handler then
    /// calls RetrySucceeded to resend or RetryFailed to report.
    /// </summary>
    private void Failed(GuildRpc.RankChangeResponseTask response)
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

    private void Completed(GuildRpc.RankChangeResponseTask response)
    {
        // The completion callback is read first, and requestTask is nulled before the callback
        // runs. This way a Call made from inside that callback passes Start's pending check.
        Action action = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        action();
    }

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
