/*
 * Fills a unit tile on the battle results screen with the unit's frame and thumbnail art, its
 * post-battle level, and an XP bar for progress within that level. The unit is looked up in the
 * roster by the id in the leveling data.
 */
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class BattleResultsUnitSmartElements : Elements
{
	private const string LEVEL_FORMAT = "{0:N0}";

	[HideInInspector]
	public iGUIContainer RosterUnitContainer;
	[HideInInspector]
	public iGUILabel RosterUnitLevelLabel;
	[HideInInspector]
	public iGUIImage RosterUnitImage;
	[HideInInspector]
	public iGUICGProgressBar RosterUnitNewXpBar;
	
	List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public void SetData(UnitLevelingDO unitLevelingInfo)
	{
		// Previous textures are released first, so calling SetData again does not keep the old
		// unit's art alive.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

        // Uses the injected domain when _domain is null.
        UnitDO unit = (_domain ?? Injector.Instance.Get<Domain>(null, null)).Roster.GetUnitByUuid(unitLevelingInfo.id);

		ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(unit.UnitDef.FrameImage,
											RosterUnitImage,
											0, // This should be base layer 
											_textureHandles);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, RosterUnitImage, _textureHandles);


		RosterUnitLevelLabel.label.text = string.Format(LEVEL_FORMAT, unitLevelingInfo.post.level);
		// The max-level test reads the roster unit's level, not the post-battle level shown in the
		// label.
		if (unit.Level == unit.UnitDef.MaxLevel)
		{
			// Unit at max level, do not show progress bar
			RosterUnitNewXpBar.Min = 0f;
			RosterUnitNewXpBar.Max = 1f;
			RosterUnitNewXpBar.Value = 1f;
		}
		else // Unit below max level, show normally 
		{
			RosterUnitNewXpBar.Min = unitLevelingInfo.post.current_level_xp;
			RosterUnitNewXpBar.Max = unitLevelingInfo.post.next_level_xp;
			RosterUnitNewXpBar.Value = unitLevelingInfo.post.xp;
			// The bar is hidden when XP has not passed the level's starting XP. For example, with
			// min 1000 and xp 1000 it is disabled, and with xp 1200 it is shown.
			RosterUnitNewXpBar.setEnabled(RosterUnitNewXpBar.Value > RosterUnitNewXpBar.Min);
		}
	}
}
