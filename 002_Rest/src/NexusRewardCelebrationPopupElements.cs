/*
 * Holds the Nexus reward celebration popup's elements and helpers for placing currency rewards by
 * how many are shown. Each Initialize re-arms a one-shot release of the top-bar gold, gems and
 * revive-potion animations from this popup's spawn points. Navigation is hidden first, then shown
 * with the container that matches whether the chaser was won, and a coroutine fades its buttons
 * in. Shutdown stops that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Mainly contains variables for placement of the Nexus Map Reward Celebration popup.
/// These must be serialized in the Editor, for the popup to have visibility
/// on these placement properties.
/// </summary>
public class NexusRewardCelebrationPopupElements : Elements, ILoggable
{
	/// <summary>
	/// Length of the fade, which is also the divisor that turns remaining time into opacity.
	/// </summary>
	private const float NAVIGATION_FADE_IN_TIME_IN_SECONDS = 1f;

	[HideInInspector] public iGUIContainer PopupShapeContainer;
	[HideInInspector] public iGUILabel TitleLabel;

	[HideInInspector] public iGUIScrollView UnitAndRuneRewardsScrollArea;
	[HideInInspector] public iGUIContainer UnitAndRuneAspectContainer;

	[HideInInspector] public iGUIContainer NavigationContainerNoChaser;
	[HideInInspector] public iGUIContainer NavigationContainerWonChaser;
    [HideInInspector] public iGUIButton ReplayMapButton;
	[HideInInspector] public iGUIButton ReturnToPVEHubButton;
    [HideInInspector] public iGUIButton ReplayMapButtonWithChaser;
    [HideInInspector] public iGUIButton ReturnToPVEHubButtonWithChaser;
	[HideInInspector] public iGUILabel InstructionsLabel;

	[HideInInspector] public iGUIContainer RewardDetailsContainer;
	[HideInInspector] public iGUIContainer UnitDetailsPositioningContainer;
    [HideInInspector] public iGUIContainer RuneDetailsPositioningContainer;
    [HideInInspector] public iGUIContainer GearDetailsPositioningContainer;
    [HideInInspector] public iGUIButton DismissRewardDetailsButton;

    [System.Serializable]
    public class RewardPositionHelper
    {
        /// <summary>
        /// Indexed by reward slot. An index outside the list gives position 0 instead of throwing.
        /// </summary>
        public List<float> rewardPositions;
        // Number of possible Currency types given for reward
        public int numberOfRewardTypes = 1;

        public float GetRewardPosition(int index)
        {
            if (index >= 0 && index < rewardPositions.Count)
            {
                return rewardPositions[index];
            }
            return 0;
        }
    }

    /// <summary>
    /// Element i describes the layout for i + 1 rewards.
    /// </summary>
    public List<RewardPositionHelper> rewardPositionHelperList;
    public List<NexusCurrencyRewardElements> rewardElementsList;

    public NexusCurrencyRewardElements keyRewardElement;
    public NexusCurrencyRewardElements voucherRewardElement;

    public NexusCurrencyRewardElements GetRewardElement(CurrencyEnum currencyType)
    {
        // List.Find returns null when no element has the requested currency.
        return rewardElementsList.Find(x => x.CurrencyType == currencyType);
    }

    public RewardPositionHelper GetRewardPositionHelper(int numOfRewards)
    {
        // The count is 1-based. Three rewards read index 2, while 0 rewards or more than the list
        // holds log an error and return null.
        if (numOfRewards-1 >= 0 && numOfRewards-1 < rewardPositionHelperList.Count)
        {
            return rewardPositionHelperList[numOfRewards-1];
        }
        this.LogError("RewardPositionHelperList does not contain an index of " + (numOfRewards-1));
        return null;
    }

    /// <summary>
    /// Makes AllowCurrencyAnimationsToPlay act once per Initialize. PlayHUDAnims and direct calls
    /// share this guard.
    /// </summary>
    private bool _releasedCurrencyAnimations = false;
    public void PlayHUDAnims()
    {
        AllowCurrencyAnimationsToPlay();
    }

    public override void Shutdown()
    {
        // Stops the fade coroutine so it no longer changes elements after the popup shuts down.
        StopAllCoroutines();
        base.Shutdown();
    }

    public override void Initialize(System.Action initializedCallback)
    {
        // Reset before base initialization so a reused popup can release its currency animations
        // again.
        _releasedCurrencyAnimations = false;
        base.Initialize(initializedCallback);
    }

    public void AllowCurrencyAnimationsToPlay()
    {
        if(_releasedCurrencyAnimations) { return; }

        _releasedCurrencyAnimations = true;

        // rewardElementsList needs entries for Gold, Gems and Revive_Potion, because each lookup
        // is dereferenced directly.
        iGUIElement goldTopBarSpawn = GetRewardElement(CurrencyEnum.Gold).CurrencySpawnPoint;
        iGUIElement gemsTopBarSpawn = GetRewardElement(CurrencyEnum.Gems).CurrencySpawnPoint;
        iGUIElement reviveTopBarSpawn = GetRewardElement(CurrencyEnum.Revive_Potion).CurrencySpawnPoint;

        // Gold and revive potions both use the soft-currency animation, while gems use the premium
        // one.
        GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(goldTopBarSpawn, false);
        GlobalUi.Instance.Top.ReleasePremiumCurrencyAnimation(gemsTopBarSpawn, false);
        GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(reviveTopBarSpawn, false);
    }

    public void HideNavigationButtonsAndFlavorText()
    {
        // Hides both navigation containers and all five buttons and labels, which
        // ShowNavigationButtonsAndFlavorText enables again.
        NavigationContainerNoChaser.enabled = NavigationContainerWonChaser.enabled = false;
        ReplayMapButton.enabled = ReturnToPVEHubButton.enabled = InstructionsLabel.enabled = 
            ReplayMapButtonWithChaser.enabled = ReturnToPVEHubButtonWithChaser.enabled = false;
    }

    public void ShowNavigationButtonsAndFlavorText(bool wonChaser)
    {
        // Only the container that matches the outcome is enabled.
        NavigationContainerNoChaser.enabled = !wonChaser;
        NavigationContainerWonChaser.enabled = wonChaser;
        StartCoroutine(ShowNavigationButtonsCoroutine());
    }

	private IEnumerator ShowNavigationButtonsCoroutine()
	{
        // All five elements are enabled at opacity 0. Their visible set depends on which container
        // is enabled.
        ReplayMapButton.enabled = ReturnToPVEHubButton.enabled = InstructionsLabel.enabled =
            ReplayMapButtonWithChaser.enabled = ReturnToPVEHubButtonWithChaser.enabled = true;
        ReplayMapButton.opacity = ReturnToPVEHubButton.opacity = InstructionsLabel.opacity =
            ReplayMapButtonWithChaser.opacity = ReturnToPVEHubButtonWithChaser.opacity = 0f;
        var fadeInTime = NAVIGATION_FADE_IN_TIME_IN_SECONDS;
        while(fadeInTime > 0f)
        {
            yield return null;
            fadeInTime -= Time.deltaTime;
            // Opacity rises as the remaining time falls. For example, after 0.25 s of frames the
            // remaining time is 0.75, which gives opacity 0.25.
            ReplayMapButton.opacity = ReturnToPVEHubButton.opacity = InstructionsLabel.opacity =
                ReplayMapButtonWithChaser.opacity = ReturnToPVEHubButtonWithChaser.opacity =
                    1f - fadeInTime / NAVIGATION_FADE_IN_TIME_IN_SECONDS;
        }
        // The last frame can push the remaining time below zero, which would make opacity exceed
        // 1, so it is set to exactly 1.
        ReplayMapButton.opacity = ReturnToPVEHubButton.opacity = InstructionsLabel.opacity =
            ReplayMapButtonWithChaser.opacity = ReturnToPVEHubButtonWithChaser.opacity = 1;
    }
}
