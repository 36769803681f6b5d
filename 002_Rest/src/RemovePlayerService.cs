/*
 * Removes a player from the guild through GuildRpc.RemovePlayer and, on an OK response, replaces
 * the player's cached guild with the returned data and refreshes its cache timestamp. Start
 * ignores a call while a request task is pending and otherwise records the caller's actions and
 * subscribes to the task. Failures go to the service error handler, which may resend the same
 * request. Completion detaches the handlers and clears the task before the caller's Completed
 * runs.
 */
using System;
using Protos;
using UnityEngine;

public class RemovePlayerService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private ServiceActions actions;
    private Protos.RemovePlayerRequest originalRequest;
    private GuildRpc.RemovePlayerResponseTask requestTask;
    private int retryCount;
    private Action<Protos.RemovePlayerRequest, RemovePlayerResponse, byte[]> updateDomainHook = delegate {  };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };

    ///<remarks>
    ///Requires dependency <b>Player</b>
    ///</remarks>
    public RemovePlayerService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.RemovePlayerRequest request, RemovePlayerResponse response, byte[] resultBytes)
    {
        // The response code is recorded for every reply. Only GUILD_RESPONSE_OK goes on to replace
        // the guild and refresh the cache timestamp.
        _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);
        if(response.ResponseCode == Protos.GuildResponseCode.GUILD_RESPONSE_OK)
        {
            _domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
            _domain.Player.GuildCacheTimestamp.Cache();
        }
    }
    
    ~RemovePlayerService()
    {
        updateDomainHook = delegate {  };
    }
    
	public void Call(ServiceActions serviceActions, Protos.RemovePlayerRequest request)
    {
        Start(serviceActions, request);
    }
    
    private void Start(ServiceActions serviceActions, Protos.RemovePlayerRequest request)
    {
        // retryCount is zeroed before the pending check, so a dropped duplicate Call still resets
        // it.
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;
        if ( useServerHook() )
        {
            originalRequest = request;
            requestTask = GuildRpc.RemovePlayer(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(GuildRpc.RemovePlayerResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// The injected error handler is used if set, otherwise one is fetched from the Injector.
    /// retryCount goes by reference so attempts are counted across resends.
    /// </summary>
    private void Failed(GuildRpc.RemovePlayerResponseTask response)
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
    /// The callback is captured and requestTask cleared before it runs, so Start accepts a new Call
    /// made from inside it.
    /// </summary>
    private void Completed(GuildRpc.RemovePlayerResponseTask response)
    {
        Action action = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        action();
    }

    /// <summary>
    /// Taken when useServerHook returns false. The guild is left unchanged and both caller
    /// callbacks run synchronously before actions is cleared.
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
