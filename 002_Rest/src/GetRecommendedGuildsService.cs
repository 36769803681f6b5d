/*
 * Fetches the recommended guild list and stores it in the domain. Call always sends a new empty
 * GetRecommendedGuildsRequest. The lifecycle matches the player service: one in-flight task,
 * retries through the error handler, and handler cleanup in Completed. On success, UpdateDomain
 * runs before the caller's Succeeded callback.
 */
using UnityEngine;
using System;

public class GetRecommendedGuildsService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private ServiceActions actions;
    private Protos.GetRecommendedGuildsRequest originalRequest;
    private GuildRpc.GetGuildSearchResponseTask requestTask;
    private Action<Protos.GetRecommendedGuildsRequest, Protos.GetGuildSearchResponse, byte[]> updateDomainHook = delegate { };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };
    private int retryCount;

    public GetRecommendedGuildsService()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// The response code is stored even when no guilds come back. The list is built fresh and
    /// assigned whole, replacing earlier recommendations, and then its cache timestamp is marked.
    /// </summary>
    private void UpdateDomain(Protos.GetRecommendedGuildsRequest request, Protos.GetGuildSearchResponse response, byte[] resultBytes)
    {
        _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);

        var recommendedGuilds = new System.Collections.Generic.List<GuildDO>();

        foreach(var protoGuild in response.GuildData)
        {
            var guildDO = GuildHelper.GuildDataToGuildDO(protoGuild);
            recommendedGuilds.Add(guildDO);

            if (Debug.isDebugBuild)
            {
                this.Log("Recommended Guild: " + guildDO.ToString());
            }
        }

        _domain.GuildListDO.RecommendedGuilds = recommendedGuilds;
        _domain.GuildListDO.CacheTimestamp.Cache();
    }

    ~GetRecommendedGuildsService() 
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions)
    {
        // A new empty request on each call; a retry resends this same instance through
        // originalRequest.
        Start(serviceActions, new Protos.GetRecommendedGuildsRequest());
    }

    private void Start(ServiceActions serviceActions, Protos.GetRecommendedGuildsRequest request)
    {
        retryCount = 0;

        // A second Call while a fetch is in flight is dropped, and its ServiceActions are never
        // called.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = GuildRpc.GetRecommendedGuilds(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(GuildRpc.GetGuildSearchResponseTask response)
    {
        // The domain list is replaced before actions.Succeeded, so the caller reads the new
        // recommendations.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }  
    
    private void Failed(GuildRpc.GetGuildSearchResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref this.retryCount, response, RetrySucceeded, RetryFailed);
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
    /// Clears requestTask before invoking the saved Completed callback, so that callback may start
    /// another fetch.
    /// </summary>
    private void Completed(GuildRpc.GetGuildSearchResponseTask response)
    {
        Action completed = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;
        completed();
    }
}
