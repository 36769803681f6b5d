using System.Collections.Generic;
using Protos;

/// <summary>
/// Rewards for a normal (not grind) node: the default award of every win, and the gems of the
/// first win and of mastering the node.
/// </summary>
public class MapNodeRewardsDO : QuestMapNodeRewardsDO, IQuestMapNodeRewardsDO
{
	private readonly int _xpGain;
	private readonly List<CurrencyRewardDO> _rewards = new List<CurrencyRewardDO>();
	private readonly List<string> _unitRewardPreviews = new List<string>();
	private readonly List<string> _runeRewardPreviews = new List<string>();

	public MapNodeRewardsDO(MapNodeDO mapNode, Node node, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		// A missing award leaves its lists empty and its amounts at 0.
		if (node.DefaultAward != null)
		{
			AssignValuesFromInventoryDelta(node.DefaultAward.InventoryDelta, _unitRewardPreviews, _runeRewardPreviews, _rewards, unitDefs, runeDefs);
			_xpGain = node.DefaultAward.XpGain;
		}
		FirstTimeGemReward = GemsOf(node.FirstWinAward);
		MasteryGemReward = GemsOf(node.NodeMasteryAward);
	}

	/// <summary>
	/// Gems given for the first win on the node.
	/// </summary>
	public int FirstTimeGemReward { get; private set; }

	/// <summary>
	/// Gems given for mastering the node.
	/// </summary>
	public int MasteryGemReward { get; private set; }

	public override int XpGain => _xpGain;

	public override IEnumerable<CurrencyRewardDO> CurrencyRewards => _rewards;

	public override IEnumerable<string> UnitRarityPreviews => _unitRewardPreviews;

	public override int NumberOfUnitRarityPreviews => _unitRewardPreviews.Count;

	public override IEnumerable<string> RuneRarityPreviews => _runeRewardPreviews;

	public override int NumberOfRuneRarityPreviews => _runeRewardPreviews.Count;

	/// <summary>
	/// Sums the quantity of every entry of the currency; 0 when none matches.
	/// </summary>
	public override int FindCurrencyRewardsOfType(CurrencyEnum type)
	{
		int quantity = 0;
		foreach (CurrencyRewardDO reward in _rewards)
		{
			if (reward.CurrencyType == (int)type)
			{
				quantity += reward.Quantity;
			}
		}
		return quantity;
	}

	private static int GemsOf(PVEAward award)
	{
		int gems = 0;
		if (award != null && award.InventoryDelta != null)
		{
			foreach (InventoryItem item in award.InventoryDelta.Item)
			{
				if (item.Id == (int)CurrencyEnum.Gems)
				{
					gems += item.Quantity;
				}
			}
		}
		return gems;
	}
}
