/*
 * Holds the progress and cost of one quest-map node, tied to the map it was built for. Its status,
 * selection check, localized texts and map id are all read through that map on each access, so the
 * map must be non-null. The setters store the value and call Change(). The rewards object is
 * assigned after construction.
 */
using System;

public class MapNodeDO : DomainObject, IQuestMapNodeDO
{
	private IQuestMapDO _map;

	private IQuestMapNodeRewardsDO _rewards;

	private int _Step;

	private string _BattleEnvironment;

	private int _Wins;

	private int _PreviousWins;

	private int _Losses;

	private int _WinsToMaster;

	private bool _IsGrindNode;

	private bool _IsBossNode;

	private bool _IsOnEvent;

	private long _EventEndTime;

	public int _EnergyCost;

	public bool _ChargeOnRetry;

	public int _PotionCost;

	/// <summary>
	/// Checks run in order: locked when the map's current step is below this step, then unlocked
	/// with no wins, defeated with fewer wins than needed, and mastered otherwise. For example,
	/// with WinsToMaster 3, Wins 1 gives Defeated and Wins 3 gives Mastered. A node with zero wins
	/// is Unlocked even when WinsToMaster is 0.
	/// </summary>
	public MapNodeStatus CurrentStatus
	{
		get
		{
			if (_map.CurrentNodeStep < Step)
			{
				return MapNodeStatus.Locked;
			}
			if (Wins == 0)
			{
				return MapNodeStatus.Unlocked;
			}
			if (Wins < WinsToMaster)
			{
				return MapNodeStatus.Defeated;
			}
			return MapNodeStatus.Mastered;
		}
	}

	/// <summary>
	/// Compares references, so only this exact instance counts as selected, not an equal node.
	/// </summary>
	public bool IsSelected => _map.SelectedNode == this;

	/// <summary>
	/// The key uses the upper-cased map id and the step. For example, map "forest" at step 2 gives
	/// MAP_FOREST_NODE_2_NAME. The description and CTA keys follow the same pattern.
	/// </summary>
	public string NodeName => LocalizationManager.Instance.Localize(string.Format("MAP_{0}_NODE_{1}_NAME", _map.Id.ToUpper(), _Step));

	public string NodeDescription => LocalizationManager.Instance.Localize(string.Format("MAP_{0}_NODE_{1}_DESCRIPTION", _map.Id.ToUpper(), _Step));

	public string NodeCTA => LocalizationManager.Instance.Localize(string.Format("MAP_{0}_NODE_{1}_CTA", _map.Id.ToUpper(), _Step));

	public IQuestMapNodeRewardsDO Rewards
	{
		get
		{
			return _rewards;
		}
		set
		{
			_rewards = value;
			Change();
		}
	}

	public string MapId => _map.Id;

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

	public string BattleEnvironment
	{
		get
		{
			return _BattleEnvironment;
		}
		set
		{
			_BattleEnvironment = value;
			Change();
		}
	}

	public int Wins
	{
		get
		{
			return _Wins;
		}
		set
		{
			_Wins = value;
			Change();
		}
	}

	public int PreviousWins
	{
		get
		{
			return _PreviousWins;
		}
		set
		{
			_PreviousWins = value;
			Change();
		}
	}

	public int Losses
	{
		get
		{
			return _Losses;
		}
		set
		{
			_Losses = value;
			Change();
		}
	}

	public int WinsToMaster
	{
		get
		{
			return _WinsToMaster;
		}
		set
		{
			_WinsToMaster = value;
			Change();
		}
	}

	public bool IsGrindNode
	{
		get
		{
			return _IsGrindNode;
		}
		set
		{
			_IsGrindNode = value;
			Change();
		}
	}

	public bool IsBossNode
	{
		get
		{
			return _IsBossNode;
		}
		set
		{
			_IsBossNode = value;
			Change();
		}
	}

	public bool IsOnEvent
	{
		get
		{
			return _IsOnEvent;
		}
		set
		{
			_IsOnEvent = value;
			Change();
		}
	}

	public long EventEndTime
	{
		get
		{
			return _EventEndTime;
		}
		set
		{
			_EventEndTime = value;
			Change();
		}
	}

	public int EnergyCost
	{
		get
		{
			return _EnergyCost;
		}
		set
		{
			_EnergyCost = value;
			Change();
		}
	}

	public bool ChargeOnRetry
	{
		get
		{
			return _ChargeOnRetry;
		}
		set
		{
			_ChargeOnRetry = value;
			Change();
		}
	}

	public int PotionCost
	{
		get
		{
			return _PotionCost;
		}
		set
		{
			_PotionCost = value;
			Change();
		}
	}

	/// <summary>
	/// Once the node has any loss and retries are not charged, entering costs nothing. Otherwise it
	/// costs the full EnergyCost. For example, with EnergyCost 6, ChargeOnRetry false and Losses 1,
	/// the cost is 0.
	/// </summary>
	public int CurrentEnergyCost
	{
		get
		{
			if (!ChargeOnRetry && Losses != 0)
			{
				return 0;
			}
			return EnergyCost;
		}
	}

	public MapNodeDO(IQuestMapDO map)
	{
		_map = map;
	}
}
