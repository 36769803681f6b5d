using UnityEngine;
using System;

public class PVENodeCompletionScreenView : ScreenView
{
    [Inject]
    private AudioPoolSystem _audioSystem;
    public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";
    private BattleTransitionInfo _battleTransitionInfo;

    #region Screen Control

    /// <summary>
    /// Disables the top-right pause button.
    /// </summary> 
    public override bool GU_TopUIVisible()
    {
        return false;
    }

    /// <summary>
    /// Returns the PVENodeCompletionScreenElements for the view.
    /// </summary>
    private PVENodeCompletionScreenElements Elements
    {
        get { return (PVENodeCompletionScreenElements)_elements; }
    }

    /// <summary>
    /// Sets PVENodeCompletionScreenV as the name of the prefab containing the view elements.
    /// </summary>
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("PVENodeCompletionScreenV");
        return base.UIC_Initialize(callback);
    }

    /// <summary>
    /// Cleans up any elements created for this screen view.
    /// </summary>
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        return base.UIC_Destroy(callback);
    }

    /// <summary>
    /// Collects the battle transition info from the transition data.
    /// </summary>
    public override bool UIC_LoadState(UIC_Callback callback)
    {
        // Must run before UIC_Show, which reads this info without a null check.
        _battleTransitionInfo = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;
        if (_battleTransitionInfo == null)
        {
            this.LogError("Didn't include the battle transition info in the transition data");
        }
        return base.UIC_LoadState(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();
        Elements.InProgressVictoriesLabel.label.text = _localizationManager.Localize("PVE_ONE_VICTORY");
        Elements.UnlockedLabel.label.text = _localizationManager.Localize("PVE_UNLOCKED");
        Elements.WholeScreenButton.clickCallback = WholeScreenButtonClicked;
    }

    public override bool UIC_Show(UIC_Callback callback)
    {        
        _audioSystem.PlayQuestCompletedSound();
        // The in-progress background is shown only for a first win and the mastery background only
        // once the node is mastered.
        Elements.InProgressBackgroundImage.setEnabled(_battleTransitionInfo.FirstWin);
        Elements.MasteryBackgroundImage.setEnabled(_battleTransitionInfo.MasteredNode);
        Elements.QuestCompleteLabel.label.text = _localizationManager.Localize(_battleTransitionInfo.MasteredNode ? "PVE_QUEST_MASTERED" : "PVE_QUEST_COMPLETED");
        Elements.TapAnywhereLabel.label.text = _localizationManager.Localize(WebPlayerSettings.IsWebPlayerMode ? "CLICK_ANYWHERE_BUTTON_1" : "TAP_TO_CONTINUE");
        
        int goldQuantity = 0;
        // If several battle-award credit entries exist, the last one wins rather than being
        // summed; with none, zero gold is shown.
        foreach (CurrencyRewardDO currencyReward in _domain.BattleResult.Opponent.CurrencyRewards)
        {
            if (currencyReward.RewardReason == CurrencyRewardDO.RewardReasonCode.BATTLE_AWARD &&
                currencyReward.CurrencyType == CurrencyRewardDO.RewardCurrencyType.CREDITS)
            {
                goldQuantity = currencyReward.Quantity;
            }
        }

        IQuestMapDO map = _battleTransitionInfo.Map;
        // This cast yields null when the rewards are another type; it is only read when the node
        // is mastered.
        MapNodeRewardsDO mapNodeRewards = map.SelectedNode.Rewards as MapNodeRewardsDO;

        Elements.MasteryVictoriesLabel.label.text = _localizationManager.Localize("PVE_VICTORIES").Replace("[numberOfVictories]", map.SelectedNode.WinsToMaster.ToString());
        Elements.GoldPayoutLabel.label.text = _localizationManager.Localize("PVE_GOLD_REWARD").Replace("[amount]", goldQuantity.ToString());
        // The gem reward is only revealed on mastery; otherwise a "?" placeholder is shown.
        Elements.GemsPayoutLabel.label.text = _battleTransitionInfo.MasteredNode ? _localizationManager.Localize("PVE_GEM_REWARD").Replace("[amount]", mapNodeRewards.MasteryGemReward.ToString()) : "?";

        return base.UIC_Show(callback);
    }

    /// <summary>
    /// Handles the back button, which exits the screen.
    /// </summary>
    public override bool OnBackPressed()
    {
        // Returning true marks back as handled, so it leaves the same way a screen tap does.
        WholeScreenButtonClicked();
        return true;
    }
    #endregion

    #region GUI ACTIONS

    /// <summary>
    /// Handles when the button over the entire screen is clicked.  Sends the user to the battle results screen.
    /// </summary>
    private void WholeScreenButtonClicked(iGUI.iGUIElement caller = null)
    {
        // The incoming transition data is passed on unchanged, so the results screen receives the
        // same battle info.
        _stateController.EnterState<BattleResultsPopupState>(TransitionInfo);
    }
    #endregion
    #region Sim Def Steps
    /// <summary>
    /// Sims a click on the entire screen if a ghosting button was not found.
    /// </summary>
    public override bool SimDefFtueAction(FtueScriptStep step)
    {
        // Only a step waiting on this screen's own signal gets the default handling; any other
        // step leaves the screen as if tapped.
        if( step.RequiredSignal == FtueSignals.PVENodeCompletionScreenState )
            base.SimDefFtueAction(step);
        else
            WholeScreenButtonClicked();
        
        return true;
    }
    #endregion
}
