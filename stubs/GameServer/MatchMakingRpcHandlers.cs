// Stand-in for the game's server: the matchmaking calls (MatchMakingRpc).
using Protos;

/// <summary>
/// Every search, revenge or lookup finds the data file's opponent.
/// </summary>
public class MatchMakingRpcHandlers
{
	private const int REMAINING_NEXTS = 3;

	private readonly GameState _state;

	public MatchMakingRpcHandlers(GameState state)
	{
		_state = state;
	}

	public MatchMakingResponse findPlayer(MatchMakingRequest request)
	{
		MatchedPlayer opponent = _state.Data.Opponent;
		MatchMakingResponse response = new MatchMakingResponse { Player = opponent, RemainingNexts = REMAINING_NEXTS };
		foreach (Unit unit in opponent.SquadUnit)
		{
			response.UnitBattleData.Add(new UnitBattleData { Id = unit.Id, Enemy = true, Power = unit.Power, Health = unit.Health, MaxHealth = unit.Health });
		}
		return response;
	}

	public MatchMakingResponse getPlayer(MatchMakingRequest request)
	{
		return findPlayer(request);
	}

	public MatchMakingResponse initiateRevenge(MatchMakingRequest request)
	{
		return findPlayer(request);
	}

	public MatchMakingResponse checkBattleStats(MatchMakingRequest request)
	{
		return findPlayer(request);
	}
}
