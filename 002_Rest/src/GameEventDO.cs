/*
 * Models one timed game event: its type, localisation and texture keys, start and end times,
 * player and guild ranks, banner counts, attack ranges, rank and banner awards, and the filters
 * that match units. Display settings per event type come from EventInfo attributes on the GameType
 * members, read once by reflection and cached. Status compares the start and end times with the
 * server-adjusted clock. The earned-award properties return an award only once the event has
 * expired, matching the player's or guild's rank against each award's inclusive rank bracket.
 * Setters call Change, except for Seen and SetGameChangers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using UnityEngine;

/// <summary>
/// Per-type display settings attached to GameType members and read back by GetKnownEventTypes.
/// </summary>
class EventInfoAttribute : Attribute
{
	public string PrefabName;
	public string WindowTitleLocKey;
	public bool RequiresLeaderboard;
	public bool ShouldShowBottomBarOnPresentation;

	public EventInfoAttribute(string prefabName, string windowTitleLocKey, bool requiresLeaderboard, bool shouldShowBottomBarOnPresentation)
	{
		PrefabName = prefabName;
		WindowTitleLocKey = windowTitleLocKey;
		RequiresLeaderboard = requiresLeaderboard;
		ShouldShowBottomBarOnPresentation = shouldShowBottomBarOnPresentation;
	}
}

public class GameEventDO : DomainObject, ILoggable
{
	public enum EventStatus
	{
		NOT_STARTED = 0,
		ACTIVE = 1,
		EXPIRED = 2
	}

	public enum GameType
	{
		/// <summary>
		/// Arguments are prefab name, window title key, whether a leaderboard is needed, and
		/// whether the bottom bar shows on presentation.
		/// </summary>
		[EventInfo("ui.GloablLeaderboardBasedPVPEventSmart", "", true, true)]
		GLOBAL_LEADERBOARD,

		[EventInfo("ui.KingOfTheHillPVPEventSmart", "KOTH_EVENT_TITLE", false, true)]
		KING_OF_THE_HILL,

		/// <summary>
		/// No attribute here, so the EventInfo-derived properties return null or false for this
		/// type.
		/// </summary>
		PROVING_GROUNDS
	}

	public enum GameChangerTypes
	{
		FACTION = 0,
		GIANT,
		INITIATIVE,
		NO_FILTER,
		RUNE,
		UNIT_ID,
		UNIT_TARGET,
		GROUP,
		SPECIALTY,
		RARITY
	}

	public const string CURRENT_GAME_EVENT_KEY = "current-game-event";
	Dictionary<GameType, EventInfoAttribute> _knownEventTypes;
	/// <summary>
	/// Built on first use and then reused for this instance.
	/// </summary>
	Dictionary<GameType, EventInfoAttribute> KnownEventTypes
	{
		get { return _knownEventTypes ?? (_knownEventTypes = GetKnownEventTypes()); }
	}

	/// <summary>
	/// Defaults to KING_OF_THE_HILL until set.
	/// </summary>
	GameType _gameEventType = GameType.KING_OF_THE_HILL;
	public GameType GameEventType
	{
		get { return _gameEventType; }
		set
		{
			_gameEventType = value;
			this.Change();
		}
	}

	public string EventPrefabName
	{
		// Null when the current type carries no EventInfo attribute.
		get { return KnownEventTypes.ContainsKey(_gameEventType) ? KnownEventTypes[_gameEventType].PrefabName : null; }
	}

	public string WindowTitleLocKey
	{
		get { return KnownEventTypes.ContainsKey(_gameEventType) ? KnownEventTypes[_gameEventType].WindowTitleLocKey : null; }
	}

	public bool EventRequiresLeaderboard
	{
		get { return KnownEventTypes.ContainsKey(_gameEventType) && KnownEventTypes[_gameEventType].RequiresLeaderboard; }
	}

	public bool EventShouldShowBottomBarOnPresentation
	{
		get { return KnownEventTypes.ContainsKey(_gameEventType) && KnownEventTypes[_gameEventType].ShouldShowBottomBarOnPresentation; }
	}

	/// <summary>
	/// Reflects over the public static fields of GameType, which are its members, and keeps those
	/// with EventInfoAttribute. Each member value is mapped to its attribute, which today covers
	/// GLOBAL_LEADERBOARD and KING_OF_THE_HILL.
	/// </summary>
	Dictionary<GameType, EventInfoAttribute> GetKnownEventTypes()
	{
		return typeof(GameType).GetFields(BindingFlags.Static | BindingFlags.Public)
				.Where(
					fieldInfo =>
					Attribute.IsDefined(fieldInfo, typeof(EventInfoAttribute))
					)
				.Select(
					info =>
					new
					{ Value = (GameType)info.GetValue(null), EventType = (EventInfoAttribute)Attribute.GetCustomAttribute(info, typeof(EventInfoAttribute))}
					)
				.ToDictionary(
					x => x.Value,
					x => x.EventType
					);
	}

	string _Id;
	public string Id
	{
		get
		{
			return _Id;
		}
		set
		{
			this._Id = value;
			this.Change();
		}
	}

	string _TitleKey;
	public string TitleKey
	{
		get
		{
			return _TitleKey;
		}
		set
		{
			this._TitleKey = value;
			this.Change();
		}
	}

	string _DescriptionKey;
	public string DescriptionKey
	{
		get
		{
			return _DescriptionKey;
		}
		set
		{
			this._DescriptionKey = value;
			this.Change();
		}
	}

	string _TextureKey;
	public string TextureKey
	{
		get
		{
			return _TextureKey;
		}
		set
		{
			this._TextureKey = value;
			this.Change();
		}
	}

	long _StartTime;
	public long StartTime
	{
		get
		{
			return _StartTime;
		}
		set
		{
			this._StartTime = value;
			this.Change();
		}
	}

	long _EndTime;
	public long EndTime
	{
		get
		{
			return _EndTime;
		}
		set
		{
			this._EndTime = value;
			this.Change();
		}
	}

	bool _Completed;
	public bool Completed
	{
		get
		{
			return _Completed;
		}
		set
		{
			this._Completed = value;
			this.Change();
		}
	}

	/// <summary>
	/// Uses the object's own _domain when set, else the injected one. A start or end equal to the
	/// current time still counts as ACTIVE; only a strictly later start or a strictly earlier end
	/// changes the status.
	/// </summary>
	public EventStatus Status
	{
		get
		{
			Domain domain = _domain ?? Injector.Instance.Get<Domain>();
			if (StartTime > domain.DeviceInfo.ServerAdjustedCurrentTime)
				return EventStatus.NOT_STARTED;
			else if (EndTime < domain.DeviceInfo.ServerAdjustedCurrentTime)
				return EventStatus.EXPIRED;
			else return EventStatus.ACTIVE;
		}
	}

	/// <summary>
	/// Not part of Change tracking, and the stored enumerable is iterated again on every match or
	/// lookup.
	/// </summary>
	IEnumerable<GameChangerDO> _gameChanagers = null;

	public void SetGameChangers(IEnumerable<GameChangerDO> gameChanagers)
	{
		_gameChanagers = gameChanagers;
	}


	/// <summary>
	/// True if any filter accepts the unit; false when no filters are set.
	/// </summary>
	public bool UnitMatchesGameChanger(UnitDO unit)
	{
		if(_gameChanagers == null)
		{
			return false;
		}

		foreach(var changer in _gameChanagers)
		{
			if(changer.Matches(unit))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns a new list, empty when no filters are set.
	/// </summary>
	public IEnumerable<GameChangerDO> FindGameChangersOfType(GameChangerTypes type)
	{
		List<GameChangerDO> changers = new List<GameChangerDO>();
		if(_gameChanagers == null)
		{
			return changers;
		}

		foreach(var changer in _gameChanagers)
		{
			if(changer.Type == type)
			{
				changers.Add(changer);
			}
		}

		return changers;
	}

	List<GameEventRankAwardDO> _RankAwards = new List<GameEventRankAwardDO>();

	public List<GameEventRankAwardDO> RankAwards
	{
		get
		{
			return _RankAwards;
		}
		set
		{
			this._RankAwards = value;
			this.Change();
		}
	}

	/// <summary>
	/// Picks the award with the smallest HighestRank number. On ties the earlier award in the list
	/// wins, and the result is null if the list is empty or null.
	/// </summary>
	public GameEventRankAwardDO HighestRankedAward
	{
        get
        {
			GameEventRankAwardDO first = null;
			if (RankAwards != null) {
				foreach (var award in RankAwards) {
					if (first == null || award.HighestRank < first.HighestRank) {
						first = award;
					}
				}
			}
			
			return first;
        }
    }
	
	/// <summary>
	/// Returns the first award whose inclusive bracket HighestRank..LowestRank contains PlayerRank,
	/// so bracket 11..50 matches ranks 11, 30 and 50. Null while the event has not expired or when
	/// no bracket fits.
	/// </summary>
	public GameEventRankAwardDO EarnedRankAward
	{
        get
        {
		
			if (Status != EventStatus.EXPIRED) {
				return null;
			}
			
			if (RankAwards != null) {
				foreach (var award in RankAwards) {
					if (award.HighestRank <= PlayerRank && PlayerRank <= award.LowestRank) {
						return award;
					}
				}
			} else {
				this.LogError("Event has a null RankAwards: " + DescriptionKey);
			}
			
			return null;
        }
    }

	/// <summary>
	/// Unlike EarnedRankAward, the test here is HighestRank - 1 &lt;= position &lt; LowestRank, so
	/// with bracket 11..50 positions 10 through 49 match. Returns the bracket's index and sets
	/// awardOut, or returns -1 with awardOut null. RankAwards must not be null here.
	/// </summary>
	public int FindCurrentRankBracket(int leaderBoardPosition, out GameEventRankAwardDO awardOut)
	{
		awardOut = null;
		for (int i = 0; i < RankAwards.Count; i++)
		{
			GameEventRankAwardDO award = RankAwards[i];
			if (leaderBoardPosition < award.LowestRank && leaderBoardPosition >= award.HighestRank - 1)
			{
				awardOut = award;
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Clamps the range so that placement minus range is never below 1. At placement 3 with a range
	/// of 5 the result is 2, and at placement 1 it is 0; the Int32.MaxValue fallback is clamped the
	/// same way.
	/// </summary>
	public int GetLeaderboardAttackRange(int forPlacement)
	{
		int range = GetLeaderboardAttackRangeInternal(forPlacement);

		if(forPlacement - range < 1)
		{
			return forPlacement - 1;
		}

		return range;
	}

    /// <summary>
    /// Falls back to the range for placement 1 when none covers this placement. A positive
    /// AbsoluteRange is used as is; otherwise RelativeRange is a percentage of the places above,
    /// with integer division, so placement 51 and RelativeRange 10 give 50 * 10 / 100 = 5.
    /// </summary>
    private int GetLeaderboardAttackRangeInternal(int forPlacement)
    {
        var range = GetAttackRangeForPlacement(forPlacement);
        if (range == null)
        {
            this.LogWarning("We could not find an attack range domain object for placement " + forPlacement +
                    ".  Attempting to fix by finding an attack range for first place.");
            range = GetAttackRangeForPlacement(1);
        }

        if (range == null)
        {
            this.LogError("We could not find an attack range domain object for placement " + forPlacement +
                ".  Returning max range.");
            // just attack the leader
            return Int32.MaxValue;
        }

		if(range.AbsoluteRange > 0)
		{
			return range.AbsoluteRange;
		}

        return (forPlacement - 1) * range.RelativeRange/100;
    }

    /// <summary>
    /// Returns the first range in list order whose StartInclusive is at or below the placement and
    /// whose EndInclusive is 0 (open-ended) or at or above it, so overlapping ranges resolve by
    /// list order.
    /// </summary>
    private AttackRangeDO GetAttackRangeForPlacement(int placement)
    {
        foreach (var range in AttackRanges)
        {
            if (placement >= range.StartInclusive)
            {
                if (range.EndInclusive == 0 || placement <= range.EndInclusive)
                {
                    return range;
                }
            }
        }

        return null;
    }

	int _PlayerRank;
	public int PlayerRank
	{
		get
		{
			return _PlayerRank;
		}
		set
		{
			this._PlayerRank = value;
			this.Change();
		}
	}

	public bool PlayerIsRanked
	{
		// Any value above -1 counts as ranked, including 0.
		get { return _PlayerRank > -1; }
	}

	int _RankSummaryCount;
	public int RankSummaryCount
	{
		get
		{
			return _RankSummaryCount;
		}
		set
		{
			this._RankSummaryCount = value;
			this.Change();
		}
	}

	string _InstructionsKey;
	public string InstructionsKey
	{
		get
		{
			return _InstructionsKey;
		}
		set
		{
			this._InstructionsKey = value;
			this.Change();
		}
	}

	int _TotalPlayers;
	public int TotalPlayers
	{
		get
		{
			return _TotalPlayers;
		}
		set
		{
			this._TotalPlayers = value;
			this.Change();
		}
	}

	public bool IsRankAwardAvailable
	{
		// Also false before the event expires, because EarnedRankAward is null until then.
		get { return EarnedRankAward != null && !IsRankAwardClaimed; }
	}

	private bool _seen = false;

	/// <summary>
	/// The setter does not call Change.
	/// </summary>
	public bool Seen
	{
		get
		{
			return _seen;
		}
		set
		{
			_seen = value;
		}
	}
	
	bool _IsRankAwardClaimed = false;
	public bool IsRankAwardClaimed
	{
		get
		{
			return _IsRankAwardClaimed;
		}
		set
		{
			this._IsRankAwardClaimed = value;
			this.Change();
		}
	}

	
	List<GameEventAwardDO> _EventAwards = new List<GameEventAwardDO>();

	public List<GameEventAwardDO> EventAwards
	{
		get
		{
			return _EventAwards;
		}
		set
		{
			this._EventAwards = value;
			this.Change();
		}
	}

    /// <summary>
    /// Only the id, keys and times are included.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[GameEventDO: Id={0}, TitleKey={1}, DescriptionKey={2}, TextureKey={3}, StartTime={4}, EndTime={5}]", Id, TitleKey, DescriptionKey, TextureKey, StartTime, EndTime);
    }

	int _Banners;

	public int Banners
	{
		get
		{
			return _Banners;
		}
		set
		{
			this._Banners = value;
			this.Change();
		}
	}

	int _BannerDelta;

	public int BannerDelta
	{
		get
		{
			return _BannerDelta;
		}
		set
		{
			this._BannerDelta = value;
			this.Change();
		}
	}

	int _MaxBanners;

	public int MaxBanners
	{
		get 
		{
			return _MaxBanners;
		}
		set
		{
			this._MaxBanners = value;
			this.Change();
		}
	}
	
	int _PreviousMaxBanners;
	
	public int PreviousMaxBanners
	{
		get
		{
			return _PreviousMaxBanners;
		}
		set
		{
			this._PreviousMaxBanners = value;
			this.Change();
		}
	}


    List<AttackRangeDO> _AttackRanges = new List<AttackRangeDO>();

    public List<AttackRangeDO> AttackRanges
    {
        get
        {
            return _AttackRanges;
        }
        set
        {
            this._AttackRanges = value;
            this.Change();
        }
    }

    string _SplashScreenImageName;

    public string SplashScreenImageName
    {
        get
        {
            return _SplashScreenImageName;
        }
        set
        {
            _SplashScreenImageName = value;
            Change();
        }
    }

	int _guildEventMinimumBanners;

	public int GuildEventMinimumBanners
	{
		get
		{
			return _guildEventMinimumBanners;
		}
		set
		{
			this._guildEventMinimumBanners = value;
			this.Change();
		}
	}

	bool _guildEvent;

	public bool GuildEvent
	{
		get
		{
			return _guildEvent;
		}
		set
		{
			this._guildEvent = value;
			this.Change();
		}
	}

	List<GameEventRankAwardDO> _guildRankAwards = new List<GameEventRankAwardDO>();

	public List<GameEventRankAwardDO> GuildRankAwards
	{
		get
		{
			return _guildRankAwards;
		}
		set
		{
			this._guildRankAwards = value;
			this.Change();
		}
	}

	int _guildRank;

	public int GuildRank
	{
		get
		{
			return _guildRank;
		}
		set
		{
			this._guildRank = value;
			this.Change();
		}
	}

	bool _claimedGuildReward;

	public bool ClaimedGuildReward
	{
		get
		{
			return _claimedGuildReward;
		}
		set
		{
			this._claimedGuildReward = value;
			this.Change();
		}
	}

	/// <summary>
	/// Same rule as IsRankAwardAvailable, but for the guild rank and ClaimedGuildReward.
	/// </summary>
	public bool IsGuildRankAwardAvailable
	{
		get { return EarnedGuildAward != null && !ClaimedGuildReward; }
	}

	/// <summary>
	/// Mirrors EarnedRankAward, matching GuildRank against the inclusive brackets in
	/// GuildRankAwards.
	/// </summary>
	public GameEventRankAwardDO EarnedGuildAward
	{
		get
		{
			if (Status != EventStatus.EXPIRED)
			{
				return null;
			}

			if (GuildRankAwards != null)
			{
				foreach (var award in GuildRankAwards)
				{
					if (award.HighestRank <= GuildRank && GuildRank <= award.LowestRank)
					{
						return award;
					}
				}
			}
			else
			{
				this.LogError("Event has a null GuildRankAwards: " + DescriptionKey);
			}

			return null;
		}
	}

	int _totalGuilds;

	public int TotalGuilds
	{
		get 
		{
			return _totalGuilds;
		}
		set
		{
			_totalGuilds = value;
			Change();
		}
	}
}
