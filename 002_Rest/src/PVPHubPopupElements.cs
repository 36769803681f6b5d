using UnityEngine;
using iGUI;

/// <summary>
/// Holds the PVP hub's iGUI elements: the event side on the left, the proving grounds side with
/// its weekly rank rewards and the claim of an ended week's reward on the right.
/// </summary>
public class PVPHubPopupElements : Elements
{
	[HideInInspector]
	public iGUIButton CloseButton;
	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUILabel LeftSideTitle;
	[HideInInspector]
	public iGUILabel LeftSideDescription;
	[HideInInspector]
	public iGUILabel LeftSideDefenseLabel;
	[HideInInspector]
	public iGUILabel RecommendedLabel;
	[HideInInspector]
	public iGUILabel EventTitle;
	[HideInInspector]
	public iGUILabel RemainingEventTime;
	[HideInInspector]
	public iGUILabel GameChanger;
	[HideInInspector]
	public iGUIImage BannerIcon;
	[HideInInspector]
	public iGUIButton PVPEventButton;

	[HideInInspector]
	public iGUILabel RightSideTitle;
	[HideInInspector]
	public iGUILabel RightSideDescription;
	[HideInInspector]
	public iGUILabel RightSideDefenseLabel;
	[HideInInspector]
	public iGUILabel StaminaLabel;
	[HideInInspector]
	public iGUIImage TrophyIcon;
	[HideInInspector]
	public iGUILabel WeeklyRewardsTitle;
	[HideInInspector]
	public iGUIListBox RewardsList;
	[HideInInspector]
	public iGUIButton ProvingGroundsButton;
	[HideInInspector]
	public iGUIButton WeeklyRewardsClaimButton;

	[HideInInspector]
	public iGUIContainer BottomLineSizingContainer;
}
