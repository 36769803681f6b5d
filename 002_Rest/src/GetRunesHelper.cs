/*
 * Replaces the domain's rune inventory with the runes from a server response. Before and while
 * replacing, it reports runes that have expired from the inventory since the last reported expiry
 * time. On the first call only, it tallies the new runes by definition rarity and sends one
 * telemetry event per rarity. It then marks the collection initialized, so later calls skip that
 * tally.
 */
using System;
using System.Collections.Generic;
using Protos;

public class GetRunesHelper : ILoggable
{
    [Inject]
    private Domain _domain;

    [Inject]
    private PrototypeSynergyService _synergyProxy;

	public GetRunesHelper ()
    {
	}

    public void UpdateDomain(GetRunesRequest request, GetRunesResponse response)
    {
        UpdateDomain(response.Rune);
    }

    public void UpdateDomain(List<Rune> runes)
    {
        // Read once, so the old runes and the incoming runes are both checked against the same
        // threshold.
        long lastReportedRuneExpireTime = RuneUtil.GetLastReportedRuneExpireTime();

        List<RuneDO> runesToReport = new List<RuneDO>();
        // Matching runes are gathered first and reported afterwards, so no report runs while
        // _domain.Runes.Runes is being enumerated.
        foreach (var rune in _domain.Runes.Runes)
        {
            if ((rune.HasExpiredFromInventory) &&
               (rune.InventoryExpireTime > lastReportedRuneExpireTime))
            {
                runesToReport.Add(rune);
            }
        }

        foreach(var rune in runesToReport)
        {
            RuneUtil.ReportRuneExpiration(rune);
        }

        _domain.Runes.ClearRunes();

        // Captured before the HasBeenInitialized flag is set at the end, so the rarity tally and
        // telemetry happen only on the first call.
        bool wasFirstTimeGettingRunes = !_domain.Runes.HasBeenInitialized;

        int[] rarityCounts = null;
        if (wasFirstTimeGettingRunes)
        {
            // One slot per RarityEnum value, indexed by the numeric rarity.
            rarityCounts = new int[Enum.GetValues(typeof(RarityEnum)).Length];
        }

        foreach (Rune rune in runes)
        {
            RuneDO runeDO = RuneUtil.CreateRuneDO(rune);
            _domain.Runes.AddRune(runeDO);

            if ((runeDO.HasExpiredFromInventory) &&
                (runeDO.InventoryExpireTime > lastReportedRuneExpireTime))
            {
                RuneUtil.ReportRuneExpiration(runeDO);
            }

            if (wasFirstTimeGettingRunes)
            {
                if (_domain.RuneDefinitions.RuneDefinitions.ContainsKey(rune.RuneDefId))
                {
                    RuneDefinitionDO runeDefinition = _domain.RuneDefinitions.RuneDefinitions[rune.RuneDefId];
                    rarityCounts[runeDefinition.Rarity]++;
                }
                else
                {
                    // Runes with no known definition are tallied in slot 0 and logged.
                    rarityCounts[0]++;
                    this.LogWarning("Could not find rune definition for " + rune.Id + " with definition ID " + rune.RuneDefId);
                }
            }
        }

        // Send stat event for first time getting runes.
        if (wasFirstTimeGettingRunes)
        {
            // Each rarity except Undefined sends one event with the rarity name, its count and the
            // player level.
            foreach (RarityEnum key in Enum.GetValues(typeof(RarityEnum)))
            {
                if (key.Equals(RarityEnum.Undefined))
                        continue;
                _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_RUNE_INVENTORY, SynergyTrackingEventKey.Count, key.ToString(), SynergyTrackingEventKey.Count, rarityCounts[(int)key].ToString(), SynergyTrackingEventKey.Count, _domain.Player.Level.ToString());
            }
        }

        _domain.Runes.HasBeenInitialized = true;
    }
}
