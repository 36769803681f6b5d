// Stand-in for the game's server: the ally calls (AllyListRpc), cheats included.
using System;
using System.Collections.Generic;
using Protos;

/// <summary>
/// The player's ally list: a request is sent (refused when the list is full), an approval allies,
/// a removal drops, Facebook friends are asked and allied; the sign-up incentive pays the data
/// file's award.
/// </summary>
public class AllyListRpcHandlers
{
	private const int RANDOM_ALLIES = 3;
	private const long GIFT_INTERVAL_SECONDS = 24 * 60 * 60;

	private readonly GameState _state;

	public AllyListRpcHandlers(GameState state)
	{
		_state = state;
	}

	private List<Ally> Allies
	{
		get { return _state.Allies.Ally; }
	}

	public AllyListResponse GetAllyList(AllyListRequest request)
	{
		return new AllyListResponse { AllyList = _state.Allies };
	}

	/// <summary>
	/// Asks the data's player of that id, or a player known by no more than the id.
	/// </summary>
	public AllyChangeResponse RequestAlly(AllyChangeRequest request)
	{
		return new AllyChangeResponse { Ally = Request(FindPlayer(p => p.Id == request.AllyId) ?? new Ally { Id = request.AllyId }) };
	}

	/// <summary>
	/// The ally code stands where the ally id does and names one of the data's players; a code of
	/// nobody is refused as not found. The player's first code pays the data file's award.
	/// </summary>
	public AllyChangeResponse RequestAllyByAllyCode(AllyChangeRequest request)
	{
		Ally player = FindPlayer(p => p.AllyCode.ToString() == request.AllyId);
		if (player == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "RECORDNOTFOUND - No player of ally code " + request.AllyId);
		}
		AllyChangeResponse response = new AllyChangeResponse { Ally = Request(player) };
		if (_state.Player.IsIncentiveForAllyCodeEntryAvailable)
		{
			_state.Player.IsIncentiveForAllyCodeEntryAvailable = false;
			response.Award = _state.Grant(_state.Data.IncentiveAward);
		}
		return response;
	}

	public AllyChangeResponse ApproveAlly(AllyChangeRequest request)
	{
		Ally ally = FindAlly(request.AllyId);
		ally.Status = Protos.AllyStatus.ALLIED;
		return new AllyChangeResponse { Ally = ally };
	}

	public AllyChangeResponse RemoveAlly(AllyChangeRequest request)
	{
		Ally ally = FindAlly(request.AllyId);
		Allies.Remove(ally);
		return new AllyChangeResponse { Ally = ally };
	}

	/// <summary>
	/// Cheat: a few new allies, each named after its new id.
	/// </summary>
	public AllyListResponse GrantRandomAllies(AllyListRequest request)
	{
		for (int i = 0; i < RANDOM_ALLIES; i++)
		{
			string id = _state.NewId("ally");
			Allies.Add(new Ally { Id = id, Name = "Ally " + id.Substring(id.LastIndexOf('-') + 1), Status = Protos.AllyStatus.ALLIED });
		}
		return GetAllyList(request);
	}

	/// <summary>
	/// Pays one of the awards still to claim (the player's code used by others), if any.
	/// </summary>
	public ClaimAllyCodeIncentiveResponse ClaimAllyCodeIncentive(ClaimAllyCodeIncentiveRequest request)
	{
		if (_state.Player.NumberOfAllyIncentiveAwardsAvailable == 0)
		{
			return new ClaimAllyCodeIncentiveResponse { Award = new InventoryDelta() };
		}
		_state.Player.NumberOfAllyIncentiveAwardsAvailable--;
		return new ClaimAllyCodeIncentiveResponse { Award = _state.Grant(_state.Data.IncentiveAward) };
	}

	/// <summary>
	/// Asks the players of the Facebook friends as allies.
	/// </summary>
	public FacebookAllyResponse RequestAllyByFacebookId(FacebookAllyRequest request)
	{
		foreach (Ally friend in _state.Data.FacebookFriends)
		{
			Request(friend);
		}
		return new FacebookAllyResponse();
	}

	/// <summary>
	/// The requests to Facebook friends become alliances.
	/// </summary>
	public FinalizeFacebookAlliancesResponse FinalizeFacebookAlliances(FinalizeFacebookAlliancesRequest request)
	{
		FinalizeFacebookAlliancesResponse response = new FinalizeFacebookAlliancesResponse();
		foreach (Ally ally in Allies.FindAll(a => _state.Data.FacebookFriends.Exists(f => f.Id == a.Id)))
		{
			ally.Status = Protos.AllyStatus.ALLIED;
			response.Ally.Add(ally);
		}
		return response;
	}

	public SendAllyGiftResponse SendAllyGift(SendAllyGiftRequest request)
	{
		return new SendAllyGiftResponse { NextEligibleGiftTime = GameState.Now() + GIFT_INTERVAL_SECONDS };
	}

	/// <summary>
	/// No ally sends gifts here, so there is nothing to claim.
	/// </summary>
	public ClaimAllyGiftResponse ClaimAllyGift(ClaimAllyGiftRequest request)
	{
		return new ClaimAllyGiftResponse { Award = new InventoryDelta() };
	}

	/// <summary>
	/// The data's player that matches (on the list, a Facebook friend or another player); null when
	/// none does.
	/// </summary>
	private Ally FindPlayer(Predicate<Ally> match)
	{
		return Allies.Find(match) ?? _state.Data.FacebookFriends.Find(match) ?? _state.Data.OtherPlayers.Find(match);
	}

	/// <summary>
	/// The player's entry on the list, or a request sent to the player when the list has room.
	/// </summary>
	private Ally Request(Ally player)
	{
		Ally ally = Allies.Find(a => a.Id == player.Id);
		if (ally == null)
		{
			if (Allies.Count >= _state.Allies.MaxSize)
			{
				throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "INVALIDDATA - The ally list is full");
			}
			ally = new Ally { Id = player.Id, AllyCode = player.AllyCode, Name = player.Name, Level = player.Level, Trophies = player.Trophies, Status = Protos.AllyStatus.REQUESTSENT };
			Allies.Add(ally);
		}
		return ally;
	}

	private Ally FindAlly(string allyId)
	{
		Ally ally = Allies.Find(a => a.Id == allyId);
		if (ally == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No ally " + allyId);
		}
		return ally;
	}
}
