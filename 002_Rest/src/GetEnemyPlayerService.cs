/*
 * Asks the matchmaking server for an opponent and hands the request and response to
 * FindPlayerService to fill in the opponent. Start subscribes to the task's Succeeded, Failed and
 * Completed events. Success updates the domain and then notifies the caller, failure goes through
 * the error handler's retry or fail path, and Completed detaches the handlers and clears
 * requestTask.
 */
using Protos;
using System;

public class GetEnemyPlayerService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private System.Action<Protos.MatchMakingRequest, Protos.MatchMakingResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.MatchMakingRequest originalRequest;

    private MatchMakingRpc.MatchMakingResponseTask requestTask;

    private int retryCount;

    /// <summary>
    /// May be unset; UpdateDomain then resolves a FindPlayerService from the Injector on each
    /// response.
    /// </summary>
    [Inject]
    private FindPlayerService _findPlayerService;

    public GetEnemyPlayerService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.MatchMakingRequest request, Protos.MatchMakingResponse response,
        byte[] resultBytes)
    {
        (_findPlayerService ?? Injector.Instance.Get<FindPlayerService>()).PopulateOpponent(request, response);
    }

    ~GetEnemyPlayerService()
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions, Protos.MatchMakingRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.MatchMakingRequest request)
    {
        retryCount = 0;

        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            // Kept only on the server path; a retry resends this exact request.
            originalRequest = request;

            requestTask = MatchMakingRpc.getPlayer(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // With the server hook off, the caller gets Succeeded then Completed at once and no
            // opponent is populated.
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(MatchMakingRpc.MatchMakingResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// retryCount goes by reference so the handler can advance it across attempts; Start zeroes it
    /// again on every fresh call.
    /// </summary>
    private void Failed(MatchMakingRpc.MatchMakingResponseTask response)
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

    private void Completed(MatchMakingRpc.MatchMakingResponseTask response)
    {
        // Captured first because the handlers are removed and requestTask nulled before the
        // callback runs, leaving the service ready for the next call.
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
        var completedAction = actions.Completed;

        requestTask = null;
        actions = null;
        completedAction();
    }
}
