/*
 * Wraps one map's prefab, id and node list, built from either a status message or a PvE map
 * message. The node list is used two ways. At construction it becomes read-only layout
 * definitions, read by index through GetNodeAtIndex. On each CreateMapNodes call it becomes a new
 * set of MapNodeDO objects for a given quest map. The unit and rune definitions passed in are only
 * handed on to the reward objects built for each node.
 */
using System.Collections.Generic;
using Protos;

public class MapDefinitionDO : DomainObject, IMapDefinition
{
	private string _prefab;

	private string _id;

	private UnitDefinitionsDO _unitDefs;

	private RuneDefinitionsDO _runeDefs;

	private bool _isNexus;

	private List<Node> _nodes = new List<Node>();

	/// <summary>
	/// Filled once in the constructor, so later changes to _nodes do not reach it. NodeCount counts
	/// _nodes, not this list.
	/// </summary>
	private List<IMapNodeDefinition> _nodeDefs = new List<IMapNodeDefinition>();

	public MapDefinitionDO(MapStatus status, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		_prefab = status.Prefab;
		_id = status.Id;
		_unitDefs = unitDefs;
		_runeDefs = runeDefs;
		_nodes = status.Node;
		_nodeDefs.AddRange(CreateNodeDefinitions(_nodes));
	}

	public MapDefinitionDO(PveMap map, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		_prefab = map.Prefab;
		_id = map.Id;
		_unitDefs = unitDefs;
		_runeDefs = runeDefs;
		_nodes = map.Node;
		_nodeDefs.AddRange(CreateNodeDefinitions(_nodes));
	}

	private IEnumerable<IMapNodeDefinition> CreateNodeDefinitions(IEnumerable<Node> nodes)
	{
		List<IMapNodeDefinition> list = new List<IMapNodeDefinition>();
		foreach (Node node in nodes)
		{
			list.Add(new MapNodeDefinition(node));
		}
		return list;
	}

	public string Prefab
	{
		get
		{
			return _prefab;
		}
	}

	public string Id
	{
		get
		{
			return _id;
		}
	}

	public int NodeCount
	{
		get
		{
			return _nodes.Count;
		}
	}

	public IMapNodeDefinition GetNodeAtIndex(int index)
	{
		return _nodeDefs[index];
	}

	/// <summary>
	/// Neither constructor sets this, so it stays false until assigned.
	/// </summary>
	public bool IsNexus
	{
		get
		{
			return _isNexus;
		}
		set
		{
			_isNexus = value;
		}
	}

	/// <summary>
	/// Builds nodes with every override map null, so each node takes its wins and losses from the
	/// message and starts with zero previous wins.
	/// </summary>
	public IEnumerable<IQuestMapNodeDO> CreateMapNodes(IQuestMapDO map)
	{
		return CreateMapNodes(map, null, null, null);
	}

	/// <summary>
	/// Each map is keyed by node Step. A matching entry replaces the message value; a missing one
	/// falls back. For example, with winsMap {3: 5}, the step-3 node gets Wins 5 and the others
	/// keep node.Wins. PreviousWins has no message fallback and defaults to 0. Each call returns
	/// fresh node objects.
	/// </summary>
	public IEnumerable<IQuestMapNodeDO> CreateMapNodes(IQuestMapDO map, Dictionary<int, int> winsMap, Dictionary<int, int> lossesMap, Dictionary<int, int> previousWinsMap)
	{
		List<IQuestMapNodeDO> list = new List<IQuestMapNodeDO>();
		using (List<Node>.Enumerator enumerator = _nodes.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Node node = enumerator.Current;
				MapNodeDO mapNodeDO = new MapNodeDO(map)
				{
					IsBossNode = node.Boss,
					BattleEnvironment = node.BattleEnvironment,
					Step = node.Step,
					Wins = ((winsMap != null && winsMap.ContainsKey(node.Step)) ? winsMap[node.Step] : node.Wins),
					PreviousWins = ((previousWinsMap != null && previousWinsMap.ContainsKey(node.Step)) ? previousWinsMap[node.Step] : 0),
					Losses = ((lossesMap != null && lossesMap.ContainsKey(node.Step)) ? lossesMap[node.Step] : node.Losses),
					WinsToMaster = node.WinsToMaster,
					IsGrindNode = node.Grind,
					IsOnEvent = node.OnEvent,
					EventEndTime = node.EventEndTime,
					EnergyCost = node.EnergyCost,
					ChargeOnRetry = node.ChargeOnRetry,
					PotionCost = node.PotionCost
				};
				// Grind nodes get grind rewards, which switch on the node's win count; every other
				// node gets plain rewards. The node is passed in, so the rewards can read its
				// state later.
				mapNodeDO.Rewards = (node.Grind ? (IQuestMapNodeRewardsDO)new MapNodeGrindRewardsDO(mapNodeDO, node, _unitDefs, _runeDefs) : new MapNodeRewardsDO(mapNodeDO, node, _unitDefs, _runeDefs));
				list.Add(mapNodeDO);
			}
		}
		return list;
	}
}
