/*
 * Decides whether a nexus event ended before its map was finished, and tells the player if so.
 * When an expired committed map exists, it opens the quit-map popup in EXPIRED mode. Otherwise it
 * shows a plain localized message. Either way the caller's continuation, for example the one from
 * DefaultContinueCallback, is handed to the popup or message. The bool result tells the caller
 * whether anything was shown.
 */
using System;
using System.Collections;

public class NexusTimeoutHelper
{
    private const string NEXUS_MAP_EXPIRED_TITLE_KEY = "NEXUS_MAP_EXPIRED";
    private const string NEXUS_MAP_EXPIRED_MESSAGE_KEY = "NEXUS_MAP_EXPIRATION_MESSAGE";

    [Inject]
    private LocalizationManager _localizationManager;

    [Inject]
    private MessageManager _messageManager;

    [Inject]
    private StateController _stateController;

    public bool ShowExpiredPopupIfNecessary(NexusMapEventDO nexusEvent, Action continueCallback = null)
    {
        var hasExpired = false;

        // A null event, or one that is still active and unlocked, returns false and shows nothing.
        if(nexusEvent != null && !nexusEvent.IsActiveAndUnlocked)
        {
            // if we have a history, then we expired while playing
            var expiredNexusMap = nexusEvent.GetExpiredCommittedMap();
            // we need to verify that we haven't already completed all the nodes
            hasExpired = expiredNexusMap == null || 
                expiredNexusMap.NumberOfCompletedSteps != expiredNexusMap.NodeCount;
            if (hasExpired)
            {
                if (expiredNexusMap != null)
                {
                    var trans = new Hashtable();
                    trans.Add("NEXUS_MAP", expiredNexusMap);
                    trans.Add("QUIT_MODE", NexusQuitMapPopupView.QuitMode.EXPIRED);
                    trans.Add("CONTINUE_CALLBACK_KEY", continueCallback);
                    UIC.ShowView<NexusQuitMapPopupView>(trans);
                }
                else
                {
                    _messageManager.ShowMessage(_localizationManager.Localize(NEXUS_MAP_EXPIRED_TITLE_KEY), _localizationManager.Localize(NEXUS_MAP_EXPIRED_MESSAGE_KEY), continueCallback, string.Empty);
                }
            }
        }

        // False also covers an expired map whose completed steps equal its node count, since that
        // map counts as finished.
        return hasExpired;
    }

    public Action DefaultContinueCallback()
    {
        // Passes initMainScreenPopup with SHOW_PVE_HUB_KEY in the main screen's transition data.
        return () => _stateController.EnterState<MainScreenState>(new Hashtable { {"initMainScreenPopup", "SHOW_PVE_HUB_KEY" } }, BusyOverlay.BusyOverlayMode.rotatingTips);
    }
}
