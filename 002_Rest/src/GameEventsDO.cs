/*
 * Holds the client's cached list of game events and answers queries over it: the active, expired,
 * upcoming and unclaimed events, and the previous, current and next guild events. Status comes
 * from each event's Status, while timing compares StartTime with the domain's server-adjusted
 * clock; the Domain is taken from the Injector when _domain is null. SetEvents replaces the list
 * and stamps the cache time, IsCacheStale compares that stamp with configured limits, and
 * InvalidateCache zeroes it so the next check reports stale.
 */
using System.Collections.Generic;

public class GameEventsDO : DomainObject
{
    /// <summary>
    /// Server-adjusted time of the last SetEvents; 0 marks the cache invalid.
    /// </summary>
    private long _cacheTimestamp;
    private long _serverTimestamp;

    private List<GameEventDO> _events = new List<GameEventDO>();
    public List<GameEventDO> AllGameEvents { get { return _events; } }
    public void SetEvents(IEnumerable<GameEventDO> events)
    {
        // The stamp records when the list was replaced and feeds IsCacheStale.
        _cacheTimestamp = (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
        _events.Clear();
        _events.AddRange(events);
        Change();
    }

    public IEnumerable<GameEventDO> ExpiredEvents
    {
        get
        {
            List<GameEventDO> expiredEvents = new List<GameEventDO>();
            foreach (GameEventDO gameEvent in _events)
            {
                if (gameEvent.Status == GameEventDO.EventStatus.EXPIRED)
                {
                    expiredEvents.Add(gameEvent);
                }
            }

            return expiredEvents;
        }
    }

    public bool HasCurrentActiveEvent
    {
        get { return CurrentActiveEvent != null; }
    }

    /// <summary>
    /// Returns the first ACTIVE event in list order, or null; every Current* property below repeats
    /// this scan.
    /// </summary>
    public GameEventDO CurrentActiveEvent
    {
        get
        {
            foreach (var gameEvent in _events)
            {
                if (gameEvent.Status == GameEventDO.EventStatus.ACTIVE)
                    return gameEvent;
            }

            return null;
        }
    }

    public void GetGuildEvents(out GameEventDO previousGuildEvent, out GameEventDO currentGuildEvent, out GameEventDO nextGuildEvent)
    {
        // Caches the injected Domain so the loop below reads the clock through it.
        if (_domain == null) {
            _domain = Injector.Instance.Get<Domain>();
        }
        previousGuildEvent = null;
        currentGuildEvent = null;
        nextGuildEvent = null;
        long nextTimeDelta = long.MaxValue;
        // -long.MaxValue is one above long.MinValue, so any real past delta exceeds it.
        long previousTimeDelta = -long.MaxValue;
        foreach (var evnt in _events)
        {
            // Is this a guild event
            if (!evnt.GuildEvent)
            {
                continue;
            }

            // Is this the current guild event
            if (evnt.Status == GameEventDO.EventStatus.ACTIVE)
            {
                // If several guild events are active, the last one in the list wins.
                currentGuildEvent = evnt;
                continue;
            }

            // It isn't active, so it should be in the future or past
            long timeDelta = evnt.StartTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;

            // Are we calculating a future event?
            if (timeDelta > 0 && timeDelta < nextTimeDelta)
            {
                // Keeps the smallest positive delta, i.e. the soonest start; e.g. deltas 100 and
                // 40 leave the event 40 ahead.
                nextTimeDelta = timeDelta;
                nextGuildEvent = evnt;
                continue;
            }

            // We must then be calculating a past event, required timeDelta, previousTimeDelta both < 0
            if (timeDelta < 0 && timeDelta > previousTimeDelta)
            {
                // Keeps the largest negative delta, i.e. the most recent past start; e.g. -500 and
                // -20 leave the -20 event. A non-active event with delta exactly 0 fits neither
                // branch and fills no slot.
                previousTimeDelta = timeDelta;
                previousGuildEvent = evnt;
            }
        }
    }

    /// <summary>
    /// This getter and the four after it return 0 when no event is active, which callers cannot
    /// tell apart from a real 0.
    /// </summary>
    public int CurrentEventBanners
    {
        get
        {
            GameEventDO evnt = CurrentActiveEvent;
            return evnt == null ? 0 : evnt.Banners;
        }
    }

    public int CurrentEventPlayerRank
    {
        get
        {
            GameEventDO evnt = CurrentActiveEvent;
            return evnt == null ? 0 : evnt.PlayerRank;
        }
    }

    public int CurrentEventBannersDelta
    {
        get
        {
            GameEventDO evnt = CurrentActiveEvent;
            return evnt == null ? 0 : evnt.BannerDelta;
        }
    }

    public int CurrentEventPreviousMaxBanners
    {
        get
        {
            GameEventDO evnt = CurrentActiveEvent;
            return evnt == null ? 0 : evnt.PreviousMaxBanners;
        }
    }

    public int CurrentEventMaxBanners
    {
        get
        {
            GameEventDO evnt = CurrentActiveEvent;
            return evnt == null ? 0 : evnt.MaxBanners;
        }
    }

    private string _currentMultipleLeaderboardId;
    public string CurrentMultipleLeaderboardId
    {
        get { return _currentMultipleLeaderboardId; }
        set
        {
            _currentMultipleLeaderboardId = value;
            Change();
        }
    }

    public void InvalidateCache()
    {
        // Zero satisfies the <= 0 test in IsCacheStale, forcing a refresh.
        _cacheTimestamp = 0;
    }

    /// <summary>
    /// Determines whether the cached game events are older than the configured time considered "stale".
    /// </summary>
    public bool IsCacheStale()
    {
        long serverTimestamp = (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
        // Stale when caching is disabled, when the list was never stamped, or when the stamp plus
        // the configured duration is before now; e.g. stamp 1000 and duration 300 are stale at
        // 1301 but not at 1300.
        return !Config.Instance.GetClientEventCachingEnabled() ||
            _cacheTimestamp <= 0 || (_cacheTimestamp + Config.Instance.GetClientCacheTimeEvents()) < serverTimestamp;
    }

    public List<GameEventDO> GetUnclaimedEvents(bool includeSeenEvents = true)
    {
        List<GameEventDO> events = new List<GameEventDO>();
        foreach (var evt in _events)
        {
            // An event counts as unclaimed when it is completed and its rank award is available;
            // passing false also drops events already seen.
            if (evt.Completed && evt.IsRankAwardAvailable)
            {
                if (includeSeenEvents || !evt.Seen)
                {
                    events.Add(evt);
                }
            }
        }

        return events;
    }

    /// <summary>
    /// Retrieves the upcoming event that starts the soonest.
    /// </summary>
    public GameEventDO UpcomingEvent
    {
        get
        {
            GameEventDO nextEvent = null;
            // Start time of a future event will be positive but must have the smallest positive time delta.
            long nextTimeDelta = long.MaxValue;

            foreach (GameEventDO gameEvent in _events)
            {
                // Considers every event whatever its status or guild flag, keeping the smallest
                // positive delta; returns null when nothing starts in the future.
                long timeDelta = gameEvent.StartTime - (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;

                // Calculate a future event with the smallest positive time delta
                if (timeDelta > 0 && timeDelta < nextTimeDelta)
                {
                    nextTimeDelta = timeDelta;
                    nextEvent = gameEvent;
                }
            }

            return nextEvent;
        }
    }

    public GameEventDO GetGameEventUsingId(string Id)
    {
        foreach (var gameEvent in _events)
        {
            // Uses string equality, returning the first match or null.
            if (gameEvent.Id == Id)
            {
                return gameEvent;
            }
        }

        return null;
    }
}
