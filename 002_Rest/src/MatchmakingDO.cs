/*
 * Holds the matchmaking state, a unit battle collection and a list of opponents, and finds the
 * current PvP opponent by reading an index from the Domain and looking it up in that list.
 */
using System.Security;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class MatchmakingDO : DomainObject
{
    private UnitBattleDataCollectionDO _unitBattleCollection = new UnitBattleDataCollectionDO();
    private List<OpponentsDO> _Opponents = new List<OpponentsDO>();
    public MatchmakingDO()
    {
    }
    public UnitBattleDataCollectionDO UnitBattleDataCollection
    {
        get { return _unitBattleCollection; }
    }
    public List<OpponentsDO> Opponents
    {
        get
        {
            return _Opponents;
        }
        set
        {
            _Opponents = value;
            Change();
        }
    }
        
    public OpponentsDO GetCurrentPVPOpponent()
    {
        // Uses the assigned domain when there is one, and otherwise asks the injector for one.
        Domain domain = _domain ?? Injector.Instance.Get<Domain>(null, null);
        // The index must lie within the opponent list, or the List indexer throws
        // ArgumentOutOfRangeException.
        return _Opponents[domain.CurrentPVPOpponent.MatchmakingOpponentsIndex];
    }

    public int GetCurrentPVPTrophyDifference()
    {
        OpponentPlayer opponentPlayer = GetCurrentPVPOpponent().Opponent;
        return (opponentPlayer.TrophiesGain + opponentPlayer.TrophiesLost);
    }
}
