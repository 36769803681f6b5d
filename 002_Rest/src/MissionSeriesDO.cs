/*
 * Groups the missions of one series, sorted by each mission's Order. Answers questions about the
 * series, such as which mission is current and whether any reward is still waiting to be claimed.
 */
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class MissionSeriesDO : DomainObject {

	private SortedList<int, MissionDO> _groupedMissions = new SortedList<int, MissionDO>();

	public void AddMission(MissionDO mission) {
		// SortedList.Add throws ArgumentException if another mission in this series already has
		// the same Order.
		_groupedMissions.Add(mission.Order, mission);
	}

	public List<MissionDO> GetMissions() {
		return new List<MissionDO>(_groupedMissions.Values);
	}

    public int NumberOfMissionsClaimed() {
        int ret = 0;

        foreach (MissionDO mission in _groupedMissions.Values)
        {
            if (mission.Claimed)
                ret++;
        }

        return ret;
    }

	public bool IsSingleMission() {
		return _groupedMissions.Count == 1;
	}

	public bool IsCompleted() {
		foreach(MissionDO mission in _groupedMissions.Values) {
			if(!mission.Completed) {
				return false;
			}
		}
		// An empty series counts as completed.
		return true;
	}

	public MissionDO CurrentMission() {
		foreach(MissionDO mission in _groupedMissions.Values) {
			if(!mission.Claimed) {
				return mission;
			}
		}
		// When every mission is claimed, the last one by Order is returned; an empty series
		// returns null.
		if (_groupedMissions.Count > 0) {
			return _groupedMissions.Values[_groupedMissions.Count-1];
		}
		return null;
	}

	public bool NeedsCollection() {
		foreach(MissionDO mission in _groupedMissions.Values) {
			if(mission.Completed && !mission.Claimed) {
				return true;
			}
		}
		return false;
	}

	public int GetMissionOrder() {
		if (_groupedMissions.Count > 0) {
			return _groupedMissions.Values[0].MissionOrder;
		}
		return -1;
	}
}
