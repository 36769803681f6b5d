/*
 * Claims the reward for a guild event through one RPC and, on success, applies the response to
 * local state before the caller's Succeeded callback. Start sends the request, stores it with the
 * caller's ServiceActions, and subscribes Succeeded, Failed and Completed on the returned task.
 * Succeeded calls UpdateDomain through updateDomainHook; that method updates missions, gallery
 * entries and the player's inventory, then sends telemetry about the awards and the event.
 * Failures pass to a ServiceErrorHandler, which replies through RetrySucceeded to send again or
 * RetryFailed to report the message. requestTask allows one request at a time: Start ignores calls
 * until Completed resets it.
 */
using System;
using UnityEngine;



public class ClaimGuildEventRewardService : Service
{
    [Inject]
	private MissionsHelper _missionsHelper;
	
		[Inject]
		private TimeInfo _timeInfo;

    /// <summary>
    /// Caller's callbacks for the current call; Start sets it and every completion path reads it,
    /// but only ImmediatelyCompleted clears it.
    /// </summary>
    private ServiceActions actions;
    /// <summary>
    /// Kept for two readers: Succeeded passes it to UpdateDomain and RetrySucceeded resends it.
    /// </summary>
    private Protos.ClaimGuildEventRewardRequest originalRequest;
    /// <summary>
    /// Non-null from the moment a server call is sent until Completed runs; Start returns early
    /// while it is set.
    /// </summary>
    private PlayerRpc.ClaimGuildEventRewardResponseTask requestTask;
    /// <summary>
    /// Given by ref to the error handler so it can read and change the value across attempts; Start
    /// and RetrySucceeded zero it.
    /// </summary>
    private int retryCount;

    /// <summary>
    /// A no-op until the constructor assigns UpdateDomain; Succeeded reaches the domain update only
    /// through this field.
    /// </summary>
    private Action<Protos.ClaimGuildEventRewardRequest, Protos.ClaimGuildEventRewardResponse, byte[]> updateDomainHook = (a, b, c) => { };
    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Decides whether Start sends the request or takes the local path; as initialized it returns
    /// true.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

	public ClaimGuildEventRewardService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Updates state in order, missions, gallery entries, inventory, then sends award telemetry and
	/// a final event keyed on request.EventId.
	/// </summary>
	private void UpdateDomain(Protos.ClaimGuildEventRewardRequest request, Protos.ClaimGuildEventRewardResponse response, byte[] resultBytes)
 {
		_missionsHelper.UpdateMissionsFromProto(response.Achievement);

		response.GalleryEntry.ForEach(galleryEntry =>
	     {
	         // int.Parse throws on a gallery id that is not a number, which stops the update
	         // before the inventory is touched.
	         UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
	         unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
	     } );


     // One call applies the full award list to the player; everything after it in this method
     // sends telemetry.
     _domain.Player.UpdateFromInventoryDelta(response.Award);

		// For each award, every rune and unit is reported by definition id with the same literal
		// ID and SourceType strings, followed by selected items.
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
                                // Only item Id 4 (reported as GemsBuyEvent) and item Id 1
                                // (reported as GoldBuyEvent) send anything, each with its quantity
                                // as text.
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


			// When the event is not found, the last telemetry event is not sent.
			GameEventDO gameEvent = _domain.GameEvents.GetGameEventUsingId(request.EventId);
			if (gameEvent != null)
			{
				// Now minus EndTime, divided by 86400 as a double and floored: a gap of 100000
				// gives 1.157 and "1", while a gap of -5000 gives -0.058 and "-1".
				string duration = Math.Floor(((_domain.DeviceInfo.ServerAdjustedCurrentTime - gameEvent.EndTime) / 86400d)).ToString();

				// Sends the event id as Name, the floored value as Method and the player's level
				// as Category.
				_synergyProxy.SendGameTelemetryEvent(SynergyTrackingEvent.GroupDisband, 
				SynergyTrackingEventKey.Name, request.EventId,
				SynergyTrackingEventKey.Method, duration,
				SynergyTrackingEventKey.Category, _domain.Player.Level.ToString());
			}

	}

    /// <summary>
    /// The garbage collector runs this when finalizing the instance; it resets the hook to a no-op.
    /// </summary>
    ~ClaimGuildEventRewardService()
    {
        updateDomainHook = (a, b, c) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimGuildEventRewardRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ClaimGuildEventRewardRequest request)
    {
        // Zeroed ahead of the guard, so a call that is rejected still resets the counter.
        retryCount = 0;

        // A call made while a request is pending is dropped here; its actions are never stored or
        // called.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = PlayerRpc.ClaimGuildEventReward(request, serviceActions);
            // Handlers are subscribed right after creation and all three are unsubscribed in
            // Completed.
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // No request is sent and UpdateDomain is skipped; Succeeded then Completed reach the
            // caller before Start returns.
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.ClaimGuildEventRewardResponseTask response)
    {
        // The domain is updated before the caller is told, so its Succeeded sees the new state.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// Passes the failed task to the injected error handler, falling back to Injector when none was
    /// injected.
    /// </summary>
    private void Failed(PlayerRpc.ClaimGuildEventRewardResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Resends originalRequest with the stored actions; this has no effect if requestTask has
        // not yet been cleared.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.ClaimGuildEventRewardResponseTask response)
    {
        // Captures the callback, detaches the handlers and clears requestTask before running it,
        // so a Call from inside the callback is accepted; actions is not cleared here.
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
    /// Clears actions as well as requestTask; the callback is captured first so it still runs
    /// afterwards.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;

        completed();
    }
}
