/*
 * Declares references to iGUI containers, images, labels and buttons for guide dialogs, reactive
 * popup panels and the Promote and Train tutorial visuals, as public fields on a subclass of
 * Elements, with no methods or logic. Every field carries HideInInspector, so Unity still
 * serializes it but hides it in the Inspector. No field has an initializer, so each stays unset
 * until something outside this class assigns it. Fields are grouped under comments by screen, and
 * related groups share name suffixes that code can pair by name.
 */
using UnityEngine;

/// <summary>
/// Adds only widget references on top of Elements and declares no methods, so any show, hide or
/// text logic for these widgets lives in code that reads these fields.
/// </summary>
public class FtueElements : Elements
{
	[HideInInspector]
	public iGUI.iGUIContainer DevInfoContainer;

	[HideInInspector]
	public iGUI.iGUIContainer FTUE_MainContainer;

	[HideInInspector]
	public iGUI.iGUIContainer AboutTabsContainer;

	/// <summary>
	/// First of ten Reactive panel containers, Store through Runes; their labels are declared
	/// further down in the same order under matching comments, with the boss-battle extras between
	/// Leaderboard and NexusOnboard.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUIContainer ReactiveStore;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveCombat;

	[HideInInspector]
	public iGUI.iGUIContainer ReactivePVE;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveSquad;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveTrain;

	[HideInInspector]
	public iGUI.iGUIContainer ReactivePromote;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveLeaderboard;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveNexusOnboard;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveRuneOnBoard;

	[HideInInspector]
	public iGUI.iGUIContainer ReactiveRunes;

	// ClickCatcher Sprite
	[HideInInspector]
	public iGUI.iGUIImage ClickCatcherElement;

	[HideInInspector]
	public iGUI.iGUIContainer EncyclopediaAboutContainer;

	[HideInInspector]
	public iGUI.iGUIContainer EncyclopediaHelpContainer;

	[HideInInspector]
	public iGUI.iGUILabel DevInfoLabel;

	
	//Student Container
	[HideInInspector]
	public iGUI.iGUIContainer GuideContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideImageContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideSpeakerContainer;
	
	/// <summary>
	/// The four text containers use the side order Top, Bottom, Right, Left, and the GuideLabel
	/// fields declared later use the same order and suffixes.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUIContainer GuideTextContainerTop;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideTextContainerBottom;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideTextContainerRight;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideTextContainerLeft;
	
	[HideInInspector]
	public iGUI.iGUIButton GuideBackgroundButton;
	
	/// <summary>
	/// Three arrow images are declared: the unsuffixed one, Up and Right. No Left or Down arrow
	/// field exists, so another direction needs a new field.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUIImage GuideButtonArrow;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideButtonArrowUp;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideButtonArrowRight;
	
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideImageLeftContainer;
	
	//left
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeLeftL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeLeftM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeLeftS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultLeftL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultLeftM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultLeftS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedLeftL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedLeftM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedLeftS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyLeftL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyLeftM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyLeftS;
	
	//right
	[HideInInspector]
	public iGUI.iGUIContainer GuideImageRightContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideImageRight_RHSContinueContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideImageRight_LHSContinueContainer;
	
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeRightL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeRightM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageContemplativeRightS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultRightL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultRightM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageDefaultRightS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedRightL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedRightM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageSatisfiedRightS;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyRightL;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyRightM;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideImageHappyRightS;
	
	[HideInInspector]
	public iGUI.iGUIImage SmallArrowRightBottom;

	[HideInInspector]
	public iGUI.iGUIImage SmallArrowRightTop;
	
	[HideInInspector]
	public iGUI.iGUIImage GuideDragArrow;
	
	[HideInInspector]
	public iGUI.iGUIContainer GuideButtonArrowContainer;
	
	/*END STUDENT ELEMENTS*/
	
	[HideInInspector]
	public iGUI.iGUIContainer HealthPowerSpeedContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer SpeedContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer HealthContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer Times2Container;
	
	[HideInInspector]
	public iGUI.iGUIContainer FactionContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer StunIconContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer EnergyContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer StaminaContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer BattleIconContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer GiantIconContainer;
	
	[HideInInspector]
	public iGUI.iGUIContainer InfoIconContainer;

	[HideInInspector]
	public iGUI.iGUIImage GuideScrim;

	//Promote Tutorial
	[HideInInspector]
	public iGUI.iGUIImage PromoteLeftRoster;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteRightRoster;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteUnitLeft;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteUnitRight;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteUnitFinal;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteArrowLeft;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteArrowRight;
	
	[HideInInspector]
	public iGUI.iGUIImage PromoteHand;
	
	[HideInInspector]
	public iGUI.iGUIImage  PromoteTierLeft;
	
	[HideInInspector]
	public iGUI.iGUIImage  PromoteTierRight;
	
	[HideInInspector]
	public iGUI.iGUIImage  PromoteTierFinal;
	
	//Training Tutorial
	[HideInInspector]
	public iGUI.iGUIButton HelpButton;
	
	[HideInInspector]
	public iGUI.iGUIButton AboutCloseButton;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainMasterRoster;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainSlaveRoster;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainMaster;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainSlave;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainArrow;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainCrit;
	
	[HideInInspector]
	public iGUI.iGUIImage TrainHand;
	
	// Rune onboard arrow
	[HideInInspector]
	public iGUI.iGUIImage ReactiveRuneOnBoardArrow;
	
	[HideInInspector]
	public iGUI.iGUILabel AboutContainerTitleLabel;
	
	// Guide Text
	[HideInInspector]
	public iGUI.iGUILabel  GuideLabelTop;
	
	[HideInInspector]
	public iGUI.iGUILabel  GuideLabelBottom;
	
	[HideInInspector]
	public iGUI.iGUILabel  GuideLabelRight;
	
	[HideInInspector]
	public iGUI.iGUILabel  GuideLabelLeft;

	//Reactive Menus
	//Store
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveStoreTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveStoreLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveStoreTapToContinueLabel;
	
	//Combat
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveCombatTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveCombatLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveCombatTapToContinueLabel;
	
	//PVE
	[HideInInspector]
	public iGUI.iGUILabel  ReactivePVELabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactivePVETapToContinueLabel;
	
	//Squad
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveSquadTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveSquadLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveSquadTapToContinueLabel;

	//Train
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveTrainLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveTrainDescLabel;

	//Promote
	[HideInInspector]
	public iGUI.iGUILabel  ReactivePromoteLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactivePromoteDescLabel;
	//Leaderboard
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveLeaderboardTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveLeaderboardLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveLeaderboardTapToContinueLabel;

	//FTUE Boss Battle
	[HideInInspector]
	public iGUI.iGUILabel ReactivePVEQuoteLabel;

	[HideInInspector]
	public iGUI.iGUILabel ReactivePVEAboutLabel;

	[HideInInspector]
	public iGUI.iGUILabel ReactivePVECTALabel;

	[HideInInspector]
	public iGUI.iGUILabel BossGemRewardLabel;

	[HideInInspector]
	public iGUI.iGUIImage ReactivePVEStoryImage;

	[HideInInspector]
	public iGUI.iGUIImage ReactivePVEMapImage;

	[HideInInspector]
	public iGUI.iGUIImage ReactivePVEGemsCollectedImage;

	//Nexus Onboard
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveNexusOnboardTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveNexusOnboardLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveNexusOnboardLevelLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveNexusOnboardTapToContinueLabel;

	//Rune onboard
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveRuneOnBoardLabel;
	[HideInInspector]
	public iGUI.iGUIButton ReactiveRuneOnBoardButton;

	//Runes
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveRunesTitle;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveRunesLabel;
	[HideInInspector]
	public iGUI.iGUILabel  ReactiveRunesTapToContinueLabel;
	/// <summary>
	/// Three onboarding images sit after the Runes labels, but their names do not tie them to any
	/// Reactive panel.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUIImage OnboardQuest;
	[HideInInspector]
	public iGUI.iGUIImage OnboardEnergy;
	[HideInInspector]
	public iGUI.iGUIImage OnboardPotion;
	/// <summary>
	/// AboutLabel and AboutContainerTitleLabel are separate fields, so each must be set on its own.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUILabel  AboutLabel;

	/// <summary>
	/// Pairs by name with GuideImageRight_LHSContinueContainer. FTUE_ContinueRHSLabel below pairs
	/// with the RHS container.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUILabel  FTUE_ContinueLHSLabel;
	[HideInInspector]
	public iGUI.iGUILabel  FTUE_ContinueRHSLabel;
}
