/*
 * Works out rewards for a grind node. The choice depends on the node's current win count. Default
 * rewards and default XP always count. Challenge rewards, challenge XP and challenge previews
 * apply while the node has no wins. Grind ones apply after that. All sets are read once from the
 * node message in the constructor. The Wins check runs on every access, so results change as the
 * node's Wins changes.
 */
using System.Collections.Generic;
using Protos;

public class MapNodeGrindRewardsDO : QuestMapNodeRewardsDO, IQuestMapNodeRewardsDO
{
	private MapNodeDO _mapNode;

	private int _defaultXpGain;

	private int _challengeRewardXpGain;

	private int _grindRewardXpGain;

	private List<CurrencyRewardDO> _defaultRewards;

	private List<CurrencyRewardDO> _challengeRewards;

	private List<CurrencyRewardDO> _grindRewards;

	private List<string> _grindUnitRewardPreviews = new List<string>();

	private List<string> _grindRuneRewardPreviews = new List<string>();

	private List<string> _challengeUnitRewardPreviews = new List<string>();

	private List<string> _challengeRuneRewardPreviews = new List<string>();

	/// <summary>
	/// For example, default XP 10, challenge XP 50 and grind XP 5 give 60 before the first win and
	/// 15 after it. An award missing from the message counts as 0.
	/// </summary>
	public override int XpGain => ((_mapNode.Wins == 0) ? _challengeRewardXpGain : _grindRewardXpGain) + _defaultXpGain;

	public override IEnumerable<string> UnitRarityPreviews => FindUnitRarityPreview();

	/// <summary>
	/// Each read checks Wins again and returns the count of whichever preview list applies now.
	/// </summary>
	public override int NumberOfUnitRarityPreviews => FindUnitRarityPreview().Count;

	public override IEnumerable<string> RuneRarityPreviews => FindRuneRarityPreview();

	public override int NumberOfRuneRarityPreviews => FindRuneRarityPreview().Count;

	public MapNodeGrindRewardsDO(MapNodeDO mapNode, Node node, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		_defaultRewards = new List<CurrencyRewardDO>();
		_challengeRewards = new List<CurrencyRewardDO>();
		_grindRewards = new List<CurrencyRewardDO>();
		_mapNode = mapNode;
		// Default items are turned into currency rewards one by one and build no unit or rune
		// previews. Challenge and grind awards go through AssignValuesFromInventoryDelta with
		// their own preview lists.
		if (node.DefaultAward != null)
		{
			foreach (InventoryItem item in node.DefaultAward.InventoryDelta.Item)
			{
				_defaultRewards.Add(new CurrencyRewardDO
				{
					CurrencyType = item.Id,
					Quantity = item.Quantity
				});
			}
			_defaultXpGain = node.DefaultAward.XpGain;
		}
		if (node.ChallengeAward != null)
		{
			AssignValuesFromInventoryDelta(node.ChallengeAward.InventoryDelta, _challengeUnitRewardPreviews, _challengeRuneRewardPreviews, _challengeRewards, unitDefs, runeDefs);
			_challengeRewardXpGain = node.ChallengeAward.XpGain;
		}
		if (node.GrindAward != null)
		{
			AssignValuesFromInventoryDelta(node.GrindAward.InventoryDelta, _grindUnitRewardPreviews, _grindRuneRewardPreviews, _grindRewards, unitDefs, runeDefs);
			_grindRewardXpGain = node.GrindAward.XpGain;
		}
	}

	private List<string> FindUnitRarityPreview()
	{
		return (_mapNode.Wins == 0) ? _challengeUnitRewardPreviews : _grindUnitRewardPreviews;
	}

	private List<string> FindRuneRarityPreview()
	{
		return (_mapNode.Wins == 0) ? _challengeRuneRewardPreviews : _grindRuneRewardPreviews;
	}

	/// <summary>
	/// Adds up Quantity over every entry whose currency id matches, from default rewards plus the
	/// set for the current Wins. For example, default gold 20 and challenge gold 30 give 50 on a
	/// node with no wins. A type that is not present gives 0.
	/// </summary>
	public override int FindCurrencyRewardsOfType(CurrencyEnum type)
	{
		List<CurrencyRewardDO> list = new List<CurrencyRewardDO>(_defaultRewards);
		if (_mapNode.Wins == 0)
		{
			list.AddRange(_challengeRewards);
		}
		else
		{
			list.AddRange(_grindRewards);
		}
		int total = 0;
		foreach (CurrencyRewardDO item in list)
		{
			if (item.CurrencyType == (int)type)
			{
				total += item.Quantity;
			}
		}
		return total;
	}

	/// <summary>
	/// Builds a new list on each read, so callers cannot change the stored reward lists through it.
	/// </summary>
	public override IEnumerable<CurrencyRewardDO> CurrencyRewards
	{
		get
		{
			List<CurrencyRewardDO> list = new List<CurrencyRewardDO>(_defaultRewards);
			if (_mapNode.Wins == 0)
			{
				list.AddRange(_challengeRewards);
			}
			else
			{
				list.AddRange(_grindRewards);
			}
			return list;
		}
	}
}
