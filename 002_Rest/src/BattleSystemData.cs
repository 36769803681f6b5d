using Protos;
using System.Collections.Generic;

/// <summary>
/// As a struct, a copy duplicates only the references, so every copy shares the same lists and
/// lookups; a default instance has all of them null.
/// </summary>
public struct BattleSystemData
{
    public delegate UnitDO UnitCellLookup(string uuid);
    public delegate UnitBattleDataDO UnitBattleDataLookup(string uuid);

    public string Id;

    public List<BattleActionDO> BattleActions;
    public OpponentsDO Opponent;
    public Outcome Result;
    public OutcomeReason ResultReason;

    // These squad cells, the giant unit, and the 2 unit battle data lookups are stored
    // in order to rehydrate the sim for playback.
    public List<SquadCellDO> playerSquadCells;
    public UnitDO playerGiantUnit;
    public List<SquadCellDO> enemySquadCells;
    public UnitDO enemyGiantUnit;
    /// <summary>
    /// On a default instance these delegates are null, and invoking an unassigned one throws
    /// NullReferenceException.
    /// </summary>
    public UnitCellLookup playerUnitLookup;
    public UnitCellLookup enemyUnitLookup;
    public UnitBattleDataLookup playerUnitBattleDataLookup;
    public UnitBattleDataLookup enemyUnitBattleDataLookup;
    public UnitBattleDataLookup unitBattleDataLookup;

    public List<RuneDO> PlayerRunes;
    public List<UnitRuneDO> PlayerUnitRunes;

    public List<RuneDO> OpponentRunes;
    public List<UnitRuneDO> OpponentUnitRunes;

    public List<BattleResultGameChangerDO> GameChangerEffects;
}
