/*
 * Sends a request to unlock a Nexus event to the server and, on success, applies the result to the
 * local domain before telling the caller. Call goes to Start, which stores the caller's actions
 * and request and subscribes to the RPC task's Succeeded, Failed and Completed events. Start
 * ignores new calls while a task is pending. Succeeded runs UpdateDomain and then the caller's
 * Succeeded. Failed hands off to the error handler, whose retry restarts the same request.
 * Completed unsubscribes and clears the task.
 */
using System;
using Protos;

public class UnlockNexusEventService : Service
{
    private ServiceActions actions;

	private UnlockNexusEventRequest originalRequest;

	private PlayerRpc.UnlockNexusEventResponseTask requestTask;

	private int retryCount;

	// Members
	public delegate bool ReturnsBoolDelegate ();

	// Fields
	private Action<UnlockNexusEventRequest, UnlockNexusEventResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => {
		return true;
	};

	#region Service
	public UnlockNexusEventService ()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain (UnlockNexusEventRequest request, UnlockNexusEventResponse response, byte[] resultBytes)
	{
        // Update NEXUS event DO
        NexusMapEventDO mapEvent = _domain.NexusMapEventCollection.FindNexusMapEvent (response.NexusEventId);
        // The unlock time comes from the server, but RemainingRuns is reset to the event's
        // configured post-unlock allowance rather than taken from the response.
        mapEvent.MostRecentUnlockedTime = response.TimeUnlockedUnixTime;
        mapEvent.RemainingRuns = mapEvent.AvailableRunsAfterUnlock;

        // Update player wallet with remaining item
		_domain.Player.Wallet [response.InvItemId] = response.InvItemQty;

        // Update the NexusMaps DOs belonging to the new Nexus Event so they're locked
        foreach ( NexusMapDO map in mapEvent.Maps )
        {
            // Every map of the event has its progress reset, so the event starts over after each
            // unlock.
            map.ResetProgressNexus ();
        }

		// Telemetry reports the event's configured unlock cost, not the wallet quantity returned
		// in the response.
		var itemId = mapEvent.UnlockedByItemId.ToString();
		var itemQty = mapEvent.UnlockedByItemQuantity.ToString();
		var location = mapEvent.Id;

        _synergyProxy.SendGameTelemetryEvent( (int)TelEventId.EventPurchased, TelEventAttr.MysteryBoxId, itemId, TelEventAttr.EventId, location, TelEventAttr.MysteryBoxAmt, itemQty);
	}

	~UnlockNexusEventService ()
	{
		this.updateDomainHook = delegate
		{
		};
	}

	public void Call (ServiceActions serviceActions, UnlockNexusEventRequest request)
	{
		Start (serviceActions, request);
	}

	private void Start (ServiceActions serviceActions, UnlockNexusEventRequest request)
	{
		this.retryCount = 0;

		// If a request is already in flight, this call does nothing. The new request and actions
		// are dropped, and their callbacks never fire.
		if (this.requestTask != null)
		{
			return;
		}


		this.actions = serviceActions;

		if (this.useServerHook())
		{
			this.originalRequest = request;
			this.requestTask = PlayerRpc.UnlockNexusEvent (request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded ();
		}
	}

	private void Succeeded (PlayerRpc.UnlockNexusEventResponseTask response)
	{
		this.updateDomainHook (this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded.Invoke ();
	}

	private void Failed (PlayerRpc.UnlockNexusEventResponseTask response)
	{
		(this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError (ref this.retryCount, response, new Action (RetrySucceeded), new Action<string> (RetryFailed));
	}

	private void RetrySucceeded ()
	{
		this.retryCount = 0;
		Start (this.actions, this.originalRequest);
	}

	private void RetryFailed (string message)
	{
		this.actions.Failed.Invoke (message);
	}

	private void Completed (PlayerRpc.UnlockNexusEventResponseTask response)
	{
		// Actions is copied before cleanup so the caller's Completed still runs after the task
		// reference is cleared. The this.actions field itself stays set.
		var actions = this.actions;

		this.requestTask.Succeeded -= Succeeded;
		this.requestTask.Failed -= Failed;
		this.requestTask.Completed -= Completed;
		this.requestTask = null;

		actions.Completed.Invoke ();
	}

	private void ImmediatelySucceeded ()
	{
		this.actions.Succeeded.Invoke ();
		ImmediatelyCompleted ();
	}

	private void ImmediatelyCompleted ()
	{
		var actions = this.actions;
		this.requestTask = null;
		this.actions = null;
		actions.Completed.Invoke ();
	}
	#endregion
}
