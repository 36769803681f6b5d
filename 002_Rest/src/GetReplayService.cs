/*
 * Requests a battle replay and hands the response, together with the request that produced it, to
 * DoBattleHelper.UpdateReplayDomain. Only one replay request runs at a time. Failures go through
 * the service error handler, which may resend the same request, and Completed detaches the task's
 * handlers before notifying the caller.
 */
using UnityEngine;
using System;

public class GetReplayService : Service
{
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private DoBattleHelper _doBattleHelper;

    private ServiceActions actions;
    private Protos.BattleReplayRequest originalRequest;
    private BattleRpc.BattleReplayResponseTask requestTask;
    private Action<Protos.BattleReplayRequest, Protos.BattleReplayResponse, byte[]> updateDomainHook = delegate { };
    private ReturnsBoolDelegate useServerHook = delegate { return true; };
    private int retryCount;

    public GetReplayService()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Receives originalRequest, the instance saved in Start, alongside the response.
    /// </summary>
    private void UpdateDomain(Protos.BattleReplayRequest request, Protos.BattleReplayResponse response, byte[] resultBytes)
    {
        _doBattleHelper.UpdateReplayDomain(request, response);
    }
    
    ~GetReplayService() 
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions, Protos.BattleReplayRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.BattleReplayRequest request)
    {
        retryCount = 0;
        
        // A call made while a replay request is in flight returns without sending anything or
        // calling back.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = BattleRpc.GetReplay(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(BattleRpc.BattleReplayResponseTask response)
    {
        // The replay is written to the domain before the caller's success callback runs.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }  
    
    private void Failed(BattleRpc.BattleReplayResponseTask response)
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
    /// Saves actions.Completed, then unhooks and clears requestTask first, so the callback can
    /// request another replay straight away.
    /// </summary>
    private void Completed(BattleRpc.BattleReplayResponseTask response)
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
