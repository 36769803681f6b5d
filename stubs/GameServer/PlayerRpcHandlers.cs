// Stand-in for the game's server: the player calls (PlayerRpc), cheats included.
using System;
using System.Collections.Generic;
using System.Linq;
using Protos;

/// <summary>
/// Reads and sets the player's fields; claims add their awards to the player.
/// </summary>
public class PlayerRpcHandlers
{
	private const int ENERGY = (int)CurrencyEnum.Energy;
	private const int STAMINA = (int)CurrencyEnum.Stamina;

	private readonly GameState _state;

	public PlayerRpcHandlers(GameState state)
	{
		_state = state;
	}

	private PlayerResponse Player
	{
		get { return _state.Player; }
	}

	public PlayerResponse GetPlayer(PlayerRequest request)
	{
		Player.CurrentServerTime = GameState.Now();
		return Player;
	}

	public PlayerResponse Reset(PlayerRequest request)
	{
		_state.Reset();
		return GetPlayer(request);
	}

	public UpdateFtueStateResponse UpdateFtueState(UpdateFtueStateRequest request)
	{
		// A request names the steps it reports; what it leaves out stays as it was.
		if (request.FtueState != 0)
		{
			Player.FtueState = request.FtueState;
		}
		Player.FtueComplete |= request.FtueComplete;
		Player.FtueCompleteFortify |= request.FtueCompleteFortify;
		Player.FtueCompleteConsume |= request.FtueCompleteConsume;
		return new UpdateFtueStateResponse();
	}

	public PlayerUpdateResponse UpdatePlayer(PlayerUpdateRequest request)
	{
		Player.SynergySellId = request.SynergySellId;
		return new PlayerUpdateResponse();
	}

	/// <summary>
	/// An achieved mission's award goes to the player once.
	/// </summary>
	public AchievementResponse ClaimAchievement(ClaimAchievementRequest request)
	{
		Achievement achievement = Player.Achievement.Find(a => a.Id == request.AchievementId);
		if (achievement == null || !achievement.Achieved)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Achievement not achieved: " + request.AchievementId);
		}
		Player.Achievement.Remove(achievement);
		achievement.Award = _state.Grant(achievement.Award);
		AchievementResponse response = new AchievementResponse();
		response.Achievement.Add(achievement);
		return response;
	}

	public SetEarlyFeatureAccessResponse SetEarlyFeatureAccess(SetEarlyFeatureAccessRequest request)
	{
		Player.EarlyFeatureAccess = request.EarlyFeatureAccess;
		return new SetEarlyFeatureAccessResponse();
	}

	public SetAllowPushNotificationsResponse SetAllowPushNotifications(SetAllowPushNotificationsRequest request)
	{
		Player.AllowPushNotifications = request.AllowPushNotifications;
		return new SetAllowPushNotificationsResponse();
	}

	public ResetPurchaseCounterResponse ResetPurchaseCounter(ResetPurchaseCounterRequest request)
	{
		Player.Inventory.Purchased.Clear();
		return new ResetPurchaseCounterResponse();
	}

	public FlushSwrveCacheResponse FlushSwrveCache(FlushSwrveCacheRequest request)
	{
		return new FlushSwrveCacheResponse();
	}

	/// <summary>
	/// Every unit definition becomes owned in the codex.
	/// </summary>
	public UnlockFullCodexResponse UnlockFullCodex(UnlockFullCodexRequest request)
	{
		foreach (UnitDef def in _state.Data.GameData.Units)
		{
			string id = def.Id.ToString();
			if (!Player.Gallery.GalleryEntry.Exists(e => e.Id == id))
			{
				Player.Gallery.GalleryEntry.Add(new GalleryEntry { Id = id, Owned = true });
			}
		}
		return new UnlockFullCodexResponse();
	}

	public PingResponse Ping(PingRequest request)
	{
		return new PingResponse();
	}

	public HelpResponse SubmitHelpRequest(HelpRequest request)
	{
		System.Console.WriteLine("help request from " + request.Email + ": " + request.Description);
		return new HelpResponse();
	}

	public InterstitialMessageResponse InterstitialMessage(InterstitialMessageRequest request)
	{
		InterstitialMessageResponse response = new InterstitialMessageResponse();
		response.Messages.AddRange(Player.InterstitialMessages);
		return response;
	}

	/// <summary>
	/// Cheat: the level asked for, or (LevelUpNextXp) the level below it with one experience short
	/// of it, so that the next experience won goes up to it.
	/// </summary>
	public PlayerLevelUpResponse PlayerLevelUp(PlayerLevelUpRequest request)
	{
		Player.Level = request.LevelUpNextXp ? request.Level - 1 : request.Level;
		Player.CurrentLevelXp = Player.NextLevelXp;
		Player.Xp = Player.NextLevelXp;
		Player.NextLevelXp = Player.NextLevelXp * 2;
		if (request.LevelUpNextXp)
		{
			Player.Xp = Player.NextLevelXp - 1;
		}
		return new PlayerLevelUpResponse
		{
			PlayerLevel = Player.Level,
			PlayerXp = Player.Xp,
			CurrentLevelXp = Player.CurrentLevelXp,
			NextLevelXp = Player.NextLevelXp,
			MaxStamina = Player.StaminaMax,
			MaxEnergy = Player.EnergyMax
		};
	}

	/// <summary>
	/// Claims a message's items (each Claim's Type is the item, Quantity its amount). Energy and
	/// stamina claimed bring their full times nearer; the reply carries both.
	/// </summary>
	public ClaimResponse Claim(ClaimRequest request)
	{
		InterstitialMessage message = Player.InterstitialMessages.Find(m => m.Id == request.Id);
		if (message == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No message " + request.Id);
		}
		InventoryDelta delta = new InventoryDelta();
		foreach (Claim claim in message.Claim)
		{
			if (!claim.Claimed)
			{
				delta.Item.Add(new InventoryItem { Id = claim.Type, Quantity = claim.Quantity });
				claim.Claimed = true;
			}
		}
		Player.EnergyFullTime = Gain(Player.EnergyFullTime, Player.EnergyRegenRate, delta.Item.Where(i => i.Id == ENERGY).Sum(i => i.Quantity));
		Player.StaminaFullTime = Gain(Player.StaminaFullTime, Player.StaminaRegenRate, delta.Item.Where(i => i.Id == STAMINA).Sum(i => i.Quantity));
		return new ClaimResponse
		{
			Id = request.Id,
			InventoryDelta = _state.Grant(delta),
			CurrentServerTime = GameState.Now(),
			EnergyFullTime = Player.EnergyFullTime,
			StaminaFullTime = Player.StaminaFullTime
		};
	}

	/// <summary>
	/// Energy and stamina are kept as the time they are full again, one point coming back each
	/// regen period: points gained put that time that many periods earlier, but not before now.
	/// E.g. 300 s a point, full in 1300 s: gaining 2 makes it full in 700 s.
	/// </summary>
	private static long Gain(long fullTime, int regenRate, int points)
	{
		return Math.Max(GameState.Now(), fullTime - (long)points * regenRate);
	}

	/// <summary>
	/// Takes the items the unlock costs; the reply carries what remains of them.
	/// </summary>
	public UnlockNexusEventResponse UnlockNexusEvent(UnlockNexusEventRequest request)
	{
		if (!Player.NexusMapEvent.Exists(e => e.Id == request.NexusEventId))
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No event " + request.NexusEventId);
		}
		_state.Take(request.InvItemId, request.InvItemQty);
		return new UnlockNexusEventResponse
		{
			NexusEventId = request.NexusEventId,
			TimeUnlockedUnixTime = GameState.Now(),
			InvItemId = request.InvItemId,
			InvItemQty = _state.Amount(request.InvItemId)
		};
	}

	/// <summary>
	/// Cheat: the player holds exactly the keys asked for.
	/// </summary>
	public GetKeysCheatResponse GetKeysCheat(GetKeysCheatRequest request)
	{
		_state.Add(request.KeyId, request.NumKeys - _state.Amount(request.KeyId));
		return new GetKeysCheatResponse { KeyId = request.KeyId, NumKeys = request.NumKeys };
	}

	public GetVouchersCheatResponse GetVouchersCheat(GetVouchersCheatRequest request)
	{
		_state.Add(request.VoucherId, request.NumVouchers - _state.Amount(request.VoucherId));
		return new GetVouchersCheatResponse { VoucherId = request.VoucherId, NumVouchers = request.NumVouchers };
	}

	public GameEventResponse GetGameEvent(GameEventRequest request)
	{
		return _state.Data.GameEvents;
	}

	/// <summary>
	/// The event's award for the rank the player ended on, once.
	/// </summary>
	public ClaimGameEventRewardResponse ClaimGameEventReward(ClaimGameEventRewardRequest request)
	{
		PVPEvent gameEvent = FindEvent(request.EventId);
		ClaimGameEventRewardResponse response = new ClaimGameEventRewardResponse();
		if (!gameEvent.ClaimedReward)
		{
			gameEvent.ClaimedReward = true;
			response.Award.AddRange(GrantAwards(RankAward(gameEvent.RankedEventAward, gameEvent.PlayerRank)));
		}
		return response;
	}

	/// <summary>
	/// The guild event's award for the rank the player's guild ended on, once.
	/// </summary>
	public ClaimGuildEventRewardResponse ClaimGuildEventReward(ClaimGuildEventRewardRequest request)
	{
		PVPEvent gameEvent = FindEvent(request.EventId);
		ClaimGuildEventRewardResponse response = new ClaimGuildEventRewardResponse();
		if (!gameEvent.ClaimedGuildReward)
		{
			gameEvent.ClaimedGuildReward = true;
			response.Award.AddRange(GrantAwards(RankAward(gameEvent.GuildAward, gameEvent.GuildRank)));
		}
		return response;
	}

	/// <summary>
	/// The week's award for the rank the player holds, once.
	/// </summary>
	public ClaimProvingGroundsRewardResponse ClaimProvingGroundsReward(ClaimProvingGroundsRewardRequest request)
	{
		ProvingGroundsEvent week = Player.ProvingGroundsWeek.Find(w => w.Id == request.EventId);
		if (week == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No proving grounds week " + request.EventId);
		}
		ClaimProvingGroundsRewardResponse response = new ClaimProvingGroundsRewardResponse();
		if (!week.ClaimedReward)
		{
			week.ClaimedReward = true;
			response.Award.AddRange(GrantAwards(RankAward(week.RankedAward, week.PlayerRank)));
		}
		return response;
	}

	private PVPEvent FindEvent(string eventId)
	{
		PVPEvent gameEvent = _state.Data.GameEvents.PvpEvent.Find(e => e.Id == eventId);
		if (gameEvent == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No event " + eventId);
		}
		return gameEvent;
	}

	/// <summary>
	/// The award of the rank's bracket: each award's Rank is the lowest place (from 0) of its
	/// bracket, which starts after the one before it. None when the rank is past them all.
	/// </summary>
	private static List<PVPEventAward> RankAward(List<PVPEventAward> awards, Rank rank)
	{
		int place = rank == null ? 0 : rank.Place;
		PVPEventAward award = awards.OrderBy(a => a.Rank).FirstOrDefault(a => place <= a.Rank);
		return award == null ? new List<PVPEventAward>() : new List<PVPEventAward> { award };
	}

	private List<InventoryDelta> GrantAwards(List<PVPEventAward> awards)
	{
		List<InventoryDelta> granted = new List<InventoryDelta>();
		foreach (PVPEventAward award in awards)
		{
			granted.Add(_state.Grant(award.InventoryDelta));
		}
		return granted;
	}
}
