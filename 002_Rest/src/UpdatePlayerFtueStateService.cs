/*
 * Reports first-time-user flow progress to the server and applies the returned achievements,
 * completion rewards and gallery entries to the local domain. Start sends the request unless one
 * is already pending. It also stores the request, because UpdateDomain reads the completion flags
 * from that stored request rather than from the response. Failed defers to the service error
 * handler, which may restart the same request through RetrySucceeded. Completed releases the task.
 */
using System;
using System.Collections.Generic;
using Protos;

public class UpdatePlayerFtueStateService : Service
{
    [Inject]
    private MissionsHelper _missionsHelper;

    private ServiceActions actions;

    private UpdateFtueStateRequest originalRequest;

    private PlayerRpc.UpdateFtueStateResponseTask requestTask;

    private int retryCount;

    // Members
    public delegate bool ReturnsBoolDelegate();

    // Fields
    private Action<UpdateFtueStateRequest, UpdateFtueStateResponse, byte[]> updateDomainHook = delegate
    {
    };

    private ReturnsBoolDelegate useServerHook = () =>
    {
        return true;
    };

    #region Service
    public UpdatePlayerFtueStateService()
    {
        this.updateDomainHook = this.UpdateDomain;
    }

    private void UpdateDomain(UpdateFtueStateRequest request, UpdateFtueStateResponse response, byte[] resultBytes)
    {
        // Missions are unlocked only when UpdateMissionsFromProto returns true. In that case every
        // achievement id in the response is passed on, not only the ones that changed.
        if (this._missionsHelper.UpdateMissionsFromProto(response.Achievement))
        {
            // Unlock missions
            List<string> ids = new List<string>();
            foreach (Achievement achievement in response.Achievement)
            {
                ids.Add(achievement.Id);
            }
            this._missionsHelper.UnlockAchievementsForMissionIds(ids);
        }

        // The reward message may be absent. When it is present, each unit becomes a domain object
        // added to the roster and each rune a domain object added to the rune collection.
        if (response.FtueCompleteReward != null)
        {
            foreach (Unit unit in response.FtueCompleteReward.Unit)
            {
                _domain.Roster.AddUnit(UnitUtil.CreateUnitDO(unit), true);
            }

            foreach (Rune rune in response.FtueCompleteReward.Rune)
            {
                this._domain.Runes.AddRune(RuneUtil.CreateRuneDO(rune));
            }
        }

        foreach (GalleryEntry entry in response.GalleryEntry)
        {
            // Gallery entry ids arrive as strings and are used as integer keys into
            // UnitDefinitions. int.Parse throws FormatException for an id that isn't a decimal
            // integer, and the rest of this update, including the caller's Succeeded, then does
            // not run.
            UnitDefinitionDO definition = this._domain.UnitDefinitions.UnitDefinitions[int.Parse(entry.Id)];
            definition.ProcessGalleryEntry(entry, false);
        }

        // These flags come from the request the client sent. They are only ever set to true here,
        // never cleared.
        if (request.FtueCompleteFortify)
        {
            this._domain.Player.FtueCompleteFortify = true;
        }

        if (request.FtueCompleteConsume)
        {
            this._domain.Player.FtueCompleteConsume = true;
        }
    }

    ~UpdatePlayerFtueStateService()
    {
        this.updateDomainHook = delegate
        {
        };
    }

    public void Call(ServiceActions serviceActions, UpdateFtueStateRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, UpdateFtueStateRequest request)
    {
        // retryCount is reset on every start, so the error handler sees a count of 0 for each
        // request, including restarts from RetrySucceeded.
        this.retryCount = 0;

        if (this.requestTask != null)
        {
            return;
        }


        this.actions = serviceActions;

        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = PlayerRpc.UpdateFtueState(request, serviceActions);
            this.requestTask.Succeeded += Succeeded;
            this.requestTask.Failed += Failed;
            this.requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.UpdateFtueStateResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded.Invoke();
    }

    /// <summary>
    /// The injected handler is used when present; otherwise one is fetched from the injector.
    /// retryCount is passed by reference so the handler can update it across attempts.
    /// </summary>
    private void Failed(PlayerRpc.UpdateFtueStateResponseTask response)
    {
        (this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref this.retryCount, response, new Action(RetrySucceeded), new Action<string>(RetryFailed));
    }

    private void RetrySucceeded()
    {
        this.retryCount = 0;
        Start(this.actions, this.originalRequest);
    }

    private void RetryFailed(string message)
    {
        this.actions.Failed.Invoke(message);
    }

    private void Completed(PlayerRpc.UpdateFtueStateResponseTask response)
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
        var actions = this.actions;
        this.requestTask = null;
        this.actions = null;
        actions.Completed.Invoke();
    }
    #endregion
}
