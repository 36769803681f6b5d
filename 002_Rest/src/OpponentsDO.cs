/*
 * Gathers everything about the current opponent: their units, squad, player profile, the fight's
 * reward tables and a count of remaining nexts. Each setter replaces the stored value and calls
 * Change(). The lists and dictionaries start empty rather than null. Two helpers scan
 * OpponentUnits, one finding a unit by UUID and the other collecting the UUIDs of boss units.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpponentsDO : DomainObject
{
    #region member variables

    private List<UnitDO> _OpponentUnits = new List<UnitDO>();
    private SquadDO _OpponentSquads;
    private OpponentPlayer _Opponent;

    private List<CurrencyRewardDO> _CurrencyRewards = new List<CurrencyRewardDO>();
    private Dictionary<string, CurrencyRewardDO> _CritRewards = new Dictionary<string, CurrencyRewardDO>();
    private Dictionary<string, CurrencyRewardDO> _OpposingFactionRewards = new Dictionary<string, CurrencyRewardDO>();
    private List<CurrencyRewardDO> _SurvivingUnitRewards = new List<CurrencyRewardDO>();

    /// <summary>
    /// Both flags default to false and RemainingNexts to zero until they are set.
    /// </summary>
    private bool _ContainsMasteryReward = false;
    private bool _ContainsCompletionReward = false;

    private int _RemainingNexts = 0;

    #endregion

    #region constructor

    public OpponentsDO()
    {
    }

    #endregion

    #region properties

    /// <summary>
    /// The setter keeps the caller's list object, so later edits to that list are visible here
    /// without a Change() call.
    /// </summary>
    public List<UnitDO> OpponentUnits
    {
        get { return _OpponentUnits; }
        set
        {
            _OpponentUnits = value;
            Change();
        }
    }

    public SquadDO OpponentSquads
    {
        get { return _OpponentSquads; }
        set
        {
            _OpponentSquads = value;
            Change();
        }
    }

    public OpponentPlayer Opponent
    {
        get { return _Opponent; }
        set
        {
            _Opponent = value;
            Change();
        }
    }

    public List<CurrencyRewardDO> CurrencyRewards
    {
        get { return _CurrencyRewards; }
        set
        {
            _CurrencyRewards = value;
            Change();
        }
    }

    public Dictionary<string, CurrencyRewardDO> CritRewards
    {
        get { return _CritRewards; }
        set
        {
            _CritRewards = value;
            Change();
        }
    }

    public Dictionary<string, CurrencyRewardDO> OpposingFactionRewards
    {
        get { return _OpposingFactionRewards; }
        set
        {
            _OpposingFactionRewards = value;
            Change();
        }
    }

    public List<CurrencyRewardDO> SurvivingUnitRewards
    {
        get { return _SurvivingUnitRewards; }
        set
        {
            _SurvivingUnitRewards = value;
            Change();
        }
    }

    public bool ContainsMasteryReward
    {
        get { return _ContainsMasteryReward; }
        set
        {
            _ContainsMasteryReward = value;
            Change();
        }
    }

    public bool ContainsCompletionReward
    {
        get { return _ContainsCompletionReward; }
        set
        {
            _ContainsCompletionReward = value;
            Change();
        }
    }

    public int RemainingNexts
    {
        get { return _RemainingNexts; }
        set 
        { 
            _RemainingNexts = value;
            Change();
        }
    }
    #endregion

    #region helper

    public UnitDO GetUnitByUuid(string uuid)
    {
        // Linear scan that returns the first unit whose UUID matches. It returns null when none
        // matches or the list is empty.
        foreach (UnitDO unit in _OpponentUnits)
        {
            if (unit.UUID == uuid)
            {
                return unit;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a new list on each call, in unit order, and returns it empty when no unit is a boss.
    /// It reads through the OpponentUnits property, which returns the same list GetUnitByUuid
    /// scans.
    /// </summary>
    public List<string> GetBossUnitIds()
    {
        List<string> ids = new List<string>();

        foreach (UnitDO unit in OpponentUnits)
        {
            if (unit.IsBoss)
            {
                ids.Add(unit.UUID);
            }
        }

        return ids;
    }

    #endregion
}
