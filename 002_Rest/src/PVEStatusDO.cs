/*
 * Derives PVE progress from an ordered list of map statuses: the current map, the first incomplete
 * map and the last completed step all depend on list order and each map's Completed flag.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PVEStatusDO : DomainObject
{
	int _CurrentMapStep;
	int _LastCompletedStep;
	List<MapStatusDO> _MapStatuses = new List<MapStatusDO>();

	public PVEStatusDO() {}

	public List<MapStatusDO> MapStatuses
	{
		get
		{
			return _MapStatuses;
		}
		set
		{
			_MapStatuses = value;
			Change();
		}
	}

	public MapStatusDO GetMapById(String mapID)
	{
		return _MapStatuses == null?null:_MapStatuses.Find(delegate(MapStatusDO map) { return map.Id.Equals(mapID); } );
	}

	public MapStatusDO CurrentMap
	{
		get
		{
			// Clamps the stored 1-based step into 1..Count and writes the clamped value back
			// without calling Change(); for example, 0 becomes 1, and 7 with five maps becomes 5.
			if(_CurrentMapStep < 1)
			{
				_CurrentMapStep = 1;
			}
			else if(_CurrentMapStep > _MapStatuses.Count)
			{
				_CurrentMapStep = _MapStatuses.Count;
			}

			return _MapStatuses[_CurrentMapStep - 1];
		}
	}

	public int CurrentMapStep
	{
		get
		{
			return _CurrentMapStep;
		}
		set
		{
			_CurrentMapStep = value;
			Change();
		}
	}

	public MapStatusDO HighestUnlockedMap
	{
		get
		{
			foreach (MapStatusDO map in _MapStatuses)
			{
				if (!map.Completed)
				{
					return map;
				}
			}

			return _MapStatuses[_MapStatuses.Count - 1];
		}
	}

	/// <summary>
	/// Returns a 0-based index, unlike CurrentMapStep: the first incomplete map, or the last index
	/// when every map is complete.
	/// </summary>
	public int HighestUnlockedMapStep
	{
		get
		{
			for (int i = 0; i < _MapStatuses.Count; i++)
			{
				if (!_MapStatuses[i].Completed)
				{
					return i;
				}
			}

			return _MapStatuses.Count - 1;
		}
	}

	public int LastCompletedStep
	{
		set
		{
			_LastCompletedStep = value;
			Change();
		}
	}

	public int GetLastCompletedStep()
	{
		// With maps present, returns the highest Step among completed maps, or 0 if none is
		// completed.
		if (_MapStatuses.Count == 0) //not a live map, probably tutorial encounter, so show self
		{
			return _LastCompletedStep;
		}

		int stepToReturn = 0;
		foreach (MapStatusDO map in _MapStatuses)
		{
			if (map.Completed)
			{
				stepToReturn = Mathf.Max(stepToReturn, map.Step);
			}
		}

		return stepToReturn;
	}

}
