/*
 * Indexes all missions by lower-cased id and groups them into series by MissionOrder, then answers
 * lookups and builds filtered lists from them. AddMission fills both indexes together and
 * ClearMissions empties both, so they stay in step. Callers report changes through
 * MissionStatusUpdated, which raises MissionStatusUpdatedEvent for subscribers.
 */
using System;

using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class MissionStatusDO : DomainObject, ILoggable
{
	public delegate void MissionStatusUpdatedHandler (List<string> updatedMissionIds);
	/// <summary>
	/// Starts with an empty handler, so raising the event never meets a null delegate.
	/// </summary>
	public event MissionStatusUpdatedHandler MissionStatusUpdatedEvent = delegate { };

	private Dictionary<string, MissionDO> _missionsByID = new Dictionary<string, MissionDO>();
	private SortedList<int, MissionSeriesDO> _missionsByMissionOrder = new SortedList<int, MissionSeriesDO>();

	public void AddMission(MissionDO mission) {
		// Ids are compared case-insensitively through ToLower, so a second mission whose id
		// differs only in letter case is dropped with a warning; Id must not be null.
		if(_missionsByID.ContainsKey(mission.Id.ToLower())) {
			this.LogWarning("Domain already has a definition for this mission; this one will be discarded.");
			return;
		}
		_missionsByID.Add(mission.Id.ToLower(), mission);

		MissionSeriesDO missionSet;
		// Creates the series the first time a MissionOrder is seen.
		if(!_missionsByMissionOrder.TryGetValue(mission.MissionOrder, out missionSet)) {
			missionSet = new MissionSeriesDO();
			_missionsByMissionOrder.Add(mission.MissionOrder, missionSet);
		}
		missionSet.AddMission(mission);
	}

	public void ClearMissions() {
		_missionsByID.Clear();
		_missionsByMissionOrder.Clear();
	}

	public MissionDO GetMissionByID(string missionID) {
		MissionDO mission;
		// Returns null when no mission matches.
		_missionsByID.TryGetValue(missionID.ToLower(), out mission);
		return mission;
	}

	public IEnumerable<MissionDO> GetMissionsByIds (List<string> missonsIds)
	{
		List<MissionDO> missions = new List<MissionDO> ();
		foreach (string missionId in missonsIds) {
			MissionDO mission = GetMissionByID (missionId);
			if (mission != null) {
				missions.Add (mission);
			}
		}
		return missions;
	}

	public void MissionStatusUpdated(List<string> updatedMissionIds) {
		MissionStatusUpdatedEvent(updatedMissionIds);
	}

	/// <summary>
	/// Series that hold a completed but unclaimed mission come first, then the rest, each group in
	/// ascending MissionOrder; with orders 1, 2 and 3 where only 3 needs collection, the result is
	/// 3, 1, 2.
	/// </summary>
	public List<MissionSeriesDO> GetMissionSeriesByDisplayOrder() {
		List<MissionSeriesDO> series = new List<MissionSeriesDO>();
		foreach(MissionSeriesDO mission in _missionsByMissionOrder.Values) {
			if(mission.NeedsCollection()) {
				series.Add(mission);
			}
		}
		foreach(MissionSeriesDO mission in _missionsByMissionOrder.Values) {
			if(!mission.NeedsCollection()) {
				series.Add(mission);
			}
		}
		return series;
	}

    public List<MissionDO> GetCompletedMissions()
    {
        // Includes missions that are already claimed, because only the Completed flag is checked.
        List<MissionDO> unclaimedMissions = new List<MissionDO>();
        foreach (MissionDO mission in _missionsByID.Values)
        {
            if (mission.Completed)
            {
                unclaimedMissions.Add(mission);
            }
        }
        return unclaimedMissions;
    }

    public List<MissionDO> GetUnclaimedMissions(bool includeSeenMissions = true)
    {
        List<MissionDO> unclaimedMissions = new List<MissionDO>();
        foreach (MissionDO mission in _missionsByID.Values) {
            if (!mission.Claimed && mission.Completed) {
                // When includeSeenMissions is false, missions already marked Seen are left out.
                if (includeSeenMissions || !mission.Seen) {
                    unclaimedMissions.Add(mission);
                }
            }
        }
        return unclaimedMissions;
    }

	public void LogMissions() {
		Debug.Log("BY ID:");
		foreach (KeyValuePair<string, MissionDO> kvp in _missionsByID) {
			Debug.Log("\t" + kvp.Key + " ---> " + kvp.Value.Id);
		}

		Debug.Log("BY MISSION ORDER:");
		foreach (KeyValuePair<int, MissionSeriesDO> kvp in _missionsByMissionOrder) {
			Debug.Log("\tMission Order=" + kvp.Key);

			foreach (MissionDO mission in kvp.Value.GetMissions()) {
				Debug.Log("\t\t" + mission.Order + " ---> " + mission.Id);
			}
		}
	}
}
