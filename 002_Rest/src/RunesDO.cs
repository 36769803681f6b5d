/*
 * Holds the player's runes keyed by UUID and answers which are active, which expires next and how
 * many are still available to activate. With squad-based runes enabled in Config, the active set
 * is the current squad's rune UUIDs mapped to owned runes. Otherwise it is every activated rune
 * that has not expired. The badge string shows the available count minus the count last saved to
 * LocalPrefs by UpdateNumberOfRunesSeen.
 */
using System;
using System.Collections.Generic;

public class RunesDO : DomainObject
{
    private const string NUMBER_OF_RUNES_SEEN_KEY = "NumberOfRunesSeen";

    private readonly Dictionary<string, RuneDO> runesMap = new Dictionary<string, RuneDO>();
    public bool HasBeenInitialized = false;

    public const int MAX_RUNES_PER_PLAYER = 2;

    public RunesDO() {}

    private int _CraftedCount;
    public int CraftedCount
    {
        get { return _CraftedCount; }
        set { _CraftedCount = value; Change(); }
    }

    private RuneCraftingResponseCode _runeCraftingResponseCode;
    public RuneCraftingResponseCode RuneCraftingResponseCode
    {
        get { return _runeCraftingResponseCode; }
        set { _runeCraftingResponseCode = value; }
    }

    public List<RuneDO> Runes
    {
        // Builds a new list on each call, so callers may sort or filter it without touching the
        // map.
        get { return new List<RuneDO>(runesMap.Values); }
    }

    public void ClearRunes()
    {
        runesMap.Clear();
    }

    public void AddRune(RuneDO rune)
    {
        // Dictionary.Add throws on a UUID that is already present.
        runesMap.Add(rune.UUID, rune);
        Change();
    }

    public List<RuneDO> GetActiveRunes()
    {
        if(Config.Instance.GetSquadBasedRunesFeatureEnabled())
        {
            if(_domain == null)
            {
                _domain = Injector.Instance.Get<Domain>();
            }

            List<RuneDO> activatedRunes = new List<RuneDO>();
            // A squad UUID with no matching owned rune adds null to the result, and each lookup
            // scans a fresh copy of Runes.
            _domain.Squads.CurrentSquad.Runes.ForEach(squadRuneUUID => activatedRunes.Add(_domain.Runes.Runes.Find(runeDO => runeDO.UUID == squadRuneUUID)));
            return activatedRunes;
        }
        else
        {
            return Runes.FindAll(rune => rune.HasBeenActivated && !rune.IsExpired);
        }
    }

    public RuneDO GetNextExpiringRune()
    {
        List<RuneDO> activeRunes = GetActiveRunes();
        // Drops those null entries before sorting.
        activeRunes.RemoveAll(rune => rune == null);

        if(activeRunes.Count > 0)
        {
            // Sorts by ascending ExpireTime, so the first element is the rune that expires next.
            activeRunes.Sort((x, y) => x.ExpireTime.CompareTo(y.ExpireTime));
            return activeRunes[0];
        }

        return null;
    }

    public int GetAvailableRuneCount()
    {
        return Runes.FindAll(rune => !rune.HasBeenActivated && !rune.HasExpiredFromInventory).Count;
    }

    public string GetNumberOfRunesToShowOnBadgeString()
    {
        int numberToShowOnBadge = GetAvailableRuneCount();

        if (Injector.Instance.Get<LocalPrefs>().HasKey(NUMBER_OF_RUNES_SEEN_KEY))
        {
            int alreadySeenCount = Injector.Instance.Get<LocalPrefs>().GetInt(NUMBER_OF_RUNES_SEEN_KEY, 0);
            // Example: 5 available and 3 seen shows 2. If runes were used since the last save, the
            // seen count can exceed the available count and the value goes negative.
            numberToShowOnBadge -= alreadySeenCount;
        }

        return UIUtils.BuildBadgeDisplayString(numberToShowOnBadge);
    }

    public void UpdateNumberOfRunesSeen()
    {
        // Saving the current count makes the badge read zero until more runes become available.
        Injector.Instance.Get<LocalPrefs>().SetInt(NUMBER_OF_RUNES_SEEN_KEY, GetAvailableRuneCount(), true);
    }

    public RuneDO GetRuneByUuid(string uuid)
    {
        RuneDO rune;
        runesMap.TryGetValue(uuid, out rune);
        return rune;
    }

    public bool ContainsRune(string uuid)
    {
        return runesMap.ContainsKey(uuid);
    }
}
