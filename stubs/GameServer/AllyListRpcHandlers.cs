// Stand-in for the game's server: the ally calls (AllyListRpc), cheats included.
using System.Collections.Generic;
using Protos;

/// <summary>
/// The player's ally list: a request is sent, an approval allies, a removal drops; the sign-up
/// incentive pays the data file's award.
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
	/// The ally code stands where the ally id does.
	/// </summary>
	public AllyChangeResponse RequestAllyByAllyCode(AllyChangeRequest request)
	{
		return RequestAlly(request);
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

	public ClaimAllyCodeIncentiveResponse ClaimAllyCodeIncentive(ClaimAllyCodeIncentiveRequest request)
	{
		return new ClaimAllyCodeIncentiveResponse { Award = _state.Grant(_state.Data.IncentiveAward) };
	}

	public FacebookAllyResponse RequestAllyByFacebookId(FacebookAllyRequest request)
	{
		return new FacebookAllyResponse();
	}

	public FinalizeFacebookAlliancesResponse FinalizeFacebookAlliances(FinalizeFacebookAlliancesRequest request)
	{
		FinalizeFacebookAlliancesResponse response = new FinalizeFacebookAlliancesResponse();
		response.Ally.AddRange(Allies);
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
