/*
 * Requests a matchmaking opponent through MatchMakingRpc and, on success, rebuilds the domain's
 * matchmaking state from the matched player. PopulateOpponent does the conversion and is public,
 * so a response obtained elsewhere can be loaded the same way. The request lifecycle matches the
 * other services: one task in flight, handlers detached in Completed, retries routed through the
 * service error handler, and an immediate success with no domain change when useServerHook returns
 * false.
 */
using Protos;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FindPlayerService : Service
{
    private Action<MatchMakingRequest, MatchMakingResponse, byte[]> updateDomainHook = (request, response, resultBytes)=>{};
    private ReturnsBoolDelegate useServerHook = ()=>{ return true; };
    private ServiceActions actions;
    private MatchMakingRequest originalRequest;
    private MatchMakingRpc.MatchMakingResponseTask requestTask;
    private int retryCount;

    public FindPlayerService()
    {
        this.updateDomainHook = new Action<MatchMakingRequest, MatchMakingResponse, byte[]>(this.UpdateDomain);
    }
    
    private void UpdateDomain(MatchMakingRequest request, MatchMakingResponse response, byte[] resultBytes)
    {
        this.PopulateOpponent(request, response);
    }
    
    /// <summary>
    /// Fills the unit battle data, then clears the opponent list and adds one freshly built entry,
    /// so after a normal run the list holds only this opponent. The current guild event rank from
    /// the response is also written to the guild leaderboard as a side effect.
    /// </summary>
    public void PopulateOpponent(MatchMakingRequest request, MatchMakingResponse response)
    {
        this._domain.Matchmaking.UnitBattleDataCollection.Populate(response.UnitBattleData);
        this._domain.Matchmaking.Opponents.Clear();
        MatchedPlayer player = response.Player;
        OpponentsDO opponentsDO = new OpponentsDO
        {
            Opponent = new OpponentPlayer(),
            OpponentSquads = new SquadDO(),
            OpponentUnits = new List<UnitDO>()
        };
        opponentsDO.Opponent.Id = player.Id;
        opponentsDO.Opponent.Name = player.FullName;
        opponentsDO.Opponent.Avatar = player.AvatarRef;
        opponentsDO.Opponent.Xp = player.Xp;
        opponentsDO.Opponent.Level = player.Level;
        opponentsDO.Opponent.TrophiesGain = player.TrophiesGain;
        // The response field TrophiesLoss is stored as TrophiesLost.
        opponentsDO.Opponent.TrophiesLost = player.TrophiesLoss;
        opponentsDO.RemainingNexts = response.RemainingNexts;
        // Guild info is optional; without it, the opponent's guild field keeps whatever
        // OpponentPlayer starts with.
        if (player.GuildInfo != null)
        {
            opponentsDO.Opponent.OtherPlayerGuildInfo = ObservedGuildInfoDO.CreateFromProto(player.GuildInfo);
        }
        this._domain.GuildLeaderboard.PlayerRank = response.CurrentGuildEventRank;
        // Each rune is copied as its id and definition id only.
        foreach (Rune rune in player.Rune)
        {
            opponentsDO.Opponent.Runes.Add(new RuneDO
            {
                UUID = rune.Id,
                DefinitionId = rune.RuneDefId
            });
        }
        // Squad cells keep the unit id and grid position; the giant unit id is set separately
        // below.
        foreach (SquadCell cell in player.Squad.Cell)
        {
            opponentsDO.OpponentSquads.AddCell(new SquadCellDO
            {
                UUID = cell.UnitId,
                x = cell.X,
                y = cell.Y
            });
        }
        opponentsDO.OpponentSquads.GiantUnitId = player.Squad.GiantUnitId;
        foreach (Unit unit in player.SquadUnit)
        {
            opponentsDO.OpponentUnits.Add(UnitUtil.CreateUnitDO(unit));
        }
        // Capacity is preset to the award item count, and each item's id becomes the currency
        // type, so an award of 2 items yields 2 rewards.
        opponentsDO.CurrencyRewards = new List<CurrencyRewardDO>(player.GuaranteedAward.Item.Count);
        foreach (InventoryItem awardItem in player.GuaranteedAward.Item)
        {
            CurrencyRewardDO item = new CurrencyRewardDO
            {
                CurrencyType = awardItem.Id,
                Quantity = awardItem.Quantity
            };
            opponentsDO.CurrencyRewards.Add(item);
        }
        // The entry is added last, so an exception partway through leaves the opponent list empty
        // rather than holding a partly built entry.
        this._domain.Matchmaking.Opponents.Add(opponentsDO);
    }

    ~FindPlayerService()
    {
        this.updateDomainHook = new Action<MatchMakingRequest, MatchMakingResponse, byte[]>((a, b, e) => {});
    }

    public void Call(ServiceActions serviceActions, MatchMakingRequest request)
    {
        this.Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, MatchMakingRequest request)
    {
        this.retryCount = 0;
        // A second call while a search is pending returns here, and its actions are never called.
        if (this.requestTask != null)
        {
            return;
        }
        this.actions = serviceActions;
        if (this.useServerHook())
        {
            this.originalRequest = request;
            this.requestTask = MatchMakingRpc.findPlayer(request, serviceActions);
            this.requestTask.Succeeded += new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Succeeded);
            this.requestTask.Failed += new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Failed);
            this.requestTask.Completed += new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Completed);
        }
        else
        {
            this.ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// Opponent data is in the domain before the caller's Succeeded runs.
    /// </summary>
    private void Succeeded(MatchMakingRpc.MatchMakingResponseTask response)
    {
        this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
        this.actions.Succeeded();
    }

    private void Failed(MatchMakingRpc.MatchMakingResponseTask response)
    {
        (this._serviceErrorHandler?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError<MatchMakingRpc.MatchMakingResponseTask>(ref this.retryCount, response, new Action(this.RetrySucceeded), new Action<string>(this.RetryFailed));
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

    private void Completed(MatchMakingRpc.MatchMakingResponseTask response)
    {
        Action completed = this.actions.Completed;
        this.requestTask.Succeeded -= new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Succeeded);
        this.requestTask.Failed -= new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Failed);
        this.requestTask.Completed -= new Action<MatchMakingRpc.MatchMakingResponseTask>(this.Completed);
        this.requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        this.actions.Succeeded();
        this.ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completed = this.actions.Completed;
        this.requestTask = null;
        this.actions = null;
        completed();
    }
    
    public delegate bool ReturnsBoolDelegate();
}
