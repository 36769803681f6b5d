using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One rank bracket of the proving grounds' weekly rewards: the bracket's ranks and its top reward
/// with the quantity.
/// </summary>
public class ProvingGroundsRankRewardsSmartElements : Elements
{
	[HideInInspector]
	public iGUILabel RankLabel;
	[HideInInspector]
	public iGUIImage RewardImage;
	[HideInInspector]
	public iGUILabel QuantityLabel;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	/// <summary>
	/// initializedCallback is called once the reward's icon has loaded, or failed to, or at once
	/// when the bracket has no top reward.
	/// </summary>
	public void Initialize(string rankText, GameEventRankAwardDO rankAward, Action initializedCallback)
	{
		RankLabel.label.text = rankText;
		string iconName;
		int quantity;
		string frameName;
		if (rankAward.GetTopRewardAsset(out iconName, out quantity, out frameName))
		{
			QuantityLabel.label.text = "+" + quantity;
			if (!string.IsNullOrEmpty(frameName))
			{
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(frameName, RewardImage, 0, _textureHandles);
			}
			ResourceCacheUtil.LoadTextureIntoIGUIImage(iconName, RewardImage, _textureHandles, initializedCallback, initializedCallback, true);
		}
		else
		{
			QuantityLabel.label.text = string.Empty;
			RewardImage.image = null;
			initializedCallback();
		}
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
