using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One banner milestone of a PVP event in the event rewards popup: the banners it takes, its reward
/// (the first of a unit, rune, gear, key, voucher or currency) and a check once it is reached.
/// Tapping it selects it.
/// </summary>
public class PVPEventRewardsListSmartElements : Elements
{
	private const float CHECK_MARK_FADE_DURATION = 0.5f;

	[HideInInspector]
	public iGUIContainer PVPEventRewardsContainer;
	[HideInInspector]
	public iGUIButton RewardButton;
	[HideInInspector]
	public iGUILabel BannersLabel;
	[HideInInspector]
	public iGUIImage RewardImage;
	[HideInInspector]
	public iGUILabel QuantityLabel;
	[HideInInspector]
	public iGUIImage CheckImage;

	/// <summary>
	/// Called with this milestone when it is tapped.
	/// </summary>
	public Action<PVPEventRewardsListSmartElements> RewardSelectedCallback;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public GameEventAwardDO Award { get; private set; }
	public int Banners { get; private set; }
	public int Quantity { get; private set; }
	public string IconName { get; private set; }
	public string FrameName { get; private set; }

	public void SetData(GameEventAwardDO award)
	{
		Award = award;
		Banners = award.Banners;
		IconName = string.Empty;
		FrameName = string.Empty;
		Quantity = 1;
		if (award.UnitAwards.Count > 0)
		{
			IconName = award.UnitAwards[0].UnitDef.ThumbImage;
			FrameName = award.UnitAwards[0].UnitDef.FrameImage;
		}
		else if (award.RuneAwards.Count > 0)
		{
			IconName = award.RuneAwards[0].Icon;
		}
		else if (award.GearAwards.Count > 0)
		{
			IconName = award.GearAwards[0].Icon;
			FrameName = RarityUtils.GetGearRarityFrame(award.GearAwards[0].Rarity);
		}
		else if (award.Awards.Count > 0)
		{
			IconName = CurrencyEnumHelper.GetIconFromInventoryId(award.Awards[0].CurrencyType);
			Quantity = award.Awards[0].Quantity;
		}
		BannersLabel.label.text = Banners.ToString();
		QuantityLabel.label.text = Quantity.ToString();
		CheckImage.setEnabled(false);
		if (!string.IsNullOrEmpty(IconName))
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(IconName, RewardImage, _textureHandles);
		}
		if (!string.IsNullOrEmpty(FrameName))
		{
			ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(FrameName, RewardImage, 0, _textureHandles);
		}
		RewardButton.clickUpCallback = caller =>
		{
			if (RewardSelectedCallback != null)
			{
				RewardSelectedCallback(this);
			}
		};
	}

	/// <summary>
	/// The check fades in.
	/// </summary>
	public void CheckMarkAnimation()
	{
		CheckImage.setEnabled(true);
		CheckImage.setOpacity(0f);
		CheckImage.fadeTo(1f, CHECK_MARK_FADE_DURATION);
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
