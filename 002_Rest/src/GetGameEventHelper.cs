/*
 * Converts server PVP event and proving-grounds event messages into GameEventDO objects and stores
 * them on the injected domain. For each PVP event it first resolves the game type from the event's
 * type string. It then copies the event's fields and converts its game changers, banner awards,
 * rank awards, guild rank awards and attack ranges. Finally it sorts the award lists and derives
 * each rank tier's upper bound from the tier before it. Proving-grounds events take a shorter path
 * that builds only rank awards. Both paths use SetTopAward for each rank award and hand a freshly
 * built list to the domain in one call at the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protos;

public class GetGameEventHelper : ILoggable
{
    /// <summary>
    /// Set by injection rather than by the constructor, and read only when the finished list is
    /// stored, so it must be injected before any UpdateDomain call.
    /// </summary>
    [Inject]
    private Domain _domain;

    public GetGameEventHelper()
    {
    }
    
    /// <summary>
    /// Only the response's PvpEvent list is read; the request argument is not used.
    /// </summary>
    public void UpdateDomain(GameEventRequest request, GameEventResponse response)
    {
        UpdateDomain(response.PvpEvent);
    }

    /// <summary>
    /// Builds one GameEventDO per PVPEvent in input order; an empty input still reaches SetEvents,
    /// with an empty list.
    /// </summary>
    public void UpdateDomain(List<PVPEvent> gameEvents)
    {
        List<GameEventDO> gameEventDOs = new List<GameEventDO>();

        foreach(PVPEvent gameEvent in gameEvents)
        {
            // Resolved before anything else, because the attack-range step below uses it to decide
            // whether a missing range list is an error.
            GameEventDO.GameType eventType = DeterminePVPGameEventTypeFromTypeString(gameEvent);

            // Event Game Changers
            List<GameChangerDO> gameChangers = new List<GameChangerDO>();
            foreach (GameChanger gameChanger in gameEvent.GameChanger)
            {
                gameChangers.Add(new GameChangerDO(gameChanger));
            }

            GameEventDO newGameEvent = new GameEventDO()
            {
                Id = gameEvent.Id,
                GameEventType = eventType,
                TitleKey = gameEvent.TitleKey,
                DescriptionKey = gameEvent.DescriptionKey,
                TextureKey = gameEvent.TextureKey,
                StartTime = gameEvent.StartTime,
                EndTime = gameEvent.EndTime,
                Completed = gameEvent.Completed,
                PlayerRank = gameEvent.PlayerRank.Place,
                TotalPlayers = gameEvent.PlayerRank.Size,
                IsRankAwardClaimed = gameEvent.ClaimedReward,
                Banners = gameEvent.Banners,
                MaxBanners = gameEvent.MaxBanners,
                InstructionsKey = gameEvent.EventInstructionsKey,
                RankSummaryCount = gameEvent.RewardColumnsToDisplay,
                GuildEvent = gameEvent.GuildEvent,
                ClaimedGuildReward = gameEvent.ClaimedGuildReward,
                GuildEventMinimumBanners = gameEvent.GuildEventMinimumBanners,
            };

            // Guild rank is optional on the message; when it is null, GuildRank and TotalGuilds
            // keep whatever defaults GameEventDO gives them.
            if (gameEvent.GuildRank != null)
            {
                newGameEvent.GuildRank = gameEvent.GuildRank.Place;
                newGameEvent.TotalGuilds = gameEvent.GuildRank.Size;
            }

            //Game Changer
            newGameEvent.SetGameChangers(gameChangers);

            // Banner Rewards
            foreach(PVPEventAward eventAward in gameEvent.EventAward)
            {
                // A banner award copies its banner threshold, preview lists and XP and trophy
                // gains, then converts every item, unit, rune and gear in its inventory delta.
                GameEventAwardDO newEventAward = new GameEventAwardDO();
                newEventAward.Banners = eventAward.Banners;
                newEventAward.UnitRarityPreviews = eventAward.UnitRarityPreview;
                newEventAward.RuneRarityPreviews = eventAward.RuneRarityPreview;
                newEventAward.XpGain = eventAward.XpGain;
                newEventAward.TrophyGain = eventAward.TrophyGain;

                foreach (InventoryItem item in eventAward.InventoryDelta.Item)
                {
                    newEventAward.Awards.Add(new CurrencyRewardDO()
                    {
                        CurrencyType = item.Id,
                        Quantity = item.Quantity,
                    });
                }
                foreach(Unit unit in eventAward.InventoryDelta.Unit)
                {
                    newEventAward.UnitAwards.Add(UnitUtil.CreateUnitDO(unit));
                }
                foreach(Rune rune in eventAward.InventoryDelta.Rune)
                {
                    newEventAward.RuneAwards.Add(RuneUtil.CreateRuneDO(rune));
                }
                // Collects each distinct gear rarity once, in first-seen order: gear with rarities
                // 3, 1, 3 gives previews [3, 1].
                List<int> gearPreviews = new List<int>();
                foreach (Gear gear in eventAward.InventoryDelta.Gear)
                {
                    GearDO gearDO = GearUtil.CreateGearDO(gear);
                    newEventAward.GearAwards.Add(gearDO);
                    if (!gearPreviews.Contains((int)gearDO.Rarity))
                    {
                        gearPreviews.Add((int)gearDO.Rarity);
                    }
                }

                newEventAward.GearRarityPreviews = gearPreviews;
                newGameEvent.EventAwards.Add(newEventAward);
            }

            // Rank Awards
            foreach (PVPEventAward rankedEventAward in gameEvent.RankedEventAward)
            {
                // The message's Rank becomes LowestRank; HighestRank is filled in only after the
                // list is sorted, from the tier before it.
                GameEventRankAwardDO newGameEventRankAward = new GameEventRankAwardDO();
                newGameEventRankAward.LowestRank = rankedEventAward.Rank;
                newGameEventRankAward.TitleKey = rankedEventAward.TitleKey;

                foreach (InventoryItem item in rankedEventAward.InventoryDelta.Item)
                {
                    newGameEventRankAward.Awards.Add(new CurrencyRewardDO()
                    {
                        CurrencyType = item.Id,
                        Quantity = item.Quantity,
                    });
                }

                foreach (Unit unit in rankedEventAward.InventoryDelta.Unit)
                {
                    newGameEventRankAward.UnitAwards.Add(UnitUtil.CreateUnitDO(unit));
                }

                foreach (Rune rune in rankedEventAward.InventoryDelta.Rune)
                {
                    newGameEventRankAward.RuneAwards.Add(RuneUtil.CreateRuneDO(rune));
                }

                foreach (Gear gear in rankedEventAward.InventoryDelta.Gear)
                {
                    newGameEventRankAward.GearAwards.Add(GearUtil.CreateGearDO(gear));
                }

                // Called after the inventory lists are filled; it reads only the award's
                // DisplayItemType and DisplayItemId.
                SetTopAward(newGameEventRankAward, rankedEventAward);

                newGameEvent.RankAwards.Add(newGameEventRankAward);
            }
                
            // Guild Awards
            if (gameEvent.GuildAward != null && gameEvent.GuildAward.Count > 0)
            {
                // Guild awards are built exactly like player rank awards but are kept in
                // GuildRankAwards.
                foreach (PVPEventAward rankedGuildAward in gameEvent.GuildAward)
                {
                    GameEventRankAwardDO newGameEventGuildRankAward = new GameEventRankAwardDO();
                    newGameEventGuildRankAward.LowestRank = rankedGuildAward.Rank;
                    newGameEventGuildRankAward.TitleKey = rankedGuildAward.TitleKey;

                    foreach (InventoryItem item in rankedGuildAward.InventoryDelta.Item)
                    {
                        newGameEventGuildRankAward.Awards.Add(new CurrencyRewardDO()
                        {
                            CurrencyType = item.Id,
                            Quantity = item.Quantity,
                        });
                    }

                    foreach (Unit unit in rankedGuildAward.InventoryDelta.Unit)
                    {
                        newGameEventGuildRankAward.UnitAwards.Add(UnitUtil.CreateUnitDO(unit));
                    }

                    foreach (Rune rune in rankedGuildAward.InventoryDelta.Rune)
                    {
                        newGameEventGuildRankAward.RuneAwards.Add(RuneUtil.CreateRuneDO(rune));
                    }

                    foreach (Gear gear in rankedGuildAward.InventoryDelta.Gear)
                    {
                        newGameEventGuildRankAward.GearAwards.Add(GearUtil.CreateGearDO(gear));
                    }

                    SetTopAward(newGameEventGuildRankAward, rankedGuildAward);

                    newGameEvent.GuildRankAwards.Add(newGameEventGuildRankAward);
                }
            }

            // Attach Attack Ranges
            if (gameEvent.AttackRanges == null || gameEvent.AttackRanges.Count == 0)
            {
                // Error check if this is a KOTH event that we didn't receive
                // the necessary attack ranges.
                if(eventType.Equals(GameEventDO.GameType.KING_OF_THE_HILL))
                {
                    // Only King of the Hill events get this fallback; events of any other type
                    // with no ranges keep an empty AttackRanges list.
                    this.LogError("When creating a King of the Hill Event, we did not receive a formula for leaderboard attack ranges.");

                    // Let's create some basic temporary default ones
                    AttackRangeDO defaultAttackRange = new AttackRangeDO();
                    // The single fallback range covers ranks 1 through int.MaxValue, with a
                    // relative range of 0 and an absolute range of int.MaxValue.
                    defaultAttackRange.StartInclusive = 1;
                    defaultAttackRange.EndInclusive = int.MaxValue;
                    defaultAttackRange.RelativeRange = 0;
                    defaultAttackRange.AbsoluteRange = int.MaxValue;

                    newGameEvent.AttackRanges.Add(defaultAttackRange);
                }
            }
            else
            {
                // Each received range is copied field for field, in the order it arrived.
                foreach (AttackRange range in gameEvent.AttackRanges)
                {
                    AttackRangeDO newAttackRange = new AttackRangeDO()
                    {
                        StartInclusive = range.StartInclusive,
                        EndInclusive = range.EndInclusive,
                        AbsoluteRange = range.AbsoluteRange,
                        RelativeRange = range.RelativeRange
                    };

                    newGameEvent.AttackRanges.Add(newAttackRange);
                }
            }

            // Do some sorting
            newGameEvent.RankAwards.Sort((GameEventRankAwardDO a1, GameEventRankAwardDO a2) => { return a1.LowestRank.CompareTo(a2.LowestRank); } );

            // After sorting by LowestRank, each tier's HighestRank is one past the previous tier's
            // LowestRank. For example, tiers with lowest ranks 1, 10 and 50 get highest ranks 2
            // and 11 for the second and third tiers. The first tier's HighestRank is not set here.
            for (int i = 1; i < newGameEvent.RankAwards.Count; i++)
            {
                newGameEvent.RankAwards[i].HighestRank = newGameEvent.RankAwards[i - 1].LowestRank + 1;
            }

            if (gameEvent.GuildAward != null && gameEvent.GuildAward.Count > 0)
            {
                newGameEvent.GuildRankAwards.Sort((GameEventRankAwardDO a1, GameEventRankAwardDO a2) => { return a1.LowestRank.CompareTo(a2.LowestRank); });

                // Guild tiers get the same derivation, run only when guild awards were received.
                for (int i = 1; i < newGameEvent.GuildRankAwards.Count; i++)
                {
                    newGameEvent.GuildRankAwards[i].HighestRank = newGameEvent.GuildRankAwards[i - 1].LowestRank + 1;
                }
            }

            // Banner awards end up in ascending order of their banner threshold.
            newGameEvent.EventAwards.Sort((GameEventAwardDO a1, GameEventAwardDO a2) => { return a1.Banners.CompareTo(a2.Banners); });


            gameEventDOs.Add(newGameEvent);
        }

        // The domain receives the whole list once, after every event has been built.
        _domain.GameEvents.SetEvents(gameEventDOs);
    }

    /// <summary>
    /// "PVP_EVENT" maps to GLOBAL_LEADERBOARD and "PVP_KOTH" maps to KING_OF_THE_HILL.
    /// </summary>
    private GameEventDO.GameType DeterminePVPGameEventTypeFromTypeString(PVPEvent gameEvent)
    {
        string gameEventTypeString = gameEvent.EventType;

        if (gameEventTypeString != null)
        {
            switch (gameEventTypeString)
            {
                case "PVP_EVENT":
                    return GameEventDO.GameType.GLOBAL_LEADERBOARD;
                case "PVP_KOTH":
                    return GameEventDO.GameType.KING_OF_THE_HILL;
                default:break;
            }
        }
        // Reached for a null or unrecognised type string; it logs a warning and falls back to
        // GLOBAL_LEADERBOARD.
        this.LogWarning("Unable to determine PVP event type for event " + gameEvent.TitleKey + ". Event type string = \"" + gameEvent.EventType + "\". Assuming a normal banner-based PVP event");
        
        return GameEventDO.GameType.GLOBAL_LEADERBOARD;
    }

    /// <summary>
    /// The award's top reward, the one its rows show, as the event names it.
    /// </summary>
    private static void SetTopAward(GameEventRankAwardDO rankAward, PVPEventAward eventAward)
    {
        // Unit and currency display IDs go through int.Parse, which throws FormatException on text
        // that is not numeric. Rune and gear IDs are passed as strings unchanged. Any other
        // display type leaves the top award unset.
        switch (eventAward.DisplayItemType)
        {
            case DisplayItemType.DISPLAY_ITEM_TYPE_UNIT:
                rankAward.SetTopUnitAward(int.Parse(eventAward.DisplayItemId));
                break;
            case DisplayItemType.DISPLAY_ITEM_TYPE_RUNE:
                rankAward.SetTopRuneAward(eventAward.DisplayItemId);
                break;
            case DisplayItemType.DISPLAY_ITEM_TYPE_GEAR:
                rankAward.SetTopGearAward(eventAward.DisplayItemId);
                break;
            case DisplayItemType.DISPLAY_ITEM_TYPE_CURRENCY:
                rankAward.SetTopCurrencyAward(int.Parse(eventAward.DisplayItemId));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same rank-award handling as the PVP path. Each event is typed PROVING_GROUNDS directly, with
    /// no type-string lookup.
    /// </summary>
    public void UpdateDomainWithProvingGroundsEvents(List<ProvingGroundsEvent> provingGroundsEvents)
    {
        List<GameEventDO> gameEventDOs = new List<GameEventDO>();

        foreach (ProvingGroundsEvent gameEvent in provingGroundsEvents)
        {
            // Only these fields are copied; title keys, game changers, banner awards, guild data
            // and attack ranges are left at GameEventDO's defaults.
            GameEventDO newGameEvent = new GameEventDO()
            {
                Id = gameEvent.Id,
                GameEventType = GameEventDO.GameType.PROVING_GROUNDS,
                StartTime = gameEvent.StartTime,
                EndTime = gameEvent.EndTime,
                Completed = gameEvent.Completed,
                PlayerRank = gameEvent.PlayerRank.Place,
                TotalPlayers = gameEvent.PlayerRank.Size,
                IsRankAwardClaimed = gameEvent.ClaimedReward,
            };
            // Rank Awards
            foreach (PVPEventAward rankedEventAward in gameEvent.RankedAward)
            {
                GameEventRankAwardDO newGameEventRankAward = new GameEventRankAwardDO();
                newGameEventRankAward.LowestRank = rankedEventAward.Rank;
                newGameEventRankAward.TitleKey = rankedEventAward.TitleKey;

                foreach (InventoryItem item in rankedEventAward.InventoryDelta.Item)
                {
                    newGameEventRankAward.Awards.Add(new CurrencyRewardDO()
                    {
                        CurrencyType = item.Id,
                        Quantity = item.Quantity,
                    });
                }

                foreach (Unit unit in rankedEventAward.InventoryDelta.Unit)
                {
                    newGameEventRankAward.UnitAwards.Add(UnitUtil.CreateUnitDO(unit));
                }

                foreach (Rune rune in rankedEventAward.InventoryDelta.Rune)
                {
                    newGameEventRankAward.RuneAwards.Add(RuneUtil.CreateRuneDO(rune));
                }

                foreach (Gear gear in rankedEventAward.InventoryDelta.Gear)
                {
                    newGameEventRankAward.GearAwards.Add(GearUtil.CreateGearDO(gear));
                }

                SetTopAward(newGameEventRankAward, rankedEventAward);

                newGameEvent.RankAwards.Add(newGameEventRankAward);
            }
            
            // Do some sorting
            newGameEvent.RankAwards.Sort((GameEventRankAwardDO a1, GameEventRankAwardDO a2) => { return a1.LowestRank.CompareTo(a2.LowestRank); } );

            // Same HighestRank derivation as for PVP rank tiers: each tier starts one past the
            // previous tier's LowestRank.
            for (int i = 1; i < newGameEvent.RankAwards.Count; i++)
            {
                newGameEvent.RankAwards[i].HighestRank = newGameEvent.RankAwards[i - 1].LowestRank + 1;
            }

            newGameEvent.EventAwards.Sort((GameEventAwardDO a1, GameEventAwardDO a2) => { return a1.Banners.CompareTo(a2.Banners); });

            gameEventDOs.Add(newGameEvent);
        }

        // Proving-grounds events are stored in their own collection, separate from
        // _domain.GameEvents.
        _domain.ProvingGroundsEventsDO.SetEvents(gameEventDOs);
    }
}
