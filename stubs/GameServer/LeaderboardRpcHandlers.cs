// Stand-in for the game's server: the leaderboard calls (LeaderboardRpc).
using System.Collections.Generic;
using Protos;

/// <summary>
/// The data file's players and the player, ranked by trophies; the guilds ranked by members.
/// </summary>
public class LeaderboardRpcHandlers
{
	private readonly GameState _state;

	public LeaderboardRpcHandlers(GameState state)
	{
		_state = state;
	}

	public LeaderboardResponse getLeaderboard(LeaderboardRequest request)
	{
		PlayerResponse player = _state.Player;
		List<LeaderboardPlayer> players = new List<LeaderboardPlayer>(_state.Data.Leaderboard);
		players.Add(new LeaderboardPlayer { Id = player.Id, FullName = player.Name, Level = player.Level, PlayerXp = player.Xp, SquadXp = player.Trophies });
		players.Sort((a, b) => b.SquadXp.CompareTo(a.SquadXp));
		return Page(players, request);
	}

	public LeaderboardResponse getGuildLeaderboard(LeaderboardRequest request)
	{
		List<LeaderboardPlayer> guilds = _state.Data.Guilds.ConvertAll(g => new LeaderboardPlayer { Id = g.Id, FullName = g.Name, SquadXp = g.Members.Count, GuildIcon = g.Icon });
		guilds.Sort((a, b) => b.SquadXp.CompareTo(a.SquadXp));
		LeaderboardResponse response = Page(guilds, request);
		if (_state.Player.GuildData != null)
		{
			response.GuildMembers.AddRange(_state.Player.GuildData.Members.ConvertAll(m => new LeaderboardPlayer { Id = m.Id, FullName = m.Name, Level = m.PlayerLevel, PlayerXp = m.PlayerLevel }));
		}
		return response;
	}

	/// <summary>
	/// Ranks from 0 in order, then the page from Start (all when Limit is 0).
	/// </summary>
	private static LeaderboardResponse Page(List<LeaderboardPlayer> ranked, LeaderboardRequest request)
	{
		LeaderboardResponse response = new LeaderboardResponse { TotalCount = ranked.Count };
		for (int rank = 0; rank < ranked.Count; rank++)
		{
			ranked[rank].Rank = rank;
			if (rank >= request.Start && (request.Limit == 0 || rank < request.Start + request.Limit))
			{
				response.Player.Add(ranked[rank]);
			}
		}
		return response;
	}
}
