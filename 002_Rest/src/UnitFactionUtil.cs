/*
 * Works out whether a squad of units shares a faction and what formation bonus that earns, and
 * picks faction icon texture keys for a single unit or a pair of units. Each unit's faction is
 * read as a bit mask, and a group shares a faction only if the masks still overlap after all of
 * them are ANDed together. One GetGroupFaction reads the player's current squad through the
 * injected Domain and its Roster, while the other reads UnitStats components on spawned
 * GameObjects. The icon lookups resolve the mask into one of the fixed texture keys, with giants
 * getting their own icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitFactionUtil
{
    private const string FACTION_ASSET_REDBLACK = "tex.faction_blackred_icon";
    private const string FACTION_ASSET_REDBLUE = "tex.faction_redblue_icon";
    private const string FACTION_ASSET_REDWHITE = "tex.faction_redwhite_icon";
    private const string FACTION_ASSET_BLACKBLUE = "tex.faction_blackblue_icon";
    private const string FACTION_ASSET_BLACKWHITE = "tex.faction_blackwhite_icon";
    private const string FACTION_ASSET_BLUEWHITE = "tex.faction_bluewhite_icon";
    private const string FACTION_ASSET_RED = "tex.faction_red_icon";
    private const string FACTION_ASSET_BLUE = "tex.faction_blue_icon";
    private const string FACTION_ASSET_WHITE = "tex.faction_white_icon";
    private const string FACTION_ASSET_BLACK = "tex.faction_black_icon";
    private const string FACTION_ASSET_GIANT = "tex.faction_lrgcreature_icon";

    /// <summary>
    /// A freshly constructed Result, with a default groupFaction and a bonus of 0, is what every
    /// method here returns for "no shared faction".
    /// </summary>
    public class Result
    {
        public UnitFaction groupFaction;
        public float factionBonusPercent;
    }
    /// <summary>
    /// Determines whether the current squad has a full set of cells (4)
    /// and determines the group faction values of all 4 characters in
    /// the squad
    /// </summary>
    public static Result GetGroupFaction()
    {
        List<SquadCellDO> squadCells = Injector.Instance.Get<Domain>().Squads.CurrentSquad.Cells;

        // Any squad with fewer than four cells gets no bonus, but a squad with more than four
        // still has all of its cells checked below.
        if (squadCells.Count < 4) {
            return new Result();
        }

        // Starts with the low four bits set, so the AND below leaves only the faction bits common
        // to every unit so far. For example, masks 3 and 6 leave 15 & 3 & 6 = 2.
        int group = 15;
        float factionBonus = 0f;
        foreach(SquadCellDO cell in squadCells)
        {
            UnitDefinitionDO unitDef = Injector.Instance.Get<Domain>().Roster.GetUnitByUuid(cell.UUID).UnitDef;
            group &= unitDef.Faction.Value;
            // Returns as soon as the masks stop overlapping, so the bonus summed so far is thrown
            // away.
            if (group == 0)
            {
                return new Result();
            }
            factionBonus += unitDef.FactionFormationBonus;
        }

        // The summed fractions become a percentage rounded to one decimal place, so four bonuses
        // of 0.05 give 20.0.
        return new Result()
        {
            groupFaction = new UnitFactionDO(group).AsList()[0],
            factionBonusPercent = (float)Math.Round(factionBonus * 100, 1)
        };
    }

    public static string GetUnitFactionIconAsset(UnitDefinitionDO unitDef){
        string iconAsset = string.Empty;

        // The giant flag is checked before the faction mask, so a giant always gets the giant icon
        // whatever its faction bits are.
        if (unitDef.Giant) {
            iconAsset = FACTION_ASSET_GIANT;
        }
        else {
            UnitFactionDO faction = unitDef.Faction;
            // The checks run in the order red, black, blue, white, and only pairs are matched. A
            // unit with three colours, such as red, blue and white, gets the first pair found
            // (red-blue). A unit with no colour bits gets an empty string.
            if (faction.isRed()) {
                if (faction.isBlack()) {
                    iconAsset = FACTION_ASSET_REDBLACK;
                }
                else if (faction.isBlue()) {
                    iconAsset = FACTION_ASSET_REDBLUE;
                }
                else if (faction.isWhite()) {
                    iconAsset = FACTION_ASSET_REDWHITE;
                }
                else {
                    iconAsset = FACTION_ASSET_RED;
                }
            }
            else if (faction.isBlack()) {
                if (faction.isBlue()) {
                    iconAsset = FACTION_ASSET_BLACKBLUE;
                }
                else if (faction.isWhite()) {
                    iconAsset = FACTION_ASSET_BLACKWHITE;
                }
                else {
                    iconAsset = FACTION_ASSET_BLACK;
                }
            }
            else if (faction.isBlue()) {
                if (faction.isWhite()) {
                    iconAsset = FACTION_ASSET_BLUEWHITE;
                }
                else {
                    iconAsset = FACTION_ASSET_BLUE;
                }
            }
            else if (faction.isWhite()) {
                iconAsset = FACTION_ASSET_WHITE;
            }
        }

        return iconAsset;
    }
    public static string GetCommonFactionIconAsset(UnitDefinitionDO unitDef1, UnitDefinitionDO unitDef2)
    {
        string iconAsset = string.Empty;

        // If only one of the two units is a giant, both branches are skipped and the result is an
        // empty string.
        if (unitDef1.Giant && unitDef2.Giant)
        {
            iconAsset = FACTION_ASSET_GIANT;
            return iconAsset;
        }

        if (!unitDef1.Giant && !unitDef2.Giant)
        {
            UnitFactionDO faction1 = unitDef1.Faction;
            UnitFactionDO faction2 = unitDef2.Faction;

            // Picks the first single colour the two units share, in the same order as above. If
            // they share none, the result is an empty string.
            if (faction1.isRed() && faction2.isRed())
            {
                iconAsset = FACTION_ASSET_RED;
            }
            else if (faction1.isBlack() && faction2.isBlack())
            {
                iconAsset = FACTION_ASSET_BLACK;
            }
            else if (faction1.isBlue() && faction2.isBlue())
            {
                iconAsset = FACTION_ASSET_BLUE;
            }
            else if (faction1.isWhite() && faction2.isWhite())
            {
                iconAsset = FACTION_ASSET_WHITE;
            }
        }

        return iconAsset;
    }
    /// <summary>
    /// Determines whether the units hold at least 4 non-giant characters
    /// and determines the group faction values of those characters
    /// </summary>
    public static Result GetGroupFaction(List<GameObject> units){
        int count = 0;
        int group = 15;
        float factionBonus = 0f;
        foreach (GameObject unit in units) {
            UnitStats stats = unit.GetComponent<UnitStats>();
            // Giants are skipped before they are counted or masked, so they neither break nor make
            // up a group.
            if (stats.IsGiant) { //giants do not count toward faction cohesion buff
                continue;
            }
            count++;
            group &= stats.Faction.Value;
            if (group == 0) {
                return new Result();
            }
            factionBonus += stats.FactionFormationBonus;
        }
        
        // The count is checked after the loop, so the four-unit minimum applies only to
        // non-giants, and an empty mask can end the method before this point.
        if(count < 4) {
            return new Result();
        }

        return new Result() {
            groupFaction = new UnitFactionDO(group).AsList()[0], 
            factionBonusPercent = (float)Math.Round(factionBonus * 100, 1)
        };
    }

}
