/*
 * Fetches the player's ally list from the server and replaces the cached copy in the domain. Call
 * sends an empty AllyListRequest, and on success the hook rebuilds the list before the caller's
 * Succeeded runs. Failures go to the shared error handler, and Completed unhooks the task and
 * clears requestTask so a later call can go through.
 */
using Protos;
using System;

public class GetAllyListService : Service
{
    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Empty until the constructor points it at UpdateDomain; the finalizer sets it back to empty.
    /// </summary>
    private System.Action<Protos.AllyListRequest, Protos.AllyListResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.AllyListRequest originalRequest;

    private AllyListRpc.AllyListResponseTask requestTask;

    private int retryCount;

    public GetAllyListService()
    {
        updateDomainHook = UpdateDomain;
    }

    ~GetAllyListService()
    {
        updateDomainHook = delegate { };
    }

    private void UpdateDomain(Protos.AllyListRequest request, Protos.AllyListResponse response, byte[] resultBytes)
    {
        // The list is cleared first and rebuilt from the response, so an empty response leaves no
        // allies rather than keeping old ones.
        _domain.AllyList.Allies.Clear();
        foreach(var ally in response.AllyList.Ally)
        {
            _domain.AllyList.addAlly(AllyUtil.CreateAllyDO(ally));
        }
        _domain.AllyList.MaxSize = response.AllyList.MaxSize;
        // Cache runs last, after both the allies and MaxSize are set.
        _domain.AllyList.Cache();
    }

    public void Call(ServiceActions serviceActions)
    {
        Start(serviceActions, new Protos.AllyListRequest());
    }

    private void Start(ServiceActions serviceActions, Protos.AllyListRequest request)
    {
        retryCount = 0;

        // While a request is outstanding, further calls are ignored and their ServiceActions never
        // get a callback.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = AllyListRpc.GetAllyList(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(AllyListRpc.AllyListResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(AllyListRpc.AllyListResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
            .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // A retry sends the same empty request again with the first caller's actions.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(AllyListRpc.AllyListResponseTask response)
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
        // Completion is read before actions is nulled, then invoked last.
        var completedAction = actions.Completed;

        requestTask = null;
        actions = null;
        completedAction();
    }
}
