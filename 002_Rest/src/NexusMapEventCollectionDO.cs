/*
 * Holds the nexus map events built from server protos, keyed by event id, and answers queries over
 * them. The queries cover which events are active and which maps are committed, expired or waiting
 * for revive, and they return results sorted by end time. Populate replaces the whole dictionary,
 * so it must run before the queries mean anything. The class also keeps a JSON list in LocalPrefs
 * of the ids of expired events the player has already seen. NexusMapEventDO reads and writes that
 * list through GetAlreadySeenExpiredEvents and SetAlreadySeenExpiredEvents.
 */
using UnityEngine;
using System.Collections.Generic;
using Protos;

public class NexusMapEventCollectionDO : DomainObject
{
	private const string ALREADY_SEEN_EXPIRED_EVENT_IDS_KEY = "ALREADY_SEEN_EXPIRED_EVENT_IDS";
	private const string ALREADY_SEEN_REVIVE_MAP_IDS_KEY = "ALREADY_SEEN_REVIVE_MAP_IDS";

	/// <summary>
	/// Keyed by each proto's Id and replaced wholesale on every Populate.
	/// </summary>
	Dictionary<string, NexusMapEventDO> _nexusMaps = new Dictionary<string, NexusMapEventDO>();
	[Inject] LocalPrefs _localPrefs;

	private int _potionMaxCap;

	public NexusMapEventCollectionDO()
	{
		// Resolved from the Injector here, so the field is set as soon as the object is built.
		_localPrefs = Injector.Instance.Get<LocalPrefs>();
	}

	public int PotionMaxCap
	{
		get { return _potionMaxCap; }
		set
		{
			_potionMaxCap = value;
			Change();
		}
	}

	public void Populate(IEnumerable<Protos.NexusMapEvent> mapProtos, MapDefinitionCollectionDO maps, DeviceInfoDO deviceInfo)
	{
		// A fresh dictionary means events missing from the latest protos disappear. If two protos
		// share an Id, the later one wins.
		_nexusMaps = new Dictionary<string, NexusMapEventDO>();
		foreach (Protos.NexusMapEvent mapProto in mapProtos)
		{
			_nexusMaps[mapProto.Id] = new NexusMapEventDO(mapProto, maps, deviceInfo);
		}
	}

	public bool HasActiveNexusEvents()
	{
		foreach (NexusMapEventDO map in _nexusMaps.Values)
		{
			if (map.CurrentlyActive)
			{
				return true;
			}
		}
		return false;
	}

	public IEnumerable<NexusMapEventDO> FindActiveNexusMapEvents()
	{
		List<NexusMapEventDO> nexusMaps = new List<NexusMapEventDO>();

		foreach (NexusMapEventDO map in _nexusMaps.Values)
		{
			if (map.CurrentlyActive)
			{
				nexusMaps.Add(map);
			}
		}
		return nexusMaps;
	}

	public NexusMapEventDO FindNexusMapEvent(string nexusMapId)
	{
		NexusMapEventDO nexusMap = null;
		_nexusMaps.TryGetValue(nexusMapId, out nexusMap);
		return nexusMap;
	}

	public NexusMapDO FindNexusMap(string nexusMapEventId, string nexusMapId)
	{
		NexusMapDO map = null;
		NexusMapEventDO nexusEvent = FindNexusMapEvent(nexusMapEventId);
		if (nexusEvent != null)
		{
			map = nexusEvent.FindNexusMap(nexusMapId);
		}
		return map;
	}

	/// <summary>
	/// Searches the events in dictionary order and returns the first map whose id matches, or null.
	/// Use the two-argument overload when the event id is known.
	/// </summary>
	public NexusMapDO FindNexusMap(string nexusMapId)
	{
		NexusMapDO map = null;
		foreach (NexusMapEventDO nexusEvent in _nexusMaps.Values)
		{
			map = nexusEvent.FindNexusMap(nexusMapId);
			if (map != null) break;
		}
		return map;
	}

	public bool IsCommittedToAnything()
	{
		foreach (NexusMapEventDO map in _nexusMaps.Values)
		{
			foreach (NexusMapDO nexusMap in map.Maps)
			{
				if (nexusMap.ShouldAppearAsCommitted())
				{
					return true;
				}
			}
		}
		return false;
	}

	public List<NexusMapDO> GetCommittedMaps()
	{
		List<NexusMapDO> maps = new List<NexusMapDO>();

		foreach (NexusMapEventDO nexusEvent in _nexusMaps.Values)
		{
			foreach (NexusMapDO nexusMap in nexusEvent.Maps)
			{
				if (nexusMap.ShouldAppearAsCommitted())
				{
					maps.Add(nexusMap);
				}
			}
		}
		return maps;
	}

	/// <summary>
	/// Returns the first entry of GetCommittedMaps, or null when nothing is committed. That order
	/// follows the dictionary's enumeration, then each event's map list.
	/// </summary>
	public NexusMapDO GetCurrentCommittedMap()
	{
		List<NexusMapDO> committedMaps = GetCommittedMaps();
		if (committedMaps.Count > 0)
		{
			return committedMaps[0];
		}
		return null;
	}

	public List<NexusMapEventDO> GetCommittedNexusEventsSortedByEndTime()
	{
		List<NexusMapDO> committedMaps = GetCommittedMaps();

		List<NexusMapEventDO> events = new List<NexusMapEventDO>();
		foreach (NexusMapDO nexusMap in committedMaps)
		{
			NexusMapEventDO parentEvent = nexusMap.NexusEvent;
			// An event with several committed maps is added only once. Contains is a linear scan
			// over the list built so far.
			if (!events.Contains(parentEvent))
			{
				events.Add(parentEvent);
			}
		}
		return SortByEndTime(events);
	}

	public List<NexusMapEventDO> GetExpiredEventsSortedByEndTime()
	{
		List<NexusMapEventDO> events = new List<NexusMapEventDO>();
		foreach (NexusMapEventDO nexusEvent in _nexusMaps.Values)
		{
			// Takes every event that is not both currently active and unlocked. This includes an
			// event still inside its time window but locked.
			if (!nexusEvent.IsActiveAndUnlocked)
			{
				events.Add(nexusEvent);
			}
		}
		return SortByEndTime(events);
	}

	public List<NexusMapDO> GetPendingReviveMapsSortedByEndTime()
	{
		List<NexusMapDO> maps = new List<NexusMapDO>();

		foreach (NexusMapEventDO nexusEvent in _nexusMaps.Values)
		{
			if (nexusEvent.HasPendingRevive())
			{
				// Each event contributes at most one map, the first one its GetReviveMap finds.
				maps.Add(nexusEvent.GetReviveMap());
			}
		}
		return SortByEndTime(maps);
	}

	/// <summary>
	/// Sorts the given list in place by ascending EndTime and returns that same list. Events with
	/// equal end times have no guaranteed order.
	/// </summary>
	List<NexusMapEventDO> SortByEndTime(List<NexusMapEventDO> events)
	{
		events.Sort(delegate(NexusMapEventDO lhs, NexusMapEventDO rhs)
		{
			return lhs.EndTime.CompareTo(rhs.EndTime);
		});
		return events;
	}

	List<NexusMapDO> SortByEndTime(List<NexusMapDO> maps)
	{
		// Orders maps by their parent event's EndTime, then by the map's own SortOrder. Example:
		// two maps whose events both end at 500, with SortOrder 2 and 1, come out as 1 then 2.
		maps.Sort(delegate(NexusMapDO lhs, NexusMapDO rhs)
		{
			int eventEndTimeOrder = lhs.NexusEvent.EndTime.CompareTo(rhs.NexusEvent.EndTime);
			return eventEndTimeOrder == 0 ? lhs.SortOrder.CompareTo(rhs.SortOrder) : eventEndTimeOrder;
		});
		return maps;
	}

	public IEnumerable<NexusMapEventDO> NexusEvents
	{
		get
		{
			return _nexusMaps.Values;
		}
	}

	public List<NexusMapEventDO> GetAlreadySeenExpiredEvents()
	{
		List<NexusMapEventDO> expiredEventsAlreadySeen = new List<NexusMapEventDO>();

		//events are unseen until you see them, we record them as a list of identifiers you've already seen
		if (_localPrefs.HasKey(ALREADY_SEEN_EXPIRED_EVENT_IDS_KEY))
		{
			
			// The stored value is the JSON string array written by SetAlreadySeenExpiredEvents.
			string[] idList = JsonFx.Json.JsonReader.Deserialize<string[]>(_localPrefs.GetString(ALREADY_SEEN_EXPIRED_EVENT_IDS_KEY, string.Empty));

			//convert ids back to event objects
			foreach (string id in idList)
			{
				NexusMapEventDO nexusEvent = FindNexusMapEvent(id);
				// Drops ids whose event is no longer loaded or no longer has an expired
				// commitment.
				if (nexusEvent != null && nexusEvent.HasExpiredCommitment())
				{
					expiredEventsAlreadySeen.Add(nexusEvent);
				}
			}

			// If any id was dropped, the pruned list is written back. Example: three stored ids
			// with one no longer matching leave two, and those two are saved.
			if (idList.Length != expiredEventsAlreadySeen.Count) 
			{
				SetAlreadySeenExpiredEvents(expiredEventsAlreadySeen);
			}
		}

		return expiredEventsAlreadySeen;
	}

	public void SetAlreadySeenExpiredEvents(List<NexusMapEventDO> events)
	{
		List<string> ids = new List<string>();
		// A null list stores an empty JSON array, which clears the seen set.
		if (events != null) 
		{
			events.ForEach(delegate(NexusMapEventDO nexusEvent)
			{
				ids.Add(nexusEvent.Id);
			});
		}

		_localPrefs.SetString(ALREADY_SEEN_EXPIRED_EVENT_IDS_KEY, JsonFx.Json.JsonWriter.Serialize(ids), true);
	}

}
