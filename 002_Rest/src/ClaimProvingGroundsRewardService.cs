/*
 * Claims a proving grounds reward through one RPC, then applies the response locally and tells the
 * caller. Call forwards to Start, which sends the request, records it together with the caller's
 * ServiceActions, and hooks Succeeded, Failed and Completed onto the returned task. On success,
 * UpdateDomain runs through updateDomainHook to update missions, gallery entries and the player's
 * inventory and to send telemetry for awards and the event. A failure goes to a
 * ServiceErrorHandler, which answers through RetrySucceeded to send again or RetryFailed to give
 * up with a message. While requestTask is set Start accepts no new request; Completed clears it.
 */
using System;
using UnityEngine;



public class ClaimProvingGroundsRewardService : Service
{
    [Inject]
		private MissionsHelper _missionsHelper;
		
			[Inject]
			private TimeInfo _timeInfo;

    /// <summary>
    /// Callbacks of whoever called Start; every completion path uses them, and only
    /// ImmediatelyCompleted sets the field back to null.
    /// </summary>
    private ServiceActions actions;
    /// <summary>
    /// Read by Succeeded for the domain update and by RetrySucceeded to send the same request
    /// again.
    /// </summary>
    private Protos.ClaimProvingGroundsRewardRequest originalRequest;
    /// <summary>
    /// Set while a server call is outstanding; Start will not begin another until Completed nulls
    /// it.
    /// </summary>
    private PlayerRpc.ClaimProvingGroundsRewardResponseTask requestTask;
    /// <summary>
    /// Passed by ref into the error handler, which may change it between attempts; Start and
    /// RetrySucceeded reset it to zero.
    /// </summary>
    private int retryCount;

    /// <summary>
    /// Initialized as a no-op and replaced with UpdateDomain in the constructor; Succeeded only
    /// ever calls this field.
    /// </summary>
    private Action<Protos.ClaimProvingGroundsRewardRequest, Protos.ClaimProvingGroundsRewardResponse, byte[]> updateDomainHook = (a, b, c) => { };
    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Picks the server path or the local ImmediatelySucceeded path in Start; as initialized it
    /// returns true.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

	public ClaimProvingGroundsRewardService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Applies the response in this order: missions, gallery entries, inventory, award telemetry,
	/// then one event for request.EventId.
	/// </summary>
	private void UpdateDomain(Protos.ClaimProvingGroundsRewardRequest request, Protos.ClaimProvingGroundsRewardResponse response, byte[] resultBytes)
 {
		_missionsHelper.UpdateMissionsFromProto(response.Achievement);

		response.GalleryEntry.ForEach(galleryEntry =>
	     {
	         // A gallery id that int.Parse cannot read throws here, so the inventory step after
	         // this loop is not reached.
	         UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
	         unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
	     } );


     // The complete award list updates the player in this single call; the loops below only send
     // telemetry.
     _domain.Player.UpdateFromInventoryDelta(response.Award);

		// Per award: each rune and each unit is reported by definition id with fixed ID and
		// SourceType strings, then certain items are reported.
		response.Award.ForEach(a =>
		                       {
		                           a.Rune.ForEach(r =>
                            {
                                _synergyProxy.SendGameTelemetryEvent(SynergyTrackingEvent.EconomySourceType,
                                                                     SynergyTrackingEventKey.Name,
                                                                     r.RuneDefId,
                                                                     SynergyTrackingEventKey.ID, "PVP_Payout",
                                                                     SynergyTrackingEventKey.SourceType, "Awarded");
                            });

		                           a.Unit.ForEach(u =>
                            {

                                _synergyProxy.SendGameTelemetryEvent(SynergyTrackingEvent.EconomySourceType,
                                                                     SynergyTrackingEventKey.Name,
                                                                     u.DefinitionId.ToString(),
                                                                     SynergyTrackingEventKey.ID, "PVP_Payout",
                                                                     SynergyTrackingEventKey.SourceType, "Awarded");
                            });

                            a.Item.ForEach(item =>
                            {
                                // Items with Id 4 go out as GemsBuyEvent and items with Id 1 as
                                // GoldBuyEvent, quantity as text; items with other ids are not
                                // reported.
                                if (item.Id == 4)
                                {
                                    _synergyProxy.SendRequiredTelemetryEvent(SynergyTrackingEvent.GemsBuyEvent,
                                                                             SynergyTrackingEventKey.Quantity,
                                                                             item.Quantity.ToString(),
                                                                             SynergyTrackingEventKey.EventName,
                                                                             "PvE Payout", 
                        SynergyTrackingEventKey.Category, string.Empty);
                                }
                                if (item.Id == 1)
                                {
                                    _synergyProxy.SendRequiredTelemetryEvent(SynergyTrackingEvent.GoldBuyEvent,
                                                                             SynergyTrackingEventKey.Quantity,
                                                                             item.Quantity.ToString(),
                                                                             SynergyTrackingEventKey.EventName,
                                                                             "PvE Payout", 
                SynergyTrackingEventKey.Category, string.Empty);
                                }
                            });
                        } );


			// If no event matches the id, the final telemetry event is skipped.
			GameEventDO gameEvent = _domain.GameEvents.GetGameEventUsingId(request.EventId);
			if (gameEvent != null)
			{
				// Current time minus EndTime, divided by 86400d so the division is floating-point,
				// then floored: a gap of 300000 gives 3.47 and "3", and a gap of -20000 gives
				// -0.23 and "-1".
				string duration = Math.Floor(((_domain.DeviceInfo.ServerAdjustedCurrentTime - gameEvent.EndTime) / 86400d)).ToString();

				// Name carries the event id, Method the floored value and Category the player's
				// level.
				_synergyProxy.SendGameTelemetryEvent(SynergyTrackingEvent.GroupDisband, 
				SynergyTrackingEventKey.Name, request.EventId,
				SynergyTrackingEventKey.Method, duration,
				SynergyTrackingEventKey.Category, _domain.Player.Level.ToString());
			}

	}

    /// <summary>
    /// Called by the garbage collector on finalization; puts a no-op back into the hook.
    /// </summary>
    ~ClaimProvingGroundsRewardService()
    {
        updateDomainHook = (a, b, c) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimProvingGroundsRewardRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ClaimProvingGroundsRewardRequest request)
    {
        // Reset happens before the guard, so even a call turned away below zeroes the counter.
        retryCount = 0;

        // If a request is still pending, this call returns without storing its actions and its
        // caller gets no callbacks.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = PlayerRpc.ClaimProvingGroundsReward(request, serviceActions);
            // Each handler added here is removed in Completed along with the task reference.
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // Local path: no RPC and no UpdateDomain; the caller's Succeeded and Completed both
            // run synchronously inside Start.
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.ClaimProvingGroundsRewardResponseTask response)
    {
        // The domain update runs first, so the caller's Succeeded already sees the updated state.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// Routes the failure to the injected error handler, or to one taken from Injector if the field
    /// is null.
    /// </summary>
    private void Failed(PlayerRpc.ClaimProvingGroundsRewardResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Repeats the stored request with the stored actions; Start ignores it if requestTask is
        // still set.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.ClaimProvingGroundsRewardResponseTask response)
    {
        // The callback is taken before cleanup, and handlers are detached and requestTask cleared
        // before it runs, so a new Call from within it gets past the guard; actions is kept.
        Action completed = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        completed();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    /// <summary>
    /// Also nulls actions, which Completed does not; the callback is read first so it can still be
    /// called.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;

        completed();
    }
}
