/*
 * Tracks one map's progress and the node objects built from its definition. The nodes get this map
 * as their owner, so their status and selection depend on CurrentNodeStep and SelectedStep here.
 * Those steps are 1-based. HighestUnlockedNodeStep and BossNodeIndex are 0-based indexes. A
 * trailing grind node moves the boss node back by one place.
 */
using System.Collections.Generic;

public class MapStatusDO : DomainObject, IQuestMapDO
{
	private MapDefinitionDO _mapDefinitionDO;

	private List<IQuestMapNodeDO> _nodes;

	private string _Id;

	private int _Step;

	private int _CurrentNodeStep;

	private int _SelectedStep;

	private int _TotalSteps;

	private bool _Completed;

	public MapDefinitionDO MapDefinition => _mapDefinitionDO;

	public string Id
	{
		get
		{
			return _Id;
		}
		set
		{
			_Id = value;
			Change();
		}
	}

	public int Step
	{
		get
		{
			return _Step;
		}
		set
		{
			_Step = value;
			Change();
		}
	}

	/// <summary>
	/// Returns the 0-based index of the first node with no wins. For example, with wins [2, 1, 0,
	/// 0] it returns 2. If every node has wins it returns the last index, and an empty map gives
	/// -1.
	/// </summary>
	public int HighestUnlockedNodeStep
	{
		get
		{
			for (int i = 0; i < _nodes.Count; i++)
			{
				if (_nodes[i].Wins == 0)
				{
					return i;
				}
			}
			return _nodes.Count - 1;
		}
	}

	public int CurrentNodeStep
	{
		get
		{
			return _CurrentNodeStep;
		}
		set
		{
			_CurrentNodeStep = value;
			Change();
		}
	}

	public int SelectedStep
	{
		get
		{
			return _SelectedStep;
		}
		set
		{
			_SelectedStep = value;
			Change();
		}
	}

	public int TotalSteps
	{
		get
		{
			return _TotalSteps;
		}
		set
		{
			_TotalSteps = value;
			Change();
		}
	}

	public bool Completed
	{
		get
		{
			return _Completed;
		}
		set
		{
			_Completed = value;
			Change();
		}
	}

	public IQuestMapNodeDO GetNodeAtIndex(int index)
	{
		return _nodes[index];
	}

	public int NodeCount
	{
		get
		{
			return _nodes.Count;
		}
	}

	/// <summary>
	/// Only the last node can be the grind node. It is null when that node is not a grind node or
	/// the map has no nodes.
	/// </summary>
	public IQuestMapNodeDO GrindNode
	{
		get
		{
			if (NodeCount >= 1)
			{
				return (!GetNodeAtIndex(NodeCount - 1).IsGrindNode) ? null : GetNodeAtIndex(NodeCount - 1);
			}
			return null;
		}
	}

	/// <summary>
	/// For example, with 6 nodes and a grind node last, the offset is 2 and the boss is at index 4.
	/// Without a grind node, the boss is the last node.
	/// </summary>
	public int BossNodeOffset => (GrindNode != null) ? 2 : 1;

	public IQuestMapNodeDO BossNode => (NodeCount < BossNodeOffset) ? null : GetNodeAtIndex(NodeCount - BossNodeOffset);

	public int BossNodeIndex => (NodeCount < BossNodeOffset) ? 0 : (NodeCount - BossNodeOffset);

	/// <summary>
	/// Converts the 1-based step to an index. Zero, a negative step or a step past the end gives
	/// null.
	/// </summary>
	public IQuestMapNodeDO CurrentNode => (_CurrentNodeStep <= 0 || _CurrentNodeStep > NodeCount) ? null : GetNodeAtIndex(_CurrentNodeStep - 1);

	public IQuestMapNodeDO SelectedNode => (_SelectedStep <= 0 || _SelectedStep > NodeCount) ? null : GetNodeAtIndex(_SelectedStep - 1);

	public MapStatusDO(MapDefinitionDO mapDef)
	{
		// The nodes are built before _mapDefinitionDO is set. They receive this map but only store
		// it. Id and the step values are not set here and keep their defaults.
		_nodes = new List<IQuestMapNodeDO>(mapDef.CreateMapNodes(this));
		_mapDefinitionDO = mapDef;
	}
}
