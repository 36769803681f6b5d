/*
 * Quest map node data, node rewards and node status. A node reports its status, step, costs,
 * rewards and win counts. Only Wins, Losses and PreviousWins can be set.
 */
#region using
using System.Collections.Generic;
#endregion // using

public interface IQuestMapNodeDO
{
    MapNodeStatus CurrentStatus { get; }
    /// <summary>
    /// Settable like Wins and PreviousWins, which IMapDefinition.CreateMapNodes can seed from
    /// per-step dictionaries.
    /// </summary>
    int Losses { get; set; }
    string BattleEnvironment { get; }
    string MapId { get; }
    int Wins { get; set; }
    int PreviousWins { get; set; }
    int WinsToMaster { get; }
    int Step { get; }
    bool IsSelected { get; }
    bool IsGrindNode { get; }
    bool IsBossNode { get; }
    long EventEndTime { get; }
    string NodeName { get; }
    string NodeDescription { get; }
    string NodeCTA { get; }
    IQuestMapNodeRewardsDO Rewards { get; }
    int EnergyCost { get; }
    bool ChargeOnRetry { get; }
    int PotionCost { get; }
    int CurrentEnergyCost { get; }
}

public interface IQuestMapNodeRewardsDO
{
    int XpGain { get; }
    /// <summary>
    /// Returns the reward amount for one currency type.
    /// </summary>
    int FindCurrencyRewardsOfType(CurrencyEnum type);
    IEnumerable<CurrencyRewardDO> CurrencyRewards { get; }
    IEnumerable<string> UnitRarityPreviews { get; }
    int NumberOfUnitRarityPreviews { get; }
    IEnumerable<string> RuneRarityPreviews { get; }
    int NumberOfRuneRarityPreviews { get; }
}

/// <summary>
/// Status values rise from Locked at 0 to Mastered at 3.
/// </summary>
public enum MapNodeStatus
{
    Locked = 0,
    Unlocked = 1,
    Defeated = 2,
    Mastered = 3
}
