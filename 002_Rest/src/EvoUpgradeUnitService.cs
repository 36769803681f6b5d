/*
 * Sends an evolution upgrade for one unit through UnitRpc and, on success, applies the result to
 * the shared domain before telling the caller. The update covers gallery entries, mission
 * progress, the upgraded unit and a one-tome charge. Start, Succeeded, Failed, Completed and the
 * retry callbacks follow one flow: one request in flight at a time, the stored original request
 * resent on retry, and instant success without a server call when useServerHook returns false.
 */
using Protos;
using System;
using UnityEngine;

public class EvoUpgradeUnitService : Service
{
    [Inject]
    private MissionsHelper m_missionsHelper;
    private Action<EvoUpgradeUnitRequest, EvoUpgradeUnitResponse, byte[]> updateDomainHook = (request, response, resultBytes)=>{};
    private ReturnsBoolDelegate useServerHook = ()=>{ return true; };
    private ServiceActions actions;
    private EvoUpgradeUnitRequest originalRequest;
    private UnitRpc.EvoUpgradeUnitResponseTask requestTask;
    private int retryCount;

    public EvoUpgradeUnitService()
    {
        this.updateDomainHook = new Action<EvoUpgradeUnitRequest, EvoUpgradeUnitResponse, byte[]>(this.UpdateDomain);
    }
    
    /// <summary>
    /// Each gallery entry id is a string parsed to an int to index the unit definitions; int.Parse
    /// throws FormatException on a non-numeric id, which aborts the rest of the update. The roster
    /// entry named by request.UnitId is swapped for the unit built from the response. The wallet's
    /// Tome count, indexed by the enum's int value, then drops by exactly one per successful
    /// upgrade, whatever the response says.
    /// </summary>
    private void UpdateDomain(EvoUpgradeUnitRequest request, EvoUpgradeUnitResponse response, byte[] resultBytes)
    {
        foreach (GalleryEntry galleryEntry in response.GalleryEntry)
        {
            UnitDefinitionDO unitDefinitionDO = this._domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
            unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
        }
        this.m_missionsHelper.UpdateMissionsFromProto(response.Achievement);
        this._domain.Roster.EvoUpgradeUnit(request.UnitId, UnitUtil.CreateUnitDO(response.Unit));
        this._domain.Player.Wallet[(int)CurrencyEnum.Tome]--;
    }

    ~EvoUpgradeUnitService()
    {
        this.updateDomainHook = new Action<EvoUpgradeUnitRequest, EvoUpgradeUnitResponse, byte[]>((a, b, e) => {});
    }

    public void Call(ServiceActions serviceActions, EvoUpgradeUnitRequest request)
    {
        this.Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, EvoUpgradeUnitRequest request)
    {
        this.retryCount = 0;
        // Overlapping calls are ignored: a second call while a request is pending keeps the first
        // caller's actions.
        if (this.requestTask != null)
        {
            return;
        }
        this.actions = serviceActions;
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = UnitRpc.EvoUpgradeUnit(request, serviceActions);
            this.requestTask.Succeeded += new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Succeeded);
            this.requestTask.Failed += new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Failed);
            this.requestTask.Completed += new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Completed);
        }
        else
        {
            this.ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// Domain changes, including the tome charge, run before the caller's Succeeded callback.
    /// </summary>
    private void Succeeded(UnitRpc.EvoUpgradeUnitResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded();
    }

    private void Failed(UnitRpc.EvoUpgradeUnitResponseTask response)
    {
        (this._serviceErrorHandler?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError<UnitRpc.EvoUpgradeUnitResponseTask>(ref this.retryCount, response, new Action(this.RetrySucceeded), new Action<string>(this.RetryFailed));
    }

    private void RetrySucceeded()
    {
        this.retryCount = 0;
        this.Start(this.actions, this.originalRequest);
    }

    private void RetryFailed(string message)
    {
        this.actions.Failed(message);
    }

    /// <summary>
    /// Handlers are detached and the task is cleared before the captured Completed callback runs,
    /// so that callback may start another upgrade.
    /// </summary>
    private void Completed(UnitRpc.EvoUpgradeUnitResponseTask response)
    {
        Action completed = this.actions.Completed;
        this.requestTask.Succeeded -= new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Succeeded);
        this.requestTask.Failed -= new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Failed);
        this.requestTask.Completed -= new Action<UnitRpc.EvoUpgradeUnitResponseTask>(this.Completed);
        this.requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded();
        this.ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completed = this.actions.Completed;
        this.requestTask = null;
        this.actions = null;
        completed();
    }
    
    public delegate bool ReturnsBoolDelegate();
}
