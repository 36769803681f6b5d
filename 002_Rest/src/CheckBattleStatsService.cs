/*
 * Requests a matchmaking opponent preview through MatchMakingRpc.checkBattleStats and turns the
 * response into one OpponentsDO in the domain's matchmaking data. UpdateDomain refreshes unit
 * battle data and clears the previous opponents. It then copies the matched player's profile,
 * runes, squad layout, squad units and guaranteed rewards, and records the current guild event
 * rank. Start, the task callbacks and the retry callbacks share the actions, originalRequest,
 * requestTask and retryCount fields. Only one request runs at a time, and requestTask is cleared
 * before the caller's completion callback.
 */
using System;
using System.Collections.Generic;

public class CheckBattleStatsService : Service 
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;
	private Protos.MatchMakingRequest originalRequest;
	private MatchMakingRpc.MatchMakingResponseTask requestTask;
	private Action<Protos.MatchMakingRequest, Protos.MatchMakingResponse, byte[]> updateDomainHook = delegate(Protos.MatchMakingRequest a, Protos.MatchMakingResponse b, byte[] e){};
	private ReturnsBoolDelegate useServerHook = delegate() { return true; };
	private int retryCount;
	
	public CheckBattleStatsService() : base()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(Protos.MatchMakingRequest request, Protos.MatchMakingResponse response, byte[] resultBytes)
	{
        _domain.Matchmaking.UnitBattleDataCollection.Populate(response.UnitBattleData);

        // Earlier opponents are cleared so that, after the Add below, the collection holds just
        // this response's opponent.
        _domain.Matchmaking.Opponents.Clear();

        Protos.MatchedPlayer player = response.Player;

        // Squad and unit containers are created up front so the loops below can add to them.
        OpponentsDO opponent = new OpponentsDO
        {
            Opponent = new OpponentPlayer(),
            OpponentSquads = new SquadDO(),
            OpponentUnits = new List<UnitDO>(),
        };

        opponent.Opponent.Id = player.Id;
        opponent.Opponent.Name = player.FullName;
        opponent.Opponent.Avatar = player.AvatarRef;
        opponent.Opponent.Xp = player.Xp;
        opponent.Opponent.Level = player.Level;
        opponent.Opponent.TrophiesGain = player.TrophiesGain;
        opponent.Opponent.TrophiesLost = player.TrophiesLoss;
        opponent.RemainingNexts = response.RemainingNexts;

        // Assign player guild info if it exists
        if (player.GuildInfo != null)
            opponent.Opponent.OtherPlayerGuildInfo = ObservedGuildInfoDO.CreateFromProto(player.GuildInfo);

        // The guild event rank comes from the response itself, not from the matched player, and is
        // written to the shared leaderboard.
        _domain.GuildLeaderboard.PlayerRank = response.CurrentGuildEventRank;

        // Only the rune id and definition id are copied; other rune fields are left unset.
        foreach (Protos.Rune rune in player.Rune)
        {
            opponent.Opponent.Runes.Add(new RuneDO
            {
                UUID = rune.Id,
                DefinitionId = rune.RuneDefId
            });
        }

        // Each cell maps a unit id to its grid position x, y; the giant unit id is stored
        // separately on the squad.
        foreach (Protos.SquadCell cell in player.Squad.Cell)
        {
            opponent.OpponentSquads.AddCell(new SquadCellDO
            {
                UUID = cell.UnitId,
                x = cell.X,
                y = cell.Y
            });
        }

        opponent.OpponentSquads.GiantUnitId = player.Squad.GiantUnitId;

        // Squad units are full unit records converted with UnitUtil, unlike the runes above.
        foreach (Protos.Unit unit in player.SquadUnit)
        {
            opponent.OpponentUnits.Add(UnitUtil.CreateUnitDO(unit));
        }

        // The list is sized to the reward count up front; each reward keeps the server's currency
        // id and quantity.
        opponent.CurrencyRewards = new List<CurrencyRewardDO>(player.GuaranteedAward.Item.Count);
        // Record guaranteed rewards.
        foreach (Protos.InventoryItem item in player.GuaranteedAward.Item)
        {
            CurrencyRewardDO currencyReward = new CurrencyRewardDO
            {
                CurrencyType = item.Id,
                Quantity = item.Quantity
            };

            opponent.CurrencyRewards.Add(currencyReward);
        }
        _domain.Matchmaking.Opponents.Add(opponent);
	}

	~CheckBattleStatsService()
	{
		updateDomainHook = delegate(Protos.MatchMakingRequest a, Protos.MatchMakingResponse b, byte[] e){};
	}

	public void Call(ServiceActions serviceActions, Protos.MatchMakingRequest request) 
	{
		Start(serviceActions, request);
	}

	/// <summary>
	/// Resets retryCount and ignores the call while a request is pending; when useServerHook
	/// returns false, success and completion are reported at once without a request.
	/// </summary>
	private void Start(ServiceActions serviceActions, Protos.MatchMakingRequest request) 
	{
        retryCount = 0;

		if (requestTask != null)
			return;
		
		actions = serviceActions;
		
		if (useServerHook())
		{
			originalRequest = request;	
			requestTask = MatchMakingRpc.checkBattleStats(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else 
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(MatchMakingRpc.MatchMakingResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);

		actions.Succeeded();
	}

	/// <summary>
	/// Passes retryCount by reference to the error handler, falling back to the injector when no
	/// handler was injected.
	/// </summary>
	private void Failed(MatchMakingRpc.MatchMakingResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}

	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}
	
	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}

	private void Completed(MatchMakingRpc.MatchMakingResponseTask response)
	{
		Action completedSave = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completedSave();
	}
	
	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		
		ImmediatelyCompleted();
	}
	
	private void ImmediatelyCompleted()
	{
		Action completedSave = actions.Completed;
		requestTask = null;
		actions = null;
		completedSave();
	}
}
