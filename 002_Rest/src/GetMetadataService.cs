using System;
using Protos;

public class GetMetadataService : Service, ILoggable
{
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private Client _client;

    [Inject]
    private IEmailAndSmsPlugin _emailSmsPlugin;

    private ServiceActions actions;

    private Protos.MetadataRequest originalRequest;

    private ContentRpc.MetadataResponseTask requestTask;

    private int retryCount;

    // Hook delegate for updating the domain from the request data
    private System.Action<Protos.MetadataRequest, Protos.MetadataResponse, byte[]> updateDomainHook = (a, b, e) => { };

    // Hook delegate for whether or not to use the server result
    private ReturnsBoolDelegate useServerHook = () => true;

    public GetMetadataService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Updates game data from the request and response
    /// </summary>
    /// <param name="request">The request used for the server call</param>
    /// <param name="response">The response data from the server call</param>
    /// <param name="resultBytes">The result bytes as received from the server</param>
    private void UpdateDomain(Protos.MetadataRequest request, Protos.MetadataResponse response, byte[] resultBytes)
    {
        // The server timestamp is recorded before any other field, so later steps see the startup
        // time.
        _lifecycleController.SetClientStartupTimestamp(response.ServerTimestamp);

        _domain.Version.AssetVersion = response.AssetVersion;
        _domain.Version.StoreVersion = response.LatestStoreCatalogVersion;
        _domain.Version.UnitsVersion = response.LatestUnitDefinitionVersion;
        // The localisation service reads this version when it writes bundles to disk.
        _domain.Localization.LatestLocalizationBundleVersion = response.LatestLocalizationBundleVersion;

        // The full path is built from the local base path and the subpath that the server sends.
        _domain.Settings.FullAssetPath = AssetInfo.GetFullAssetPath(
            _domain.Settings.AssetPath,
            response.AssetSubpath
        );

        this.Log("FullAssetPath: " + _domain.Settings.FullAssetPath);

        _domain.DeviceInfo.TexFormat = TexFormatUtil.ParseToTexFormat(response.TexFormat);
        _domain.DeviceInfo.SystemPlatform = _client.GetPlatform();

        // The config must be initialised before the plugins are configured, because
        // ConfigurePlugins reads from _config.
        _config.Initialize(response.Config, response.DebugMode);
        ConfigurePlugins();
    }

    /// <summary>
    /// Configures plugins with remote settings as necessary.
    /// </summary>
    private void ConfigurePlugins()
    {
        // EmailSmsPlugin
        _emailSmsPlugin.Configure(
            _config.GetViralSmsEnabled(),
            _config.GetViralEmailEnabled(),
            _config.GetViralSmsBlacklistedCountries(),
            _config.GetViralEmailBlacklistedCountries()
        );
    }

    ~GetMetadataService()
    {
        updateDomainHook = (a, b, e) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.MetadataRequest request)
    {
        Start(serviceActions, request);
    }

    /// <summary>
    /// Starts the service
    /// </summary>
    /// <param name="request">The original server request</param>
    private void Start(ServiceActions serviceActions, Protos.MetadataRequest request)
    {
        retryCount = 0;
        // Calls that overlap a pending metadata request are dropped, but the retry counter is
        // still reset.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = ContentRpc.GetMetadata(request, serviceActions);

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
    private void Succeeded(ContentRpc.MetadataResponseTask response)
    {
        // Update game domain data
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);

        // The domain is updated before the caller hears of success, so its handlers see the new
        // versions and config.
        actions.Succeeded();
    }

    /// <summary>
    /// Handles a failed response
    /// </summary>
    /// <param name="response">Error data from the request</param>
    private void Failed(ContentRpc.MetadataResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    /// <summary>
    /// Handles a successful retry.
    /// </summary>
    private void RetrySucceeded()
    {
        retryCount = 0;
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
    private void Completed(ContentRpc.MetadataResponseTask response)
    {
        // The callback is saved before unsubscribing, so it still runs even if Completed replaces
        // the actions.
        var cachedCallback = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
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
        // Only the immediate path clears actions; the server path keeps them for a later retry.
        actions = null;

        cachedCallback();
    }
}
