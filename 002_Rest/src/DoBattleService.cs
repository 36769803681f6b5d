/*
 * Sends a PVP battle request and has the battle helper update the domain in PVP mode from the
 * reply. It then reports a won or lost telemetry event built from the stored battle result. Start
 * sends at most one request at a time. Succeeded applies the reply and then notifies the caller,
 * and Failed goes to the error handler with retry callbacks. Completed unhooks the task and clears
 * it.
 */
using System;
using UnityEngine;
using Debug=Log;

public class DoBattleService : Service {
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private DoBattleHelper _doBattleHelper;

    private ServiceActions actions;
    private Protos.BattleRequest originalRequest;
    private BattleRpc.BattleResponseTask requestTask;
    private int retryCount;
    private System.Action<Protos.BattleRequest, Protos.BattleResponse, byte[]> updateDomainHook =
        (request, response, resultBytes) => {};
    private ReturnsBoolDelegate useServerHook = () => true;
    
    public DoBattleService() {
      updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.BattleRequest request, Protos.BattleResponse response, byte[] resultBytes) {
      _doBattleHelper.UpdateDomain(request, response, BattleMode.PVP);
      // Telemetry reads the result the helper left in the domain, so it is skipped when there is
      // none.
      if(_domain.BattleResult!=null)
        LogBattleTelemetry(_domain.BattleResult);
    }

    private void LogBattleTelemetry(BattleResultDO battleResult) {

      // Flags are sent as "1" or "0"; e.g. a faction bonus of 10 percent gives "1", while 0 gives
      // "0".
      int increasedStatsPvp = 0;
      if(UnitFactionUtil.GetGroupFaction().factionBonusPercent>0) { increasedStatsPvp = 1; }

      // Two awarded runes give "1"; no runes give "0".
      int isRuneAwarded = battleResult.Runes.Count > 0 ? 1 : 0;

      int trophyDelta = battleResult.TrophyDelta;

      // Any outcome other than WIN, not only a loss, is reported as an attack lost.
      if(battleResult.Result == Protos.Outcome.WIN) {
        _synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kAttackWon)),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackWon_IsPvpFactionBonusActive)),
          increasedStatsPvp.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackWon_IsRuneAwarded)),
          isRuneAwarded.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackWon_TrophyDelta)),
          trophyDelta.ToString());
      } else {
        _synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kAttackLost)),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackLost_IsPvpFactionBonusActive)),
          increasedStatsPvp.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackLost_IsRuneAwarded)),
          isRuneAwarded.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kAttackLost_TrophyDelta)),
          trophyDelta.ToString());
      }
    }

    ~DoBattleService() {
      updateDomainHook = (request, response, resultBytes) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.BattleRequest request) {
      Start(serviceActions, request);
    }
  
    /// <summary>
    /// requestTask doubles as the busy flag: it is set here and cleared only in Completed or
    /// ImmediatelyCompleted.
    /// </summary>
    private void Start(ServiceActions serviceActions, Protos.BattleRequest request) {
      retryCount = 0;
      if (requestTask != null) { return; }
      actions = serviceActions;
      
      if (useServerHook()) {
        originalRequest = request;
        requestTask = BattleRpc.DoBattle(request, serviceActions);
        requestTask.Succeeded += Succeeded;
        requestTask.Failed += Failed;
        requestTask.Completed += Completed;
      } else {
        ImmediatelySucceeded();
      }
    }
    
    /// <summary>
    /// The domain and telemetry are updated before actions.Succeeded, so the caller sees the new
    /// battle result when notified.
    /// </summary>
    private void Succeeded(BattleRpc.BattleResponseTask response) {
      updateDomainHook(originalRequest, response.Result, response.ResultBytes);
      actions.Succeeded();
    }
  
    private void Failed(BattleRpc.BattleResponseTask response) {
      (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }
    
    private void RetrySucceeded() {
      retryCount = 0;
      Start(actions, originalRequest);
    }
    
    /// <summary>
    /// Forwards the error handler's message to the caller's failure callback.
    /// </summary>
    private void RetryFailed(string message) {
      actions.Failed(message);
    }
    
    /// <summary>
    /// Reads actions.Completed first and clears requestTask before invoking it, so a new battle can
    /// be started from that callback.
    /// </summary>
    private void Completed(BattleRpc.BattleResponseTask response) {
      System.Action serviceCompleted = actions.Completed;
      requestTask.Succeeded -= Succeeded;
      requestTask.Failed -= Failed;
      requestTask.Completed -= Completed;
      requestTask = null;
      serviceCompleted();
    }
    
    private void ImmediatelySucceeded() {
      actions.Succeeded();
      ImmediatelyCompleted();
    }
    
    private void ImmediatelyCompleted() {
      System.Action serviceCompleted = actions.Completed;
      requestTask = null;
      actions = null;
      serviceCompleted();
    }
  }
