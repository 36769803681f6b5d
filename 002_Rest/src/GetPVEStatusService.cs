using UnityEngine;
using Protos;

/// <summary>
/// This service calls the server to get latest PVE status 
/// </summary>
public class GetPVEStatusService : Service
{
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private GetPVEStatusHelper _getPVEStatusHelper;

    private ServiceActions actions;

    private Protos.PVEStatusRequest originalRequest;

    private BattleRpc.PVEStatusResponseTask requestTask;

    private int retryCount;

    // Hook delegate for updating the domain from the request data
    private System.Action<Protos.PVEStatusRequest, Protos.PVEStatusResponse, byte[]> updateDomainHook = (a, b, e) => { };

    // Hook delegate for whether or not to use the server result
    private ReturnsBoolDelegate useServerHook = () => true;

    public GetPVEStatusService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Updates game data from the request and response
    /// </summary> 
    /// <param name="request">The request used for the server call</param>
    /// <param name="response">The response data from the server call</param>
    /// <param name="resultBytes">The result bytes as received from the server</param>
    private void UpdateDomain(Protos.PVEStatusRequest request, Protos.PVEStatusResponse response, byte[] resultBytes)
    {
        // The update logic lives in the helper, and this service only routes the reply to it.
        _getPVEStatusHelper.UpdateDomain(request, response);
    }

    ~GetPVEStatusService()
    {
        updateDomainHook = (a, b, e) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.PVEStatusRequest request)
    {
        Start(serviceActions, request);
    }

    /// <summary>
    /// Starts the service
    /// </summary>
    /// <param name="request">The original server request</param>
    private void Start(ServiceActions serviceActions, Protos.PVEStatusRequest request)
    {
        retryCount = 0;
        // As in the other services, a second call during a pending request is ignored.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = BattleRpc.GetPVEStatus(request, serviceActions);

            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// Handles a successful response for data requests.
    /// </summary>
    /// <param name="response">The response data</param>
    private void Succeeded(BattleRpc.PVEStatusResponseTask response)
    {
        // Update game domain data
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);

        actions.Succeeded();
    }

    /// <summary>
    /// Handles a failed response
    /// </summary>
    /// <param name="response">Error data from the request</param>
    private void Failed(BattleRpc.PVEStatusResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    /// <summary>
    /// Handles a successful retry.
    /// </summary>
    private void RetrySucceeded()
    {
        retryCount = 0;
        // The restart reuses the first request and its actions, and it runs only once requestTask
        // has been cleared.
        Start(actions, originalRequest);
    }

    /// <summary>
    /// Handles a failed retry attempt.
    /// </summary>
    /// <param name="message">The failure message returned from the service</param>
    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    /// <summary>
    /// Handles the completion of a request
    /// </summary>
    /// <param name="response">The completed request</param>
    private void Completed(BattleRpc.PVEStatusResponseTask response)
    {
        var cachedCallback = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        // The callback is invoked last, after the task is detached, so the service is ready to
        // accept a new Call.
        cachedCallback();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        var cachedCallback = actions.Completed;

        requestTask = null;
        actions = null;

        cachedCallback();
    }
}
