using Protos;
using UnityEngine;

/// <summary>
/// This service calls the server to get latest localization bundle
/// </summary>
public class GetLocalizationBundleService : Service
{
    /// <summary>
    /// Returning false from this skips the server call, and the caller still gets Succeeded then
    /// Completed.
    /// </summary>
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private StorageInfo _storageInfo;

    private ServiceActions actions;

    private Protos.LocalizationBundleRequest originalRequest;

    private GameRpc.LocalizationBundleResponseTask requestTask;

    private int retryCount;

    // Hook delegate for updating the domain from the request data
    private System.Action<Protos.LocalizationBundleRequest, Protos.LocalizationBundleResponse, byte[]> updateDomainHook = (a, b, e) => { };

    // Hook delegate for whether or not to use the server result
    private ReturnsBoolDelegate useServerHook = () => true;

    public GetLocalizationBundleService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Updates game data from the request and response
    /// </summary>
    /// <param name="request">The request used for the server call</param>
    /// <param name="response">The response data from the server call</param>
    /// <param name="resultBytes">The result bytes as received from the server</param>
    private void UpdateDomain(Protos.LocalizationBundleRequest request, Protos.LocalizationBundleResponse response, byte[] resultBytes)
    {
        // When storage is short the bundle is dropped with only a warning, and Succeeded is still
        // reported.
        if (_storageInfo.IsMinimumStorageAvailable())
        {
            // The bundle is written under the version last set by the metadata service, so
            // metadata should be fetched before this runs.
            _domain.Localization.WriteLocalizationBundlesToDisk(response.LocalizationBundle, _domain.Localization.LatestLocalizationBundleVersion);
        }
        else
        {
            this.LogWarning("Insufficient storage space to unpack localization bundles");
        }
    }

    ~GetLocalizationBundleService()
    {
        updateDomainHook = (a, b, e) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.LocalizationBundleRequest request)
    {
        Start(serviceActions, request);
    }

    /// <summary>
    /// Starts the service
    /// </summary>
    /// <param name="request">The original server request</param>
    private void Start(ServiceActions serviceActions, Protos.LocalizationBundleRequest request)
    {
        retryCount = 0;
        // Only one request runs at a time; a second Call while one is pending is ignored, and its
        // actions are never invoked. retryCount is reset before this check, so it is reset even
        // then.
        if (requestTask != null)
        {
            return;
        }

        // The actions are stored after the guard so that a pending request keeps reporting to its
        // own caller.
        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = GameRpc.GetLocalizationBundle(request, serviceActions);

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
    private void Succeeded(GameRpc.LocalizationBundleResponseTask response)
    {
        // Update game domain data
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);

        actions.Succeeded();
    }

    /// <summary>
    /// Handles a failed response
    /// </summary>
    /// <param name="response">Error data from the request</param>
    private void Failed(GameRpc.LocalizationBundleResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    /// <summary>
    /// Handles a successful retry.
    /// </summary>
    private void RetrySucceeded()
    {
        retryCount = 0;
        // The task is still set when its own Failed event fires, so this restart returns early
        // unless Completed has already cleared requestTask.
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
    private void Completed(GameRpc.LocalizationBundleResponseTask response)
    {
        // The callback is taken before the task is cleared so the caller can start a new request
        // from it.
        var cachedCallback = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        // Clearing the task here is what lets the next Call go through.
        requestTask = null;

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
