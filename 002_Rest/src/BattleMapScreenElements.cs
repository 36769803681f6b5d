using UnityEngine;
using iGUI;

/// <summary>
/// Holds the battle map's iGUI elements: the go, info and maps buttons, the selected node's details
/// and rewards, the map tray with its slider and scroll buttons, and the indicators of the maps
/// before and after, which fade up or down as their fade direction says.
/// </summary>
public class BattleMapScreenElements : Elements
{
	/// <summary>
	/// Opacity per second of the previous and next map indicators.
	/// </summary>
	private const float MAP_INDICATOR_FADE_SPEED = 2f;

	[HideInInspector]
	public iGUIContainer MainContainer;
	[HideInInspector]
	public iGUIContainer BottomButtonsContainer;
	[HideInInspector]
	public iGUIButton BMGoButton;
	[HideInInspector]
	public iGUIButton InfoButton;
	[HideInInspector]
	public iGUIButton ToggleMapsButton;
	[HideInInspector]
	public iGUILabel MapButtonLabel;
	[HideInInspector]
	public iGUIImage BMGSFtueScrim;

	[HideInInspector]
	public MapNodeDetailsElements MapNodeDetails;
	[HideInInspector]
	public MapNodeRewardsElements MapNodeRewards;

	[HideInInspector]
	public iGUIContainer MapsContainer;
	[HideInInspector]
	public iGUIListBox MapSelectListBox;
	[HideInInspector]
	public iGUIFloatHorizontalSlider MapSelect_HorizontalSlider;
	[HideInInspector]
	public iGUIButton MapSelect_LeftScrollButton;
	[HideInInspector]
	public iGUIButton MapSelect_RightScrollButton;
	[HideInInspector]
	public iGUIContainer CallToActionTextContainer;
	[HideInInspector]
	public iGUIImage CallToActionIcon;
	[HideInInspector]
	public iGUILabel CallToActionTitleLabel;
	[HideInInspector]
	public iGUILabel CallToActionTextLabel;

	[HideInInspector]
	public iGUIContainer PreviousMapIndicatorContainer;
	[HideInInspector]
	public iGUIContainer NextMapIndicatorContainer;
	[HideInInspector]
	public FadeDirection PreviousMapIndicatorFadeDirection;
	[HideInInspector]
	public FadeDirection NextMapIndicatorFadeDirection;

	public void SetMapNodeDetails(IQuestMapDO map, IQuestMapNodeDO selectedNode)
	{
		MapNodeDetails.SetData(map, selectedNode);
	}

	public void SetMapNodeRewards(IQuestMapNodeRewardsDO rewards)
	{
		MapNodeRewards.SetData(rewards);
	}

	private void Update()
	{
		Fade(PreviousMapIndicatorContainer, PreviousMapIndicatorFadeDirection);
		Fade(NextMapIndicatorContainer, NextMapIndicatorFadeDirection);
	}

	private static void Fade(iGUIContainer indicator, FadeDirection direction)
	{
		if (direction == FadeDirection.UP)
		{
			indicator.setOpacity(Mathf.Min(1f, indicator.opacity + MAP_INDICATOR_FADE_SPEED * Time.deltaTime));
		}
		else if (direction == FadeDirection.DOWN)
		{
			indicator.setOpacity(Mathf.Max(0f, indicator.opacity - MAP_INDICATOR_FADE_SPEED * Time.deltaTime));
		}
	}
}
