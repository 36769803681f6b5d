/*
 * Sends a request that merges seed units into a target unit, then rebuilds the roster entry from
 * the server's reply and reports telemetry. Call hands off to Start, which keeps one request in
 * flight at a time and subscribes Succeeded, Failed and Completed to the returned task. Succeeded
 * applies the reply through updateDomainHook before telling the caller. Failed passes retryCount
 * and the two retry callbacks to the error handler. Completed unsubscribes and clears requestTask
 * so a later Call can send again, while actions and originalRequest carry the caller's callbacks
 * and request across these steps.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Text;
using Debug=Log;

public class ConsumeUnitsService : Service {
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private MissionsHelper _missionsHelper;
    private ServiceActions actions;
    private Protos.ConsumeUnitsRequest originalRequest;
    private UnitRpc.ConsumeUnitsResponseTask requestTask;
    private int retryCount;
    /// <summary>
    /// Starts as a no-op and is set to UpdateDomain by the constructor; Succeeded reaches the
    /// domain update only through this field.
    /// </summary>
    private System.Action<Protos.ConsumeUnitsRequest, Protos.ConsumeUnitsResponse, byte[]> updateDomainHook =
        (request, response, resultBytes) => {};
    /// <summary>
    /// As initialized this returns true, so Start sends the request; if it returned false, Start
    /// would report success and completion without contacting the server or touching the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;
    
    public ConsumeUnitsService() {
      updateDomainHook = UpdateDomain;
    }

    /// <summary>
    /// Expects the request's target and every seed id to still be in the roster, since their fields
    /// are read without a null check.
    /// </summary>
    private void UpdateDomain(Protos.ConsumeUnitsRequest request, Protos.ConsumeUnitsResponse response, byte[] resultBytes) {
      UnitDO consumer = UnitUtil.CreateUnitDO(response.Unit);
      _synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kConsumedUnit)),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kConsumedUnit_UnitId)),
        consumer.UnitDefinitionId.ToString(),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kConsumedUnit_UnitLevel)),
        consumer.Level.ToString(),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kConsumedUnit_CritChance)),
        consumer.CritChance.ToString());

  	  //Before removing the old unit from the roster, store some data off for telemetry
  	  UnitDO target = _domain.Roster.GetUnitByUuid(request.TargetId);
  	  // Read now because the target is deleted below; the XP gain is measured against this value,
  	  // and target also keeps the old promotion level for the comparison further down.
  	  int oldTargetXpVal = target.Xp;

      //Remove the consumed units from the roster and add the changed one back
      _domain.Roster.SuspendChangeEvents = true;
      _domain.Roster.DeleteUnitByUuid(request.TargetId);
      StringBuilder seedString = new StringBuilder();
      bool isSeedStringStarted = false;
      // Builds a comma-separated list of consumed definition ids, e.g. seeds with definition ids
      // 12 and 7 give "12,7"; the flag keeps a comma off the front.
      foreach (string seedId in request.SeedId) {
        // The unit is fetched before it is deleted so its definition and rarity can still be
        // reported after removal.
        UnitDO assetToConsume = _domain.Roster.GetUnitByUuid(seedId);
        _domain.Roster.DeleteUnitByUuid(seedId);
        if (isSeedStringStarted) {
          seedString.Append(",");
        }
        seedString.Append(assetToConsume.UnitDefinitionId);
        isSeedStringStarted = true;
        _synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kUnit_Used_For_Xp)),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnit_Used_For_Xp_UnitId)),
          assetToConsume.UnitDefinitionId.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnit_Used_For_Xp_Rarity)),
          assetToConsume.UnitDef.Rarity.ToString(),
          ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnit_Used_For_Xp_CommanderLevel)),
          _domain.Player.Level.ToString());
      }

      // The consumer built from the response takes the deleted target's place, carrying the
      // server's new XP and level.
      _domain.Roster.AddUnit(consumer, true);


      int newTargetXpVal = consumer.Xp;
      // Change events were held off across the deletions and the re-add and resume here, before
      // missions are updated.
      _domain.Roster.SuspendChangeEvents = false;
      _missionsHelper.UpdateMissionsFromProto(response.Achievement);

      // For example, a target at 150 XP that comes back at 400 gives a delta of 250.
      int increasedXpDelta = newTargetXpVal - oldTargetXpVal;

      _synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kXpIncreaseEnergy)),
				((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kXpIncreaseEnergy_TotalXpChange)),
				increasedXpDelta.ToString(),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kXpIncreaseEnergy_ConsumedUnits)),
        seedString.ToString(),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kXpIncreaseEnergy_CommanderLevel)),
        _domain.Player.Level.ToString());
	  
	  // target is the unit as it was before the merge, so a differing promotion level means this
	  // merge changed its promotion.
	  if (target.UnitDef.PromotionLevel != consumer.UnitDef.PromotionLevel) {
  				_synergyProxy.SendGameTelemetryEvent(((int)(SynergyTrackingEvents.EventId1Type.Enum.kUnitPromotion)),
				((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnitPromotion_UnitId)),
        consumer.UnitDefinitionId.ToString(),
              ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnitPromotion_CurrentUnitXpLevel)),
        consumer.Level.ToString(),
        ((SynergyTrackingEventKey)(SynergyTrackingEvents.EventId1Type.Enum.kUnitPromotion_UnitPromotionLevel)),
        consumer.UnitDef.PromotionLevel.ToString());
			}

        // Each gallery entry's Id is a string parsed as an integer to index the definitions;
        // int.Parse throws on a non-numeric id.
        foreach (Protos.GalleryEntry entry in response.GalleryEntry) {
            UnitDefinitionDO unitDefinition = _domain.UnitDefinitions.UnitDefinitions[int.Parse(entry.Id)];
            unitDefinition.ProcessGalleryEntry(entry, false);
        }
    }

    ~ConsumeUnitsService() {
      updateDomainHook = (request, response, resultBytes) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.ConsumeUnitsRequest request) {
      Start(serviceActions, request);
    }
  
    private void Start(ServiceActions serviceActions, Protos.ConsumeUnitsRequest request) {
      retryCount = 0;
      // The counter is reset before this check, so a call made while a request is pending clears
      // it but sends nothing.
      if (requestTask != null) { return; }
      actions = serviceActions;
      
      if (useServerHook()) {
        // Saved so Succeeded and RetrySucceeded work with this same request.
        originalRequest = request;
        requestTask = UnitRpc.ConsumeUnits(request, serviceActions);
        requestTask.Succeeded += Succeeded;
        requestTask.Failed += Failed;
        requestTask.Completed += Completed;
      } else {
        ImmediatelySucceeded();
      }
    }
    
    private void Succeeded(UnitRpc.ConsumeUnitsResponseTask response) {
      updateDomainHook(originalRequest, response.Result, response.ResultBytes);
      actions.Succeeded();
    }
  
    private void Failed(UnitRpc.ConsumeUnitsResponseTask response) {
      (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }
    
    /// <summary>
    /// Zeroes the count and sends the saved request again through Start, which does nothing if
    /// requestTask has not yet been cleared.
    /// </summary>
    private void RetrySucceeded() {
      retryCount = 0;
      Start(actions, originalRequest);
    }
    
    private void RetryFailed(string message) {
      actions.Failed(message);
    }
    
    private void Completed(UnitRpc.ConsumeUnitsResponseTask response) {
      // The callback is captured and requestTask cleared before it runs, so the caller may start a
      // new Call from inside it.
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
      // actions is nulled before the captured callback runs, which is why its Completed is read
      // first.
      System.Action serviceCompleted = actions.Completed;
      requestTask = null;
      actions = null;
      serviceCompleted();
    }
  }
