/*
 * Sends a squad update to the server and, on success, refreshes mission progress from the
 * achievements in the response. Start keeps the caller's actions and request and ignores new calls
 * while one is pending. Succeeded applies the response and then notifies the caller. Failed lets
 * the service error handler decide whether to rerun the stored request. Completed detaches the
 * handlers and clears the task so a later call can proceed.
 */
using System;
using Protos; 

public class UpdateSquadService : Service
{
    [Inject]
    private MissionsHelper _missionsHelper;

    private ServiceActions actions;

    private UpdateSquadRequest originalRequest;

    private UnitRpc.UpdateSquadResponseTask requestTask;

    private int retryCount;

    // Members
    public delegate bool ReturnsBoolDelegate();

    // Fields
    private Action<UpdateSquadRequest, UpdateSquadResponse, byte[]> updateDomainHook = delegate
    {
    };

    private ReturnsBoolDelegate useServerHook = () =>
    {
        return true;
    };

    #region Service
    public UpdateSquadService()
    {
        this.updateDomainHook = this.UpdateDomain;
    }

    private void UpdateDomain(UpdateSquadRequest request, UpdateSquadResponse response, byte[] resultBytes)
    {
        // The boolean returned by UpdateMissionsFromProto is ignored, so nothing is unlocked here.
        this._missionsHelper.UpdateMissionsFromProto(response.Achievement);
    }

    ~UpdateSquadService()
    {
        this.updateDomainHook = delegate
        {
        };
    }

    public void Call(ServiceActions serviceActions, UpdateSquadRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, UpdateSquadRequest request)
    {
        this.retryCount = 0;

        if (this.requestTask != null)
        {
            return;
        }

        this.actions = serviceActions;

        // useServerHook returns true as initialized, so the ImmediatelySucceeded branch runs only
        // if the hook is reassigned.
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = UnitRpc.UpdateSquad(request, serviceActions);
            this.requestTask.Succeeded += Succeeded;
            this.requestTask.Failed += Failed;
            this.requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(UnitRpc.UpdateSquadResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded.Invoke();
    }

    private void Failed(UnitRpc.UpdateSquadResponseTask response)
    {
        (this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref this.retryCount, response, new Action(RetrySucceeded), new Action<string>(RetryFailed));
    }

    private void RetrySucceeded()
    {
        this.retryCount = 0;
        // Start does nothing while requestTask is set, so this restart issues a new RPC only after
        // Completed has cleared the task.
        Start(this.actions, this.originalRequest);
    }

    private void RetryFailed(string message)
    {
        this.actions.Failed.Invoke(message);
    }

    private void Completed(UnitRpc.UpdateSquadResponseTask response)
    {
        var actions = this.actions;

        this.requestTask.Succeeded -= Succeeded;
        this.requestTask.Failed -= Failed;
        this.requestTask.Completed -= Completed;
        this.requestTask = null;

        actions.Completed.Invoke();
    }

    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded.Invoke();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        // This cleanup also clears actions, so the caller's Completed is invoked through the local
        // copy.
        var actions = this.actions;
        this.requestTask = null;
        this.actions = null;
        actions.Completed.Invoke();
    }
    #endregion
}
