/*
 * Fetches a leaderboard, optionally for a game event, and rebuilds the domain's player list from
 * it. UpdateDomain links the board to the matching game event, maps each row with a one-based rank
 * plus wins and losses, and records the current player's rank and score. For event boards it also
 * copies the server rank onto the event when the player is ranked in it. The RPC lifecycle matches
 * the sibling services: a pending task blocks new calls, failures go to ServiceErrorHandler for
 * retry, and Completed clears the task.
 */
using System;
using System.Collections.Generic;

public class GetLeaderboardService : Service
{
	public delegate bool ReturnsBoolDelegate ();

	private ServiceActions actions;

	private Protos.LeaderboardRequest originalRequest;

	private LeaderboardRpc.LeaderboardResponseTask requestTask;

	private int retryCount;

	private Action<Protos.LeaderboardRequest, Protos.LeaderboardResponse, byte[]> updateDomainHook = delegate { };

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetLeaderboardService()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain(Protos.LeaderboardRequest request, Protos.LeaderboardResponse response, byte[] resultBytes)
	{
		string currentPlayerId = _domain.Player.Id;
		_domain.Leaderboard.LeaderboardPlayers = new List<LeaderboardPlayerDO>();
		_domain.Leaderboard.TotalCount = response.TotalCount;

		// The active event wins when its Id matches; otherwise the first match in AllGameEvents is
		// used. An earlier association survives when nothing matches, and the error is logged only
		// if none exists.
		if(_domain.GameEvents != null) {
			if(_domain.GameEvents.CurrentActiveEvent != null && _domain.GameEvents.CurrentActiveEvent.Id == request.EventId) {
				_domain.Leaderboard.AssociatedGameEvent = _domain.GameEvents.CurrentActiveEvent;
			} else {
				for(int i = 0; i < _domain.GameEvents.AllGameEvents.Count; i++) {
					GameEventDO gameEvent = _domain.GameEvents.AllGameEvents[i];
					if(gameEvent.Id == request.EventId) {
						_domain.Leaderboard.AssociatedGameEvent = gameEvent;
						break;
					}
				}
			}
		}
		if(_domain.Leaderboard.AssociatedGameEvent == null) {
			this.LogError("While attempting to associate leaderboard with game event " + request.EventId + ", we were unable to find a record of that event.");
		}

		foreach (Protos.LeaderboardPlayer player in response.Player) {
			_domain.Leaderboard.LeaderboardPlayers.Add(new LeaderboardPlayerDO {
				Id = player.Id,
				Name = player.FullName,
				Trophies = player.SquadXp,
				Rank = player.Rank + 1,
				Wins = player.Wins,
				Losses = player.Losses,
			});

			if(player.Id == currentPlayerId) {
				_domain.Leaderboard.PlayerRank = player.Rank + 1;
				_domain.Leaderboard.PlayerName = player.FullName;

				// Event boards (non-empty EventId) store the score as banners and may update the
				// event; the global board stores it as trophies.
				if(request.EventId != string.Empty) {
					_domain.Leaderboard.PlayerBanners = player.SquadXp;

					// The lookup guards against a null GameEvents, and the event is updated only
					// when it is found and PlayerIsRanked is set.
					GameEventDO associatedGameEvent = _domain.GameEvents == null ? null : _domain.GameEvents.GetGameEventUsingId(request.EventId);
					if(associatedGameEvent != null && associatedGameEvent.PlayerIsRanked) {
						// The event gets the zero-based server rank, unlike PlayerRank above:
						// server rank 0 stores 0 here and 1 in PlayerRank.
						associatedGameEvent.PlayerRank = player.Rank;
					}
				} else {
					_domain.Leaderboard.PlayerTrophies = player.SquadXp;
				}
			}
		}


		// If the last row has the player's rank and fewer rows arrived than TotalCount, that row
		// is removed. Example: 21 rows, TotalCount 900, last row rank 150 and PlayerRank 150, so
		// 20 remain.
		List<LeaderboardPlayerDO> players = _domain.Leaderboard.LeaderboardPlayers;
		int lastItemIndex = players.Count - 1;
		if(lastItemIndex >= 0 && 
		   players[lastItemIndex].Rank == _domain.Leaderboard.PlayerRank &&
		   players.Count != _domain.Leaderboard.TotalCount) {
			players.RemoveAt(lastItemIndex);
		}
	}

	~GetLeaderboardService()
	{
		this.updateDomainHook = delegate { };
	}

	public void Call(ServiceActions serviceActions, Protos.LeaderboardRequest request) 
	{
		this.Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, Protos.LeaderboardRequest request) 
	{
		this.retryCount = 0;
		if (this.requestTask != null) {
			return;
		}
		this.actions = serviceActions;
		if (this.useServerHook()) {
			this.originalRequest = request;
			this.requestTask = LeaderboardRpc.getLeaderboard(request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		} else {
			this.ImmediatelySucceeded();
		}
	}

	private void Succeeded(LeaderboardRpc.LeaderboardResponseTask response)
	{
		this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded();
	}

	private void Failed(LeaderboardRpc.LeaderboardResponseTask response)
	{
		ServiceErrorHandler serviceErrorHandler = this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>();
		serviceErrorHandler.HandleServiceError(ref this.retryCount, response, this.RetrySucceeded, this.RetryFailed);
	}

	private void RetrySucceeded()
	{
		this.retryCount = 0;
		this.Start(this.actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		this.actions.Failed(message);
	}

	private void Completed(LeaderboardRpc.LeaderboardResponseTask response)
	{
		// The caller's completion runs after the handlers are detached and the task is nulled, so
		// it may start another Call.
		Action action = this.actions.Completed;
		this.requestTask.Succeeded -= Succeeded;
		this.requestTask.Failed -= Failed;
		this.requestTask.Completed -= Completed;
		this.requestTask = null;
		action();
	}

	private void ImmediatelySucceeded()
	{
		this.actions.Succeeded();
		this.ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		Action action = this.actions.Completed;
		this.requestTask = null;
		this.actions = null;
		action();
	}
}
