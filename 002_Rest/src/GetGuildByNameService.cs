/*
 * Searches guilds by name on the server and stores the results in the domain along with the
 * response code. Call passes the request to Start, which ignores new calls while one is pending.
 * Success writes the domain before telling the caller, failures go through the shared retry
 * handler, and Completed removes the task's handlers and clears requestTask.
 */
using Protos;
using System;
using System.Collections.Generic;

public class GetGuildByNameService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private System.Action<Protos.GetGuildByNameRequest, Protos.GetGuildSearchResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.GetGuildByNameRequest originalRequest;

    private GuildRpc.GetGuildSearchResponseTask requestTask;

    private int retryCount;

    public GetGuildByNameService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.GetGuildByNameRequest request, Protos.GetGuildSearchResponse response,
        byte[] resultBytes)
    {
        // The response code is recorded first, however many guilds came back.
        _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);

        // A fresh list replaces the previous search results instead of appending, so a response
        // with no guilds leaves an empty result list.
        List<GuildDO> guilds = new List<GuildDO>();
        foreach (Protos.GuildData proto in response.GuildData)
        {
            GuildDO guild = GuildHelper.GuildDataToGuildDO(proto);
            guilds.Add(guild);

            // Per-guild logging is limited to debug builds.
            if (UnityEngine.Debug.isDebugBuild)
            {
                this.Log("Found Guild: " + guild);
            }
        }
        _domain.GuildListDO.GuildSearchResults = guilds;
    }

    ~GetGuildByNameService()
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions, Protos.GetGuildByNameRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.GetGuildByNameRequest request)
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

            // The RPC also receives the caller's ServiceActions; originalRequest, stored just
            // above, is what a retry resends.
            requestTask = GuildRpc.GetGuildByName(request, serviceActions);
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
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(GuildRpc.GetGuildSearchResponseTask response)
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
        // Reached only when the error handler gives up; the message goes to the caller's Failed,
        // and Completed is not called from here.
        actions.Failed(message);
    }

    private void Completed(GuildRpc.GetGuildSearchResponseTask response)
    {
        var completedAction = actions.Completed;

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
        // Captured before actions is cleared so the caller's completion still runs.
        var completedAction = actions.Completed;

        requestTask = null;
        actions = null;
        completedAction();
    }
}
