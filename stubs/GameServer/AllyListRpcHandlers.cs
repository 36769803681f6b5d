// Stand-in for the game's server: the ally calls (AllyListRpc), cheats included.
using System.Collections.Generic;
using Protos;

/// <summary>
/// The player's ally list: a request is sent, an approval allies, a removal drops, Facebook
/// friends are asked and allied; the sign-up incentive pays the data file's award.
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

	public AllyChangeResponse RequestAlly(AllyChangeRequest request)
	{
		Ally ally = Allies.Find(a => a.Id == request.AllyId);
		if (ally == null)
		{
			ally = new Ally { Id = request.AllyId, Status = Protos.AllyStatus.REQUESTSENT };
			Allies.Add(ally);
		}
		return new AllyChangeResponse { Ally = ally };
	}

	/// <summary>
	/// The ally code stands where the ally id does. The player's first code pays the data file's
	/// award.
	/// </summary>
	public AllyChangeResponse RequestAllyByAllyCode(AllyChangeRequest request)
	{
		AllyChangeResponse response = RequestAlly(request);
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
	/// Cheat: a few new allies.
	/// </summary>
	public AllyListResponse GrantRandomAllies(AllyListRequest request)
	{
		for (int i = 0; i < RANDOM_ALLIES; i++)
		{
			Allies.Add(new Ally { Id = _state.NewId("ally"), Status = Protos.AllyStatus.ALLIED });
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
			if (!Allies.Exists(a => a.Id == friend.Id))
			{
				Allies.Add(new Ally { Id = friend.Id, Name = friend.Name, Level = friend.Level, Trophies = friend.Trophies, Status = Protos.AllyStatus.REQUESTSENT });
			}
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
