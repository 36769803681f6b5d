using System.Collections.Generic;
using Protos;

/// <summary>
/// The player's run through one map of a nexus event. The loot of the run is held back in
/// DelayedRewards and given to the player when the run ends. Node steps count from 1.
/// </summary>
public class NexusMapDO : DomainObject, IQuestMapDO
{
	private readonly NexusMapEventDO _nexusEvent;
	private readonly MapDefinitionDO _mapDefinition;
	private readonly List<IQuestMapNodeDO> _nodes = new List<IQuestMapNodeDO>();

	public NexusMapDO(NexusMapEventDO nexusEvent, NexusMapStatus status, MapDefinitionCollectionDO maps)
	{
		_nexusEvent = nexusEvent;
		Id = status.MapId;
		TitleKey = status.MapTitleKey;
		DescriptionKey = status.MapDescKey;
		SortOrder = status.SortOrder;
		Committed = status.Committed;
		CurrentNodeStep = status.MapStep;
		SelectedStep = status.MapStep;
		GameChangerDescKey = status.GameChangerDescKey;
		GameChangerTextureKey = status.GameChangerTextureKey;
		ChaserAcquiredKey = status.ChaserUnitAcquired;
		ChaserNotAcquiredKey = status.ChaserUnitNotAcquired;
		int chaserUnitId;
		if (int.TryParse(status.ChaserUnit, out chaserUnitId))
		{
			ChaserUnitId = chaserUnitId;
		}
		DelayedRewards = new RewardsBundle();
		if (status.DelayedRewards != null)
		{
			DelayedRewards.AddRewards(status.DelayedRewards);
		}

		_mapDefinition = maps.FindMapDefinition(status.MapId);
		if (_mapDefinition != null)
		{
			Dictionary<int, int> wins = new Dictionary<int, int>();
			Dictionary<int, int> losses = new Dictionary<int, int>();
			Dictionary<int, int> previousWins = new Dictionary<int, int>();
			foreach (NexusNodeStatus nodeStatus in status.NexusNodeStatus)
			{
				wins[nodeStatus.NodeStep] = nodeStatus.Wins;
				losses[nodeStatus.NodeStep] = nodeStatus.Losses;
				previousWins[nodeStatus.NodeStep] = nodeStatus.PreviousWins;
			}
			_nodes.AddRange(_mapDefinition.CreateMapNodes(this, wins, losses, previousWins));
		}
	}

	public string Id { get; private set; }
	public string TitleKey { get; private set; }
	public string DescriptionKey { get; private set; }
	public int SortOrder { get; private set; }
	public NexusMapEventDO NexusEvent { get { return _nexusEvent; } }
	public MapDefinitionDO MapDefinition { get { return _mapDefinition; } }

	/// <summary>
	/// The player has started a run on this map.
	/// </summary>
	public bool Committed { get; set; }

	/// <summary>
	/// Set when the run was lost on a node; the player may revive to carry on, which clears it.
	/// </summary>
	public bool Reset { get; set; }

	/// <summary>
	/// The definition id of the special unit the run can give, when the map names one.
	/// </summary>
	public int? ChaserUnitId { get; private set; }
	public string ChaserAcquiredKey { get; private set; }
	public string ChaserNotAcquiredKey { get; private set; }
	public string GameChangerDescKey { get; private set; }
	public string GameChangerTextureKey { get; private set; }

	/// <summary>
	/// The loot won on this run so far.
	/// </summary>
	public RewardsBundle DelayedRewards { get; private set; }

	public int CurrentNodeStep { get; set; }
	public int SelectedStep { get; set; }
	public int NodeCount { get { return _nodes.Count; } }

	public IQuestMapNodeDO SelectedNode
	{
		get { return SelectedStep <= 0 || SelectedStep > NodeCount ? null : _nodes[SelectedStep - 1]; }
	}

	/// <summary>
	/// A grind node is recognised only in the last position.
	/// </summary>
	public IQuestMapNodeDO GrindNode
	{
		get { return NodeCount > 0 && _nodes[NodeCount - 1].IsGrindNode ? _nodes[NodeCount - 1] : null; }
	}

	/// <summary>
	/// Just before the grind node when there is one, otherwise last.
	/// </summary>
	public IQuestMapNodeDO BossNode
	{
		get
		{
			int offset = GrindNode != null ? 2 : 1;
			return NodeCount < offset ? null : _nodes[NodeCount - offset];
		}
	}

	/// <summary>
	/// Nodes the player has won on this run.
	/// </summary>
	public int NumberOfCompletedSteps
	{
		get { return _nodes.FindAll(node => node.Wins > 0).Count; }
	}

	/// <summary>
	/// The energy it takes to fight through every node once.
	/// </summary>
	public int TotalEnergyCost
	{
		get
		{
			int cost = 0;
			foreach (IQuestMapNodeDO node in _nodes)
			{
				cost += node.EnergyCost;
			}
			return cost;
		}
	}

	public IQuestMapNodeDO GetNodeAtIndex(int index)
	{
		return _nodes[index];
	}

	public int FindIndexForNode(IQuestMapNodeDO node)
	{
		return _nodes.IndexOf(node);
	}

	/// <summary>
	/// Shown as the run in progress: started, not lost, and the event still open.
	/// </summary>
	public bool ShouldAppearAsCommitted()
	{
		return Committed && !Reset && _nexusEvent.IsActiveAndUnlocked;
	}

	/// <summary>
	/// A run the event closed on before it was finished.
	/// </summary>
	public bool ShouldAppearAsExpired()
	{
		return Committed && !_nexusEvent.IsActiveAndUnlocked;
	}

	/// <summary>
	/// A lost run the player can still revive while the event is open.
	/// </summary>
	public bool ShouldBeRevived()
	{
		return Committed && Reset && _nexusEvent.IsActiveAndUnlocked;
	}

	/// <summary>
	/// Puts the held-back loot into the player's inventory and empties it.
	/// </summary>
	public void AwardDelayedLootIfExists()
	{
		Domain domain = _domain ?? Injector.Instance.Get<Domain>();
		if (DelayedRewards.GetTotalNumberOfRewardTypes() == 0)
		{
			return;
		}
		foreach (KeyValuePair<int, int> item in DelayedRewards.Items)
		{
			int quantity;
			domain.Player.Wallet.TryGetValue(item.Key, out quantity);
			domain.Player.Wallet[item.Key] = quantity + item.Value;
		}
		domain.Player.WalletChanged();
		foreach (UnitDO unit in DelayedRewards.Units)
		{
			domain.Roster.AddUnit(unit, true);
		}
		foreach (RuneDO rune in DelayedRewards.Runes)
		{
			domain.Runes.AddRune(rune);
		}
		foreach (GearDO gear in DelayedRewards.Gear)
		{
			domain.GearList.AddGear(gear);
		}
		DelayedRewards = new RewardsBundle();
	}

	/// <summary>
	/// Ends the run: back to the first node with no wins, losses or loot.
	/// </summary>
	public void ResetProgressNexus()
	{
		Committed = false;
		Reset = false;
		CurrentNodeStep = 1;
		SelectedStep = 1;
		DelayedRewards = new RewardsBundle();
		foreach (IQuestMapNodeDO node in _nodes)
		{
			node.Wins = 0;
			node.PreviousWins = 0;
			node.Losses = 0;
		}
		Change();
	}

	/// <summary>
	/// Ends a run that won the last node.
	/// </summary>
	public void ResetProgressAndCompleteNexus()
	{
		ResetProgressNexus();
	}

	/// <summary>
	/// True after a won nexus battle on the map's last node, when the run is over.
	/// </summary>
	public static bool IsOnLastNodeOfNexusMap(BattleTransitionInfo info)
	{
		NexusMapDO map = info == null ? null : info.Map as NexusMapDO;
		return map != null && info.BattleMode == BattleMode.PVE_NEXUS && info.Outcome == Outcome.WIN
			&& map.SelectedStep == map.NodeCount;
	}
}
