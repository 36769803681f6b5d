/*
 * Shows the success message after a paid revive and, when dismissed by a scrim tap or a back
 * press, sends the player back into a Nexus battle. Close tears down the old battle system using
 * the battle info under PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, reactivates the world
 * scene, and enters BattleMatchmakingScreenState in PVE_NEXUS mode with the map found under "map".
 * Both keys are supplied by NexusQuitMapPopupView.ShowReviveConfirmation.
 */
using System.Collections;
using UnityEngine;

public class NexusReviveConfirmationPopupView : PopupView
{
    [Inject]
    private WorldSceneSystem  _worldSceneSystem;

    private NexusReviveConfirmationPopupElements Elements
    {
        get { return (NexusReviveConfirmationPopupElements)_elements; }
    }

    /// <summary>
    /// The top bar stays hidden while the revive message is shown.
    /// </summary>
    public override bool GU_TopUIVisible()
    {
        return false;
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("NexusReviveConfirmationPopupV");
        return base.UIC_Initialize(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        this.Elements.WindowTitle.label.text = _localizationManager.Localize("NEXUS_REVIVE_SUCCESS_TITLE");
        this.Elements.WindowMessage.label.text = _localizationManager.Localize("NEXUS_REVIVE_SUCCESS_BODY");
        this.Elements.TapAnywhereToContinue.label.text = _localizationManager.Localize("NEXUS_REVIVE_SUCCESS_FOOTER");
    }

    public override void UIC_OnScrimClicked()
    {
        Close();
    }

    public override bool OnBackPressed()
    {
        Close();

        return true;
    }

    /// <summary>
    /// Both transition items are optional here. Missing battle info only logs an error, and a
    /// missing map falls back to the main screen instead of matchmaking.
    /// </summary>
    private void Close()
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        BattleTransitionInfo battleTransitionInfo = null;
        if (this.HasTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO))
        {
            battleTransitionInfo = (BattleTransitionInfo)GetTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO);
        }
        NexusMapDO nexusMap = null;
        if (this.HasTransitionInfoItem("map"))
        {
            nexusMap = (NexusMapDO)GetTransitionInfoItem("map");
        }

        if (battleTransitionInfo != null)
        {
            battleTransitionInfo.BattleScreen.DestroyBattleSystem();
        }
        else
        {
            this.LogError("BattleTransitionInfo was not passed in via transitionInfo, cannot shutdown BattleSystem");
        }

        _worldSceneSystem.SetWorldElementsActive(true);
        _worldSceneSystem.SetCurrentSceneActive(true);
        if (nexusMap == null)
        {
            this.LogError("Could not find Nexus Map on revive confirmation screen.  Returning to main menu");
            _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
        }
        else
        {
            var transitionInfo = new Hashtable
            {
                {"battleMode", BattleMode.PVE_NEXUS},
                {"map", nexusMap}
            };
            _stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
        }
    }
}
