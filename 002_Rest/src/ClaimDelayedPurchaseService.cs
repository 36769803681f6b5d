/*
 * Claims a delayed store purchase through a store RPC and applies the result to the local domain.
 * The pack's units and runes become the pack contents, gallery entries are processed, and the
 * player's inventory and VIP end times are updated. The store listing is refreshed when the
 * response carries one, and interstitial messages are marked for a server refresh. Call goes to
 * Start, which ignores the call while a request is pending. Otherwise it sends the RPC with
 * handlers attached, or reports immediate success when useServerHook returns false. Failures go to
 * the service error handler, whose retry path calls Start again with the stored request.
 */
using System.Collections.Generic;

public class ClaimDelayedPurchaseService : Service
{
    [Inject]
    private GetStoreHelper _getStoreHelper;

    private ServiceActions actions;
    private Protos.ClaimDelayedPurchaseRequest originalRequest;
    private StoreRpc.ClaimDelayedPurchaseResponseTask requestTask;
    private int retryCount;

    /// <summary>
    /// Set to UpdateDomain by the constructor; Succeeded reaches the domain update only through
    /// this field.
    /// </summary>
    private System.Action<Protos.ClaimDelayedPurchaseRequest, Protos.ClaimDelayedPurchaseResponse, byte[]> updateDomainHook = (a, b, e) => {};
    public delegate bool ReturnsBoolDelegate();
    /// <summary>
    /// Returning false makes Start skip the RPC and report success without changing the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

    public ClaimDelayedPurchaseService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    void UpdateDomain(Protos.ClaimDelayedPurchaseRequest request, Protos.ClaimDelayedPurchaseResponse response, byte[] resultBytes)
    {
        // UpdateFromInventoryDelta takes a list, so the single PurchasedResult delta is wrapped in
        // a one-element list.
        List<Protos.InventoryDelta> inventoryDeltas = new List<Protos.InventoryDelta>();
        inventoryDeltas.Add(response.PurchasedResult);
        List<UnitDO> packUnits = new List<UnitDO>();
        foreach (Protos.Unit proto in response.PurchasedResult.Unit)
        {
            UnitDO unitDO = UnitUtil.CreateUnitDO(proto);
            packUnits.Add(unitDO);
        }
        // Units are grouped and sorted by the helper, then reversed, so PackContents.Units holds
        // the helper's order backwards.
        packUnits = UnitUtil.GroupSortHelper(packUnits);
        packUnits.Reverse();
        _domain.PackContents.Units = packUnits;
        
        List<RuneDO> packRunes = new List<RuneDO>();
        foreach (Protos.Rune proto in response.PurchasedResult.Rune)
        {
            RuneDO runeDO = RuneUtil.CreateRuneDO(proto);
            packRunes.Add(runeDO);
        }
        // Runes keep the order the server sent; unlike units, they are not sorted.
        _domain.PackContents.Runes = packRunes;
        foreach (Protos.GalleryEntry galleryEntry in response.GalleryEntry)
        {
            // Gallery IDs are strings parsed to the int key of UnitDefinitions; int.Parse throws
            // on a non-numeric ID.
            UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
            unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
        }

        _domain.Player.UpdateFromInventoryDelta(inventoryDeltas);
        // VIP end times are taken from response.Inventory rather than from the purchase delta, and
        // all three tiers are overwritten.
        _domain.Player.VIPBronzeEndTime = response.Inventory.VipBronzeEnd;
        _domain.Player.VIPSilverEndTime = response.Inventory.VipSilverEnd;
        _domain.Player.VIPGoldEndTime = response.Inventory.VipGoldEnd;
        // Store is optional in the response; when it is absent, the store items in the domain are
        // left as they were.
        if (response.Store != null)
        {
            _getStoreHelper.UpdateDomain(response.Store.StoreItem, response.Store.StoreVersion);
        }
        _domain.InterstitialMessages.ForceRefreshFromServerOnNextAttempt();
    }

    ~ClaimDelayedPurchaseService()
    {
        updateDomainHook = (a, b, e) => {};
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimDelayedPurchaseRequest request)
    {
        Start(serviceActions, request);
    }

    void Start(ServiceActions serviceActions, Protos.ClaimDelayedPurchaseRequest request)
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

            requestTask = StoreRpc.ClaimDelayedPurchase(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    void Succeeded(StoreRpc.ClaimDelayedPurchaseResponseTask response)
    {
        // The domain is updated before actions.Succeeded, so the caller already sees the new pack
        // contents and inventory.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// retryCount is passed by reference so the handler can count attempts; RetrySucceeded resends
    /// through Start, and RetryFailed passes the message to actions.Failed.
    /// </summary>
    void Failed(StoreRpc.ClaimDelayedPurchaseResponseTask response)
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

    void Completed(StoreRpc.ClaimDelayedPurchaseResponseTask response)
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
    /// Reached only when useServerHook returns false: success and completion are reported with no
    /// server call or domain update.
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
