/*
 * Sends a PVP event battle request through BattleRpc and, on success, applies the response to the
 * shared domain before notifying the caller. The domain update records the event rank and sends
 * telemetry. Call runs Start, which stores the caller's ServiceActions and subscribes Succeeded,
 * Failed and Completed to the request task; Completed unsubscribes them and clears the task so a
 * new call can start. Failures go to the service error handler, which may call RetrySucceeded to
 * resend the stored original request or RetryFailed to report the message. When useServerHook
 * returns false, no request is sent and the caller gets Succeeded and Completed right away.
 */
using Protos;
using System;
using UnityEngine;

public class DoPVPEventService : Service
{
    [Inject]
    private DoBattleHelper _doBattleHelper;
    /// <summary>
    /// Starts as a no-op so the field is never null; the constructor swaps in UpdateDomain and the
    /// finalizer swaps a no-op back.
    /// </summary>
    private Action<BattleRequest, BattleResponse, byte[]> updateDomainHook = (request, response, resultBytes)=>{};
    /// <summary>
    /// Returns true unless replaced; when false, Start skips the server and reports success with no
    /// domain change.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = ()=>{ return true; };
    private ServiceActions actions;
    /// <summary>
    /// Kept so Succeeded can pass it to the domain update and RetrySucceeded can resend it.
    /// </summary>
    private BattleRequest originalRequest;
    /// <summary>
    /// Non-null while a request is in flight; Start checks it to refuse overlapping calls.
    /// </summary>
    private BattleRpc.BattleResponseTask requestTask;
    /// <summary>
    /// Passed by reference to the error handler, which may change it between attempts; Start resets
    /// it to zero.
    /// </summary>
    private int retryCount;

    public DoPVPEventService()
    {
        this.updateDomainHook = new Action<BattleRequest, BattleResponse, byte[]>(this.UpdateDomain);
    }
    
    /// <summary>
    /// Hands the response to the shared battle helper in PVP event mode first, so the BattleResult
    /// read next reflects this battle. It then copies the player's place and the ranked field size
    /// onto the event named in the request, looking that event up once per field.
    /// </summary>
    private void UpdateDomain(BattleRequest request, BattleResponse response, byte[] resultBytes)
    {
        this._doBattleHelper.UpdateDomain(request, response, BattleMode.PVP_EVENT);
        if (this._domain.BattleResult != null)
        {
            this.LogPVPEventTelemetry(this._domain.BattleResult);
        }
        this._domain.GameEvents.GetGameEventUsingId(request.EventId).PlayerRank = response.Result.PlayerRank.Place;
        this._domain.GameEvents.GetGameEventUsingId(request.EventId).TotalPlayers = response.Result.PlayerRank.Size;
    }
    
    /// <summary>
    /// Sends win/loss, bonus and reward telemetry for the finished battle. The outcome is coded as
    /// 1 for VICTORY and 0 for any other outcome, and the event id comes from the current active
    /// event, not from the request.
    /// </summary>
    private void LogPVPEventTelemetry(BattleResultDO battleResult)
    {
        int result = battleResult.Result != Outcome.VICTORY?0:1;
        this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_WIN_LOSS, SynergyTrackingEventKey.ARGUMENT1, result.ToString(), SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, this._domain.Player.Level.ToString());
        // Totals the player ids across all game changer effects; for example, effects with 3 and 2
        // ids give "5", and no effects give "0".
        int playerIdCount = 0;
        foreach (BattleResultGameChangerDO battleResultGameChangerDO in battleResult.GameChangerEffects)
        {
            playerIdCount += battleResultGameChangerDO.PlayerIds.Count;
        }
        this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_BONUS, SynergyTrackingEventKey.ARGUMENT1, result.ToString(), SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, playerIdCount.ToString());
        // One reward event is sent per unit award, rune award and currency award of each banner
        // award, so a banner with 2 units and 1 currency sends 3 events.
        foreach (GameEventAwardDO bannerAward in battleResult.EventBannerAchievementAwards)
        {
            for (int i = 0; i < bannerAward.UnitAwards.Count; i++)
            {
                this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_REWARD, SynergyTrackingEventKey.ARGUMENT1, "Unit: " + bannerAward.UnitAwards[i].UnitDefinitionId, SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, this._domain.Player.Level.ToString());
            }
            for (int j = 0; j < bannerAward.RuneAwards.Count; j++)
            {
                this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_REWARD, SynergyTrackingEventKey.ARGUMENT1, "Rune: " + bannerAward.RuneAwards[j].DefinitionId, SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, this._domain.Player.Level.ToString());
            }
            foreach (CurrencyRewardDO currencyRewardDO in bannerAward.Awards)
            {
                // The currency type is cast to CurrencyEnum for its name, which is followed by ":
                // " and the quantity.
                this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_REWARD, SynergyTrackingEventKey.ARGUMENT1, ((CurrencyEnum)currencyRewardDO.CurrencyType).ToString() + ": " + currencyRewardDO.Quantity.ToString(), SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, this._domain.Player.Level.ToString());
            }
        }
        // The XP bonus is reported only when positive; zero sends nothing.
        if (battleResult.XpBannerAwardBonus > 0)
        {
            this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_PVP_EVENT_REWARD, SynergyTrackingEventKey.ARGUMENT1, "XP: " + battleResult.XpBannerAwardBonus.ToString(), SynergyTrackingEventKey.ARGUMENT1, this._domain.GameEvents.CurrentActiveEvent.Id, SynergyTrackingEventKey.ARGUMENT1, this._domain.Player.Level.ToString());
        }
    }
    
    ~DoPVPEventService()
    {
        this.updateDomainHook = new Action<BattleRequest, BattleResponse, byte[]>((a, b, e) => {});
    }

    public void Call(ServiceActions serviceActions, BattleRequest request)
    {
        this.Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, BattleRequest request)
    {
        this.retryCount = 0;
        // A call made while a request is still pending returns here without storing its actions,
        // so only the first caller's callbacks fire.
        if (this.requestTask != null)
        {
            return;
        }
        this.actions = serviceActions;
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = BattleRpc.DoPVPEvent(request, serviceActions);
            this.requestTask.Succeeded += new Action<BattleRpc.BattleResponseTask>(this.Succeeded);
            this.requestTask.Failed += new Action<BattleRpc.BattleResponseTask>(this.Failed);
            this.requestTask.Completed += new Action<BattleRpc.BattleResponseTask>(this.Completed);
        }
        else
        {
            this.ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// The domain is updated before the caller hears of success, so its Succeeded handler sees the
    /// new state.
    /// </summary>
    private void Succeeded(BattleRpc.BattleResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded();
    }

    /// <summary>
    /// Uses the injected error handler or fetches one from the injector. The handler gets the retry
    /// counter by reference and chooses between RetrySucceeded and RetryFailed.
    /// </summary>
    private void Failed(BattleRpc.BattleResponseTask response)
    {
        (this._serviceErrorHandler?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError<BattleRpc.BattleResponseTask>(ref this.retryCount, response, new Action(this.RetrySucceeded), new Action<string>(this.RetryFailed));
    }

    /// <summary>
    /// Start returns early while requestTask is set, so the resend only goes out once Completed has
    /// cleared it.
    /// </summary>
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
    /// The caller's Completed callback is captured, then the three handlers are detached and the
    /// task is cleared before it runs, so the callback can start a new call. Removal works with
    /// fresh delegates because delegate equality compares target and method.
    /// </summary>
    private void Completed(BattleRpc.BattleResponseTask response)
    {
        Action completed = this.actions.Completed;
        this.requestTask.Succeeded -= new Action<BattleRpc.BattleResponseTask>(this.Succeeded);
        this.requestTask.Failed -= new Action<BattleRpc.BattleResponseTask>(this.Failed);
        this.requestTask.Completed -= new Action<BattleRpc.BattleResponseTask>(this.Completed);
        this.requestTask = null;
        completed();
    }

    /// <summary>
    /// Local path used when useServerHook is false: success, then completion, with no domain
    /// update.
    /// </summary>
    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded();
        this.ImmediatelyCompleted();
    }

    /// <summary>
    /// Clears both the task and the stored actions before invoking the captured callback.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = this.actions.Completed;
        this.requestTask = null;
        this.actions = null;
        completed();
    }
    
    public delegate bool ReturnsBoolDelegate();
}
