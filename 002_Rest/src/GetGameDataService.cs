/*
 * Requests game data from the server and passes each response to the injected GameDataLoader. The
 * hook starts as a no-op and is set in PostConstruct, once injection has filled _gameDataLoader.
 * The request then follows the cycle of Start, Succeeded or Failed with retry, and Completed,
 * which frees the service for the next call.
 */
using Protos;
using System;

public class GetGameDataService : Service
{
    public delegate bool ReturnsBoolDelegate();

    private System.Action<Protos.GameDataRequest, Protos.GameDataResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.GameDataRequest originalRequest;

    private GameRpc.GameDataResponseTask requestTask;

    private int retryCount;

    [Inject]
    private GameDataLoader _gameDataLoader;

    public GetGameDataService()
    {
    }

    /// <summary>
    /// Runs after injection, unlike the constructor, so _gameDataLoader is available here; until
    /// then, success responses reach the no-op hook.
    /// </summary>
    [PostConstruct]
    private void PostConstruct()
    {
        updateDomainHook = _gameDataLoader.DataReceived;
    }

    ~GetGameDataService()
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions, Protos.GameDataRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.GameDataRequest request)
    {
        retryCount = 0;

        if (requestTask != null)
        {
            // Only one request runs at a time; extra calls return without touching actions or
            // originalRequest.
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = GameRpc.GetGameData(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(GameRpc.GameDataResponseTask response)
    {
        // The loader gets the response before the caller's Succeeded fires.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(GameRpc.GameDataResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
            .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // The counter is zeroed here and again in Start, so a successful retry starts counting
        // afresh.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(GameRpc.GameDataResponseTask response)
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
        var completedAction = actions.Completed;

        requestTask = null;
        actions = null;
        completedAction();
    }
}
