/*
 * Claims the reward for a game event through one RPC and, on success, applies the response to
 * local state before notifying the caller. Call hands off to Start, which sends the request, keeps
 * it with the caller's ServiceActions, and attaches Succeeded, Failed and Completed to the
 * returned task. Succeeded runs UpdateDomain through the updateDomainHook field, which updates
 * missions, gallery entries and the player's inventory and then sends telemetry for the awards and
 * the event. Failures go to a ServiceErrorHandler that answers through RetrySucceeded to resend or
 * RetryFailed to give up. Only one request runs at a time: requestTask blocks Start until
 * Completed clears it.
 */
using System;
using UnityEngine;



public class ClaimGameEventRewardService : Service
{
    [Inject]
	private MissionsHelper _missionsHelper;
	
		[Inject]
		private TimeInfo _timeInfo;

    /// <summary>
    /// Caller's callbacks for the call in progress; set in Start and read by every completion path,
    /// but cleared only by ImmediatelyCompleted.
    /// </summary>
    private ServiceActions actions;
    /// <summary>
    /// Kept so Succeeded can pass it to the domain update and RetrySucceeded can send it again.
    /// </summary>
    private Protos.ClaimGameEventRewardRequest originalRequest;
    /// <summary>
    /// Non-null while a server call is outstanding; Start refuses to begin another until Completed
    /// sets it back to null.
    /// </summary>
    private PlayerRpc.ClaimGameEventRewardResponseTask requestTask;
    /// <summary>
    /// Passed by ref to the error handler, which can read and change it between attempts; Start and
    /// RetrySucceeded set it to zero.
    /// </summary>
    private int retryCount;

    /// <summary>
    /// Starts as a no-op and is pointed at UpdateDomain by the constructor; Succeeded always calls
    /// through this field rather than calling UpdateDomain directly.
    /// </summary>
    private Action<Protos.ClaimGameEventRewardRequest, Protos.ClaimGameEventRewardResponse, byte[]> updateDomainHook = (a, b, c) => { };
    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Chooses between sending the request and the local path in ImmediatelySucceeded; as
    /// initialized here it returns true.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

	public ClaimGameEventRewardService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Applies a successful response in a fixed order: missions, then gallery entries, then the
	/// inventory delta, then telemetry for each award, and last an event keyed on the claimed event
	/// id from the request.
	/// </summary>
	private void UpdateDomain(Protos.ClaimGameEventRewardRequest request, Protos.ClaimGameEventRewardResponse response, byte[] resultBytes)
 {
		_missionsHelper.UpdateMissionsFromProto(response.Achievement);

		response.GalleryEntry.ForEach(galleryEntry =>
	     {
	         // Gallery ids arrive as strings; int.Parse throws on a non-numeric id, which ends the
	         // update before the inventory step.
	         UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
	         unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
	     } );


     // The whole award list is applied to the player in one call; the loops that follow only send
     // telemetry.
     _domain.Player.UpdateFromInventoryDelta(response.Award);

		// Each award reports every rune and every unit by its definition id, with the same literal
		// ID and SourceType values, and then selected items.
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
                                // Only items with Id 4 or Id 1 are reported, through GemsBuyEvent
                                // and GoldBuyEvent respectively, with the quantity as a string;
                                // any other id sends nothing.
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


			// A null lookup skips the final event.
			GameEventDO gameEvent = _domain.GameEvents.GetGameEventUsingId(request.EventId);
			if (gameEvent != null)
			{
				// The gap from EndTime to now, divided by 86400 and rounded down; the d suffix
				// makes the division floating-point, so a gap of 200000 gives 2.31 and "2", and a
				// gap of -10000 gives -0.116 and "-1".
				string duration = Math.Floor(((_domain.DeviceInfo.ServerAdjustedCurrentTime - gameEvent.EndTime) / 86400d)).ToString();

				// The event id, that floored value and the player's level go out as Name, Method
				// and Category.
				_synergyProxy.SendGameTelemetryEvent(SynergyTrackingEvent.GroupDisband, 
				SynergyTrackingEventKey.Name, request.EventId,
				SynergyTrackingEventKey.Method, duration,
				SynergyTrackingEventKey.Category, _domain.Player.Level.ToString());
			}

	}

    /// <summary>
    /// Runs only when the garbage collector finalizes the instance; it swaps the hook back to a
    /// no-op.
    /// </summary>
    ~ClaimGameEventRewardService()
    {
        updateDomainHook = (a, b, c) => { };
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimGameEventRewardRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.ClaimGameEventRewardRequest request)
    {
        // The counter is set to zero before the guard, so even a call rejected below resets it.
        retryCount = 0;

        // A second call while a request is outstanding returns here without storing its actions,
        // so that caller receives no callbacks.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            requestTask = PlayerRpc.ClaimGameEventReward(request, serviceActions);
            // The three handlers are attached right after the task is created and removed together
            // in Completed.
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // Local path: nothing is sent and UpdateDomain does not run; the caller gets Succeeded
            // and then Completed synchronously.
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.ClaimGameEventRewardResponseTask response)
    {
        // Domain state is updated before the caller's Succeeded runs, so the caller already sees
        // the new state.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// Uses the injected error handler, or one fetched from Injector when none is set.
    /// </summary>
    private void Failed(PlayerRpc.ClaimGameEventRewardResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Sends the stored request again with the stored actions; Start does nothing if
        // requestTask is still set at this point.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.ClaimGameEventRewardResponseTask response)
    {
        // The callback is read first, then the handlers are detached and requestTask cleared, and
        // only then is it run, so a new Call made from inside it passes Start's guard; actions
        // stays set here.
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
    /// Unlike Completed, this also clears actions, after capturing the callback so that it can
    /// still run.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;

        completed();
    }
}
