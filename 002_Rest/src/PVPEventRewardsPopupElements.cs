using UnityEngine;
using iGUI;

/// <summary>
/// Holds the event rewards popup's iGUI elements: the titles, the banner milestones list with its
/// scroll buttons, the selected milestone's reward, the banners earned and left, the rank, the
/// award just won and the OK button.
/// </summary>
public class PVPEventRewardsPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel RewardTitle;
	[HideInInspector]
	public iGUILabel EventDescriptionLabel;
	[HideInInspector]
	public iGUIButton OkButton;
	[HideInInspector]
	public iGUIListBox EventRewardsListBox;
	[HideInInspector]
	public iGUIButton TopScrollButton;
	[HideInInspector]
	public iGUIButton BottomScrollButton;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_RewardLabel;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_AchievementsLabel;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_BannerRankLabel;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_BannersEarnedLabel;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_RemainingBannersLabel;
	[HideInInspector]
	public iGUILabel PVPEventRewardsPopup_RewardQuantityLabel;
	[HideInInspector]
	public iGUIImage PVPEventRewardsPopup_RewardIcon;
	[HideInInspector]
	public iGUIContainer PVPEventRewardsPopup_rewardsContainer;
}
