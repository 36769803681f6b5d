/// <summary>
/// Claims a Facebook link incentive through an auth RPC and applies the award locally: it adds an
/// inbox message built from the award, puts each awarded unit in the roster and processes any unit
/// gallery entries. Call goes to Start, which ignores the call while a request is pending.
/// Otherwise it sends the RPC with Succeeded, Failed and Completed attached or, when useServerHook
/// returns false, reports success and completion immediately. Succeeded updates the domain before
/// telling the caller, and Failed leaves retries to the service error handler, whose retry path
/// calls Start again with the stored actions and request.
/// </summary>
public class ClaimFacebookLinkIncentiveService : Service
{
    private ServiceActions actions;
    private Protos.ClaimFacebookLinkIncentiveRequest originalRequest;
    private AuthRpc.ClaimFacebookLinkIncentiveResponseTask requestTask;
    private int retryCount;

    /// <summary>
    /// Points at UpdateDomain after construction; Succeeded calls the domain update only through
    /// this field.
    /// </summary>
    private System.Action<Protos.ClaimFacebookLinkIncentiveRequest, Protos.ClaimFacebookLinkIncentiveResponse, byte[]> updateDomainHook = (a, b, e) => {};
    public delegate bool ReturnsBoolDelegate();
    /// <summary>
    /// Returning false makes Start skip the RPC and report success without changing the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

    public ClaimFacebookLinkIncentiveService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Every domain access falls back to the injector's Domain when _domain is null.
    /// </summary>
    void UpdateDomain(Protos.ClaimFacebookLinkIncentiveRequest request, Protos.ClaimFacebookLinkIncentiveResponse response, byte[] resultBytes)
    {
        (_domain ?? Injector.Instance.Get<Domain>()).InboxMessages.InboxMessages.Add(new InboxMessageDO(response.Award));
        // Award and its Unit list must be present; only the gallery entries below are guarded
        // against null.
        foreach (Protos.Unit unitProto in response.Award.Unit)
        {
            UnitDO unitDO = UnitUtil.CreateUnitDO(unitProto);
            (_domain ?? Injector.Instance.Get<Domain>()).Roster.AddUnit(unitDO, true);
        }
        if (response.GalleryEntry != null && response.GalleryEntry.Count > 0)
        {
            foreach (Protos.GalleryEntry galleryEntry in response.GalleryEntry)
            {
                // Gallery IDs are strings parsed to the int key of UnitDefinitions; int.Parse
                // throws on a non-numeric ID.
                UnitDefinitionDO unitDefinitionDO = (_domain ?? Injector.Instance.Get<Domain>()).UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
                unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
            }
        }

    }

    ~ClaimFacebookLinkIncentiveService()
    {
        updateDomainHook = (a, b, e) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.ClaimFacebookLinkIncentiveRequest request)
    {
        Start(serviceActions, request);
    }

    void Start(ServiceActions serviceActions, Protos.ClaimFacebookLinkIncentiveRequest request)
    {
        retryCount = 0;

        // A call made while requestTask is set is dropped, and its serviceActions are not stored.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = AuthRpc.ClaimFacebookLinkIncentive(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    void Succeeded(AuthRpc.ClaimFacebookLinkIncentiveResponseTask response)
    {
        // The domain is updated before actions.Succeeded, so the caller already sees the new inbox
        // message and units.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// retryCount is passed by reference so the handler can count attempts; RetrySucceeded resends
    /// through Start, and RetryFailed passes the message to actions.Failed.
    /// </summary>
    void Failed(AuthRpc.ClaimFacebookLinkIncentiveResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    void RetrySucceeded()
    {
        retryCount = 0;
        Start(actions, originalRequest);
    }

    void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    void Completed(AuthRpc.ClaimFacebookLinkIncentiveResponseTask response)
    {
        //Save the action because it is nulled out in ImmediatelyCompleted, which is an important reminder that services are not threadsafe
        var savedAction = actions.Completed;
        // Detaching handlers and clearing requestTask before the saved Completed callback lets
        // that callback issue a new call.
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        savedAction();
    }

    /// <summary>
    /// Skips the server and the domain update, reporting success and then completion.
    /// </summary>
    void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    void ImmediatelyCompleted()
    {
        //Save the action because it is nulled out in ImmediatelyCompleted, which is an important reminder that services are not threadsafe
        var savedAction = actions.Completed;
        requestTask = null;
        // Unlike Completed, this path also clears actions.
        actions = null;
        savedAction();
    }
}
