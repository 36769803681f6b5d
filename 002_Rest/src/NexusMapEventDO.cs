/*
 * Wraps one nexus map event from a server proto: display keys, start and end times, its maps, and
 * optional unlock rules. An event can be gated by time, staying available for a set number of
 * seconds after the latest unlock, or by runs, allowing a count of runs after unlock. IsLocked,
 * IsUnlocked, CurrentlyActive and TimeRemaining combine these rules with the server-adjusted clock
 * from DeviceInfoDO. The seen state of an expired event is stored through the domain's
 * NexusMapEventCollectionDO. A per-event LocalPrefs flag records whether a local note was made on
 * this device.
 */
using UnityEngine;
using System.Collections.Generic;

using Protos;

public class NexusMapEventDO : DomainObject
{
	/// <summary>
	/// Prefix only; the event Id is appended to give each event its own LocalPrefs key.
	/// </summary>
	private static readonly string LOCAL_NOTE_GENERATED_LOCAL_PREFS_KEY = "LocalNoteGeneratedOnDevice";

	private string _id;
	public int NumberOfMaps
	{
		get { return _maps.Count; }
	}

	public string Id
	{
		get { return _id; }
	}

	private string _titleLocKey;
	private string _categoryLocKey;
	private Color _categoryColor;

	private string _shortDescriptionLocKey;
	private string _longDescriptionLocKey;

	private string _hubImageName;

	private long _endTime;
	private long _startTime;
	private int _sortOrder;

	private string _tutorialMessageId;

	public long EndTime
	{
		get { return _endTime; }
	}

	public long StartTime
	{
		get { return _startTime; }
	}

	private DeviceInfoDO _deviceInfo;
	/// <summary>
	/// Returns the larger of the time until EndTime and the time left in the unlock window, clamped
	/// at zero. Example: EndTime 1000 with now 900 gives 100. If the unlock window ends at 1300,
	/// the unlock part is 400, so 400 is returned.
	/// </summary>
	public long TimeRemaining
	{
		get
		{
			long timeRemainingGuaranteed = EndTime - _deviceInfo.ServerAdjustedCurrentTime;

			long unlockTimeRemainingConditional = UnlockTimeRemaining;

			if (timeRemainingGuaranteed > unlockTimeRemainingConditional)
			{
				return timeRemainingGuaranteed <= 0 ? 0 : timeRemainingGuaranteed;
			}
			else
			{
				return unlockTimeRemainingConditional <= 0 ? 0 : unlockTimeRemainingConditional;
			}
		}
	}

	public long UnlockTimeRemaining
	{
		get
		{
			// Only a time-gated event that is currently unlocked has an unlock window; any other
			// event contributes zero.
			if (IsUnlockableAndTimeGated && IsUnlocked)
			{
				return MostRecentUnlockedTime + SecondsOfAvailabilityAfterUnlock - _deviceInfo.ServerAdjustedCurrentTime;
			}
			return 0;
		}
	}

	public string TitleLocKey
	{
		get { return _titleLocKey; }
	}

	public string CategoryLocKey
	{
		get { return _categoryLocKey; }
	}

	public Color CategoryColor
	{
		get { return _categoryColor; }
	}

	public string ShortDescriptionLocKey
	{
		get { return _shortDescriptionLocKey; }
	}

	public string LongDescriptionLocKey
	{
		get {return _longDescriptionLocKey; }
	}

	public string HubImageName
	{
		get { return _hubImageName; }
	}

	public string TutorialMessageId
	{
		get { return _tutorialMessageId; }
	}

	private int _unlockedByItemId;
	public int UnlockedByItemId
	{
		get {return _unlockedByItemId; }
	}
	
	private int _unlockedByItemQuantity;
	public int UnlockedByItemQuantity
	{
		get {return _unlockedByItemQuantity;}
	}

	private int _secondsOfAvailabilityAfterUnlock;
	public int SecondsOfAvailabilityAfterUnlock
	{
		get { return _secondsOfAvailabilityAfterUnlock; }
	}
	
	private int _availableRunsAfterUnlock;
	public int AvailableRunsAfterUnlock
	{
		get { return _availableRunsAfterUnlock; }
	}

	private long _mostRecentUnlockedTime;
	public long MostRecentUnlockedTime
	{
		get { return _mostRecentUnlockedTime; }
		set 
		{ 
			_mostRecentUnlockedTime = value;
			Change();
		}
	}

	private int _remainingRuns;
	public int RemainingRuns
	{
		get { return _remainingRuns; }
		set 
		{ 
			_remainingRuns = value;
			Change();
		}
	}

	List<NexusMapDO> _maps = new List<NexusMapDO>();
	
	[Inject] private LocalPrefs _localPrefs;
	
	public NexusMapEventDO(Protos.NexusMapEvent mapEvent, MapDefinitionCollectionDO maps, DeviceInfoDO deviceInfo)
	{
		_id = mapEvent.Id;
		_sortOrder = mapEvent.Priority;
		_categoryLocKey = mapEvent.EventSubtitle;
		if (mapEvent.HighlightColor != null)
		{
			// Proto channel values run 0 to 255 and are scaled to Unity's 0 to 1 range, so 255
			// becomes 1.0. When no color is given, the event falls back to white.
			_categoryColor = new Color(mapEvent.HighlightColor.R / 255f,mapEvent.HighlightColor.G / 255f,mapEvent.HighlightColor.B / 255f);
		}
		else
		{
			_categoryColor = Color.white;
		}
		_shortDescriptionLocKey = mapEvent.DescriptionKey;
		_longDescriptionLocKey = mapEvent.DescriptionLongKey;
		_titleLocKey = mapEvent.TitleKey;
		_hubImageName = mapEvent.DescriptionImage;
		_startTime = mapEvent.StartTime;
		_endTime = mapEvent.EndTime;
		_deviceInfo = deviceInfo;
		_tutorialMessageId = mapEvent.TutorialMessageId;
		_unlockedByItemId = mapEvent.UnlockInvItemId;
		_unlockedByItemQuantity = mapEvent.UnlockInvItemQty;
		_secondsOfAvailabilityAfterUnlock = mapEvent.TimeLimit;
		_availableRunsAfterUnlock = mapEvent.MaximumRuns;

		_mostRecentUnlockedTime = mapEvent.LastUnlockedUnixTimestamp;
		_remainingRuns = mapEvent.RemainingAvailableRuns;

		// Each map is built with this event passed in as its parent.
		foreach (Protos.NexusMapStatus mapProto in mapEvent.NexusMapStatus)
		{
			_maps.Add(new NexusMapDO(this, mapProto, maps));
		}

		// Both dependencies are resolved from the Injector when the event is constructed.
		_domain = Injector.Instance.Get<Domain>();
		_localPrefs = Injector.Instance.Get<LocalPrefs>();
	}

	/// <summary>
	/// There is no bounds check, so an index outside 0 to NumberOfMaps-1 throws from the list.
	/// </summary>
	public NexusMapDO GetMapAtIndex(int index)
	{
		return _maps[index];
	}

	public NexusMapDO FindNexusMap(string mapId)
	{
		foreach (NexusMapDO nexusMap in _maps)
		{
			if (nexusMap.Id == mapId)
			{
				return nexusMap;
			}
		}
		return null;
	}

	public bool CurrentlyActive
	{
		get 
		{
			// Started includes the StartTime itself. Stopped becomes true only once the clock is
			// strictly past EndTime.
			bool started = _deviceInfo.ServerAdjustedCurrentTime >= StartTime;
			bool stopped = _deviceInfo.ServerAdjustedCurrentTime > EndTime;
			// After EndTime, a time-gated event that is still unlocked stays active until its
			// unlock window closes. Example: EndTime 1000, unlocked at 950 with 600 seconds, is
			// still active at 1200 and stays so until 1550.
			if (stopped && IsUnlockableAndTimeGated && IsUnlocked)
			{
				stopped = _deviceInfo.ServerAdjustedCurrentTime > MostRecentUnlockedTime + SecondsOfAvailabilityAfterUnlock;
			}
			return started && !stopped;
		}
	}

	public bool IsActiveAndUnlocked
	{
		get
		{
			return CurrentlyActive && !IsLocked;
		}
	}

	public int SortOrder
	{
		get { return _sortOrder; }
	}

	public IEnumerable<NexusMapDO> Maps
	{
		get { return _maps; }
	}

	public bool IsCommitted()
	{
		return GetCommittedMap() != null;
	}

	public bool HasExpiredCommitment()
	{
		return GetExpiredCommittedMap() != null;
	}

	public bool HasPendingRevive()
	{
		return GetReviveMap() != null;
	}

	public NexusMapDO GetCommittedMap()
	{
		// Find returns the first matching map, or null when none matches.
		return _maps == null ? null : _maps.Find((map) => { return map.ShouldAppearAsCommitted(); } );
	}

	public NexusMapDO GetExpiredCommittedMap()
	{
		return _maps == null ? null : _maps.Find((map) => { return map.ShouldAppearAsExpired(); } );
	}

	public NexusMapDO GetReviveMap()
	{
		return _maps == null ? null : _maps.Find((map) => { return map.ShouldBeRevived(); });
	}

	string LocalNoteGeneratedLocalPrefsKey
	{
		get
		{
			return LOCAL_NOTE_GENERATED_LOCAL_PREFS_KEY + Id;
		}
	}

	public void NotifyLocalNoteGeneratedOnThisDevice()
	{
		_localPrefs.SetBool(LocalNoteGeneratedLocalPrefsKey, true, true);
	}

	public bool LocalNoteHasBeenGeneratedOnThisDevice
	{
		get
		{
			return _localPrefs.HasKey(LocalNoteGeneratedLocalPrefsKey) && _localPrefs.GetBool(LocalNoteGeneratedLocalPrefsKey, false);
		}
	}

	public bool IsExpiredEventSeen()
	{
		// The collection returns only events that still have an expired commitment, so an event
		// without one never reads as seen.
		return _domain.NexusMapEventCollection.GetAlreadySeenExpiredEvents().Contains(this);
	}

	public void MarkExpiredEventSeen()
	{
		// Appends and saves only when the event is absent, so no id is stored twice. An event
		// without an expired commitment will be pruned again on the next read.
		if (!IsExpiredEventSeen())
		{
			List<NexusMapEventDO> alreadySeenEvents = _domain.NexusMapEventCollection.GetAlreadySeenExpiredEvents();
			alreadySeenEvents.Add(this);
			_domain.NexusMapEventCollection.SetAlreadySeenExpiredEvents(alreadySeenEvents);
		}
	}

	public void ClearExpiredEventSeen()
	{
		if (IsExpiredEventSeen())
		{
			List<NexusMapEventDO> alreadySeenEvents = _domain.NexusMapEventCollection.GetAlreadySeenExpiredEvents();
			// Writes the list back only when the remove actually found this event.
			if (alreadySeenEvents.Remove(this))
			{
				_domain.NexusMapEventCollection.SetAlreadySeenExpiredEvents(alreadySeenEvents);
			}
		}
	}

	public bool EventRequiresItemToUnlock
	{
		get {return UnlockedByItemId > 0;}
	}

	public bool IsUnlockableAndTimeGated
	{
		get { return SecondsOfAvailabilityAfterUnlock > 0; }
	}
	
	public bool IsUnlockableAndRunGated
	{
		get { return AvailableRunsAfterUnlock > 0; }
	}

	public bool IsLocked
	{
		get
		{
			// Under the time gate the event is locked if never unlocked (time 0) or once more than
			// the allowed seconds have passed. Example: unlocked at 1000 with 600 seconds, at now
			// 1700 the gap is 700, which exceeds 600, so it is locked.
			if (IsUnlockableAndTimeGated)
			{
				if (MostRecentUnlockedTime == 0 || (_deviceInfo.ServerAdjustedCurrentTime - MostRecentUnlockedTime) > SecondsOfAvailabilityAfterUnlock)
				{
					return true;
				}
			}

			// Under the run gate with no runs left, the event still counts as not locked while any
			// map is committed and not reset, or waiting for revive.
			if (IsUnlockableAndRunGated && RemainingRuns == 0)
			{
				bool activeMaps = false;
				foreach (var map in _maps)
				{
					if ((map.Committed && !map.Reset) || map.ShouldBeRevived())
					{
						activeMaps = true;
						break;
					}
				}
			
				if (!activeMaps)
				{
					return true;
				}
			}

			return false;
		}
	}

	public bool IsUnlocked
	{
		// An event with neither gate is never unlocked, even though it is also never locked.
		get { return (IsUnlockableAndRunGated || IsUnlockableAndTimeGated) && !IsLocked; }
	}

	public KeyValuePair<int,int> NeededUnlockItem
	{
		get { return new KeyValuePair<int, int>(_unlockedByItemId, _unlockedByItemQuantity); }
	}

	public bool PlayerHasNeededUnlockItem
	{
		get
		{
			if (!EventRequiresItemToUnlock)
			{
				return true;
			}
			
			int quantity = 0;
			// A missing wallet entry counts as zero. Example: needing 3 while holding 2 returns
			// false.
			if (_domain.Player.Wallet.ContainsKey(NeededUnlockItem.Key))
			{
				quantity = _domain.Player.Wallet[NeededUnlockItem.Key];
			}

			return quantity >= NeededUnlockItem.Value;
		}
	}

	/// <summary>
	/// Starts a new unlock window at unlockTime and refills runs to the per-unlock maximum. It
	/// writes the fields directly, so no Change() is raised here.
	/// </summary>
	public void Unlock(long unlockTime)
	{
		_mostRecentUnlockedTime = unlockTime;
		_remainingRuns = _availableRunsAfterUnlock;
	}
}
