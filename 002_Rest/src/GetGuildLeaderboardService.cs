/*
 * Requests a guild leaderboard and turns it into two domain tables: the overall guild ranking from
 * response.Player and a ranking of guild members from response.GuildMembers. On each success
 * UpdateDomain rebuilds both lists, links the board to the game event whose Id matches the
 * request, records the current row's rank and score, and may drop the last overall row. The
 * request lifecycle matches the sibling services: Start ignores calls while a task is pending,
 * Failed hands retry decisions to ServiceErrorHandler, and Completed detaches handlers and clears
 * the task.
 */
using System;
using System.Collections.Generic;
using Protos;

public class GetGuildLeaderboardService : Service
{
	public delegate bool ReturnsBoolDelegate ();

	private ServiceActions actions;

	private LeaderboardRequest originalRequest;

	private LeaderboardRpc.LeaderboardResponseTask requestTask;

	private int retryCount;

	private Action<LeaderboardRequest, LeaderboardResponse, byte[]> updateDomainHook = delegate { };

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetGuildLeaderboardService()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	/// <summary>
	/// Compares right to left, so members sort by PlayerXp in descending order and the highest XP
	/// comes first.
	/// </summary>
	private static int CompareLeaderboardPlayersBySquadXp(LeaderboardPlayer l, LeaderboardPlayer r)
	{
		return r.PlayerXp.CompareTo(l.PlayerXp);
	}

	private void UpdateDomain(LeaderboardRequest request, LeaderboardResponse response, byte[] resultBytes)
	{
		// Overall rows are matched against the guild's Id, while the member table below is matched
		// against the player's Id.
		string currentPlayerId = _domain.Player.Guild.Id;
		_domain.GuildLeaderboard.LeaderboardPlayers = new List<LeaderboardPlayerDO>();
		_domain.GuildLeaderboard.TotalCount = response.TotalCount;

		_domain.GuildMemberLeaderboard.LeaderboardPlayers = new List<LeaderboardPlayerDO>();
		_domain.GuildMemberLeaderboard.TotalCount = response.GuildMembers.Count;

		// The current active event is preferred when its Id matches; otherwise AllGameEvents is
		// scanned for the first match. If GameEvents is null or nothing matches,
		// AssociatedGameEvent keeps its earlier value, and the error below is logged only when
		// that value is null.
		if(_domain.GameEvents != null) {
			if(_domain.GameEvents.CurrentActiveEvent != null && _domain.GameEvents.CurrentActiveEvent.Id == request.EventId) {
				_domain.GuildLeaderboard.AssociatedGameEvent = _domain.GameEvents.CurrentActiveEvent;
			} else {
				for(int i = 0; i < _domain.GameEvents.AllGameEvents.Count; i++) {
					GameEventDO gameEvent = _domain.GameEvents.AllGameEvents[i];
					if(gameEvent.Id == request.EventId) {
						_domain.GuildLeaderboard.AssociatedGameEvent = gameEvent;
						break;
					}
				}
			}
		}
		if(_domain.GuildLeaderboard.AssociatedGameEvent == null) {
			this.LogError("While attempting to associate leaderboard with game event " + request.EventId + ", we were unable to find a record of that event.");
		}

		// Server ranks are zero-based, so adding 1 gives the displayed rank: server rank 0 shows
		// as 1.
		foreach (LeaderboardPlayer guildRow in response.Player) {
			_domain.GuildLeaderboard.LeaderboardPlayers.Add(new LeaderboardPlayerDO {
				Id = guildRow.Id,
				Name = guildRow.FullName,
				Trophies = guildRow.SquadXp,
				Rank = guildRow.Rank + 1,
				GuildIcon = guildRow.GuildIcon,
			});

			if(guildRow.Id == currentPlayerId) {
				_domain.GuildLeaderboard.PlayerRank = guildRow.Rank + 1;
				_domain.GuildLeaderboard.PlayerName = guildRow.FullName;

				// A non-empty EventId stores the score as banners; an empty one stores it as
				// trophies.
				if(request.EventId != string.Empty) {
					_domain.GuildLeaderboard.PlayerBanners = guildRow.SquadXp;
				} else {
					_domain.GuildLeaderboard.PlayerTrophies = guildRow.SquadXp;
				}
			}
		}

		if(response.GuildMembers != null) {
			// Sorting reorders the response's own list, which the ranking loop below relies on.
			response.GuildMembers.Sort(CompareLeaderboardPlayersBySquadXp);

			// Competition ranking: equal XP shares a rank, and the next lower XP takes its
			// position in the list. For XP 500, 500 and 300, the first gets rank 1, the second
			// keeps 1 because its XP is not lower, and the third gets position 3. prevXp starts at
			// int.MaxValue so the first member opens rank 1.
			int currentRank = 1;
			int itemPosition = 1;
			int prevXp = int.MaxValue;

			foreach (LeaderboardPlayer member in response.GuildMembers) {
				if(member.PlayerXp < prevXp) {
					currentRank = itemPosition;
					prevXp = member.PlayerXp;
				}
				itemPosition++;

				_domain.GuildMemberLeaderboard.LeaderboardPlayers.Add(new LeaderboardPlayerDO {
					Id = member.Id,
					Name = member.FullName,
					Trophies = member.PlayerXp,
					Rank = currentRank,
				});

				if(member.Id == _domain.Player.Id) {
					_domain.GuildMemberLeaderboard.PlayerRank = currentRank;
					_domain.GuildMemberLeaderboard.PlayerName = member.FullName;
					_domain.GuildMemberLeaderboard.PlayerBanners = member.PlayerXp;
				}
			}
		}


		// If the last row has the same rank as the current player and fewer rows arrived than
		// TotalCount, that row is removed. Example: 11 rows, TotalCount 500, last row rank 87 and
		// PlayerRank 87, so 10 rows remain.
		List<LeaderboardPlayerDO> players = _domain.GuildLeaderboard.LeaderboardPlayers;
		int lastItemIndex = players.Count - 1;
		if(lastItemIndex >= 0 && 
		   players[lastItemIndex].Rank == _domain.GuildLeaderboard.PlayerRank &&
		   players.Count != _domain.GuildLeaderboard.TotalCount) {
			players.RemoveAt(lastItemIndex);
		}

	}

	~GetGuildLeaderboardService()
	{
		this.updateDomainHook = delegate { };
	}

	public void Call(ServiceActions serviceActions, LeaderboardRequest request) 
	{
		this.Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, LeaderboardRequest request) 
	{
		this.retryCount = 0;
		if (this.requestTask != null) {
			return;
		}
		this.actions = serviceActions;
		if (this.useServerHook()) {
			this.originalRequest = request;
			this.requestTask = LeaderboardRpc.getGuildLeaderboard(request, serviceActions);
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
