/*
 * Rebuilds the roster, squads and gallery from a roster response. Units are added first because
 * each SquadDO is built from the filled roster and runes. While adding units, it tallies units by
 * definition rarity and counts those at maximum crit chance. Those counts are sent as telemetry,
 * followed by a summary of unit counts per unlocked squad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protos;

public class GetRosterHelper 
{
    [Inject]
    private Domain _domain;

    [Inject]
    private PrototypeSynergyService _synergyProxy;

    public GetRosterHelper () 
    {
	}
    
    public void UpdateDomain(GetRosterRequest request, GetRosterResponse response)
    {
        UpdateDomain(response.Unit, response.Squad, response.Gallery, response.SquadSlotsAvailable);
    }

    public void UpdateDomain(List<Unit> units, List<Squad> squads, Gallery gallery, int squadSlotsAvailable)
    {
        // Units and squad cells are both cleared before repopulating, so nothing from an earlier
        // roster survives this call.
        _domain.Roster.ClearUnits();

        // We reset out squads data here
        _domain.Squads.ClearAllCellsInSquads();

        int commonCount = 0;
        int uncommonCount = 0;
        int rareCount = 0;
        int epicCount = 0;
        int legendaryCount = 0;
        int mythicCount = 0;
        int unitsAtMaxCrit = 0;

        // A unit whose definition is missing is still added to the roster, but it counts toward no
        // rarity tally and is never counted as at max crit.
        foreach (Unit unit in units)
        {
            UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
            _domain.Roster.AddUnit(unitDO, false);

            UnitDefinitionDO definitionDO;
            if (_domain.UnitDefinitions.UnitDefinitions.TryGetValue(unit.DefinitionId, out definitionDO))
            {
                switch ((RarityEnum)definitionDO.Rarity)
                {
                    case RarityEnum.Common:
                        commonCount += 1;
                        break;
                    case RarityEnum.Uncommon:
                        uncommonCount += 1;
                        break;
                    case RarityEnum.Rare:
                        rareCount += 1;
                        break;
                    case RarityEnum.Epic:
                        epicCount += 1;
                        break;
                    case RarityEnum.Legendary:
                        legendaryCount += 1;
                        break;
                    case RarityEnum.Mythic:
                        mythicCount += 1;
                        break;
                    default:
                        Debug.Log("Unknown rarity: " + definitionDO.Rarity);
                        break;
                }

                // A unit counts as at max crit only when its CritChance is exactly equal to its
                // definition's maximum critical chance.
                if (unitDO.CritChance == definitionDO.ConsumeProgressionTable.GetMaxCriticalChance())
                {
                    unitsAtMaxCrit += 1;
                }
            }
            else
            {
                Debug.Log("Unit Definition not found for unit definition id: " + unit.DefinitionId);
            }
        }

        // Called once, after all units have been added.
        _domain.Roster.MarkChanged();

        // The first event carries the common, uncommon and rare counts; the second carries the
        // epic and legendary counts.
        _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_UNIT_COUNT_COMMON, SynergyTrackingEventKey.Count, commonCount.ToString(), SynergyTrackingEventKey.Count, uncommonCount.ToString(), SynergyTrackingEventKey.Count, rareCount.ToString());
        _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_UNIT_COUNT_RARE, SynergyTrackingEventKey.Count, epicCount.ToString(), SynergyTrackingEventKey.Count, legendaryCount.ToString(), SynergyTrackingEventKey.None, string.Empty);
        // units.Count includes units whose definitions were missing, so it can exceed the sum of
        // the rarity tallies.
        _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_CRITICAL_CAP, SynergyTrackingEventKey.Count, unitsAtMaxCrit.ToString(), SynergyTrackingEventKey.Count, units.Count.ToString(), SynergyTrackingEventKey.Count, _domain.Player.Level.ToString());

        // The unlocked-squad count is set before any squads are placed.
        _domain.Squads.SetNumberOfUnlockedSquads(squadSlotsAvailable, SquadCollectionDO.SlotUnlockMethodType.Initialization);

        // We set each squad here
        foreach (Squad squad in squads)
        {
            // Built after the roster is filled, because SquadDO takes the roster and the runes
            // collection.
            SquadDO squadDO = new SquadDO(squad, _domain.Roster, _domain.Runes);
            _domain.Squads.SetSquadAtIndex(squad.SquadIndex, squadDO);
        }

        foreach (GalleryEntry entry in gallery.GalleryEntry)
        {
            UnitDefinitionDO definitionDO;
            // Gallery IDs arrive as strings and go through int.Parse, which throws FormatException
            // on text that is not numeric.
            if (_domain.UnitDefinitions.UnitDefinitions.TryGetValue(int.Parse(entry.Id), out definitionDO))
            {
                definitionDO.ProcessGalleryEntry(entry, true);
            }
            else
            {
                Debug.Log("Unit Definition not found for Gallery record using unit definition id: " + entry.Id);
            }
        }

        string numberOfSquadsString = string.Empty;
        // Builds an "index:units," entry for each non-null unlocked squad. For example, squad 0
        // with 3 units, squad 1 null and squad 2 with 5 units gives "0:3,2:5,", trailing comma
        // included.
        for (int index = 0; index < _domain.Squads.NumberOfUnlockedSquads; index++)
        {
            SquadDO squadDO = _domain.Squads.GetSquadAtIndex(index);
            if (squadDO != null)
            {
                numberOfSquadsString += index + ":" + squadDO.NumberOfUnitsInSquad + ",";
            }
        }
        _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_MULTI_SQUAD_COUNT, SynergyTrackingEventKey.Count, _domain.Squads.NumberOfUnlockedSquads.ToString(), SynergyTrackingEventKey.Count, numberOfSquadsString, SynergyTrackingEventKey.None, string.Empty);
    }
}
