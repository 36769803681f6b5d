/*
 * Sends player updates to the server. From UpdateSynergyInfoOnGameServerIfNeeded, it also pushes
 * the Synergy ids held by the local proxy when the stored player record differs. Domain handling
 * is empty, so a successful RPC only triggers the caller's Succeeded and Completed actions. Start,
 * Failed, RetrySucceeded and Completed follow the same pattern as the other services: one pending
 * task at a time, errors routed through the service error handler, and handlers detached on
 * completion.
 */
using System;
using Protos;
using UnityEngine;

public class UpdatePlayerService : Service, ILoggable
{
	private ServiceActions actions;
	private PlayerUpdateRequest originalRequest;
	private PlayerRpc.PlayerUpdateResponseTask requestTask;

	// Members
	public delegate bool ReturnsBoolDelegate ();

	// Fields
	private Action<PlayerUpdateRequest, PlayerUpdateResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => {
		return true;
	};

	/// <summary>
	/// Instantiation and Callbacks
	/// </summary>
	public UpdatePlayerService ()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain (PlayerUpdateRequest request, PlayerUpdateResponse response, byte[] resultBytes)
	{
	}

	~UpdatePlayerService ()
	{
		this.updateDomainHook = delegate
		{
		};
	}

	/// <summary>
	/// PlayerUpdate Data Helpers
	/// </summary>
	private static readonly UpdatePlayerService _instance = new UpdatePlayerService(); // this allows us to log information from a static context

	/// <summary>
	/// Three guards run in order: no logged-in player, then either Synergy id missing, then an
	/// already matching id. Any of them ends the call without sending a request.
	/// </summary>
	public void UpdateSynergyInfoOnGameServerIfNeeded()
	{
		if(this._domain.Player == null || string.IsNullOrEmpty(this._domain.Player.Id)){ // this is only called after the user has logged in, if player id is null, something bad must have happened
			// Logging goes through the static instance created at type initialization, as every
			// log call in this method does.
			UpdatePlayerService._instance.Log("UpdateSynergyInfoOnGameServerIfNeeded: No user at the moment");
			return;
		}

		var currentSynergySellId = this._synergyProxy.GetSynergyID();
		var currentSynergySendbirdId = this._synergyProxy.GetSellID();
		if (string.IsNullOrEmpty (currentSynergySellId) || string.IsNullOrEmpty (currentSynergySendbirdId)) { // means Synergy hasn't been initialized yet
			UpdatePlayerService._instance.Log("UpdateSynergyInfoOnGameServerIfNeeded: No Synergy UID yet");
			return;
		}

		// Only the player's SynergyId is compared with the value from GetSynergyID. A match skips
		// the request.
		if (this._domain.Player.SynergyId == currentSynergySellId) {
			return;
		}
			
		// Every switch is on, so a failure of this background sync goes through the error
		// handler and can interrupt the player.
		Services.UpdatePlayer( new ServiceActions( succeeded: () => {
			// Both callbacks only log. This method reports the outcome of the update nowhere else.
			UpdatePlayerService._instance.Log("UpdateSynergyInfoOnGameServerIfNeeded: Synergy ID set on game server");
		}, failed: (string error) => {
			UpdatePlayerService._instance.Log("UpdateSynergyInfoOnGameServerIfNeeded: Error setting Synergy ID on game server. Error: " + error);
		}, expectsClientModification: true, handleModification: true, handleMapDataModification: true), 
			new PlayerUpdateRequest{ 
				SynergySellId = currentSynergySendbirdId
			}
			);

	}

	public void Call (ServiceActions serviceActions, PlayerUpdateRequest request)
	{
		Start (serviceActions, request);
	}

	/// <summary>
	/// RPC Handling
	/// </summary>
	private int retryCount;

	private void Start (ServiceActions serviceActions, PlayerUpdateRequest request)
	{
		this.retryCount = 0;

		// A second call while a request is pending returns here without storing its actions, so
		// its callbacks never run.
		if (this.requestTask != null)
		{
			return;
		}


		this.actions = serviceActions;

		if (this.useServerHook())
		{
			this.originalRequest = request;
			this.requestTask = PlayerRpc.UpdatePlayer (request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded ();
		}
	}

	private void Succeeded (PlayerRpc.PlayerUpdateResponseTask response)
	{
		// UpdateDomain does nothing, so the response body is not applied locally and only the
		// caller's Succeeded runs.
		this.updateDomainHook (this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded.Invoke ();

	}

	private void Failed (PlayerRpc.PlayerUpdateResponseTask response)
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

	private void Completed (PlayerRpc.PlayerUpdateResponseTask response)
	{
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
		// On this path there is no server round trip, so actions is cleared here as well, unlike
		// in Completed. The local copy keeps Completed callable after the clear.
		var actions = this.actions;
		this.requestTask = null;
		this.actions = null;
		actions.Completed.Invoke ();
	}
}
