using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// This is the element set that corresponds to the Nexus Event popup window that drops down from the top
/// of the NexusEventContainer on the HubButtonDock. It contains variables defining and containing where all of
/// the elements on the popup are. This file relies on serialization to have visibility on the elements themselves.
/// </summary>
public class PVEHubNexusPopupElements : Elements
{
    private static readonly string TITLE_LOC_KEY = "PVE_HUB_TITLE";
    private static readonly string SELECT_MAP_LOC_KEY = "PVE_HUB_SELECT_MAP";
    private static readonly string TIME_OR_RUN_EXPIRATION_DISCLAIMER_LOC_KEY = "TIME_OR_RUN_EXPIRATION_DISCLAIMER";

    [HideInInspector]
    public iGUIButton PVEHubNexusPopupElements_Enter;
    [HideInInspector]
    public iGUIButton PVEHubNexusPopupElements_Close;
    [HideInInspector]
    public iGUIButton PVEHubNexusPopupElements_Back;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_Title;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_CategoryLabel;
    [HideInInspector]
    public iGUIImage PVEHubNexusPopupElements_CategoryImage;
    [HideInInspector]
    public iGUIImage PVEHubNexusPopupElements_EventImage;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_EventTitle;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_Description;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_TimeRemaining;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_SelectMap;
    [HideInInspector]
    public iGUILabel PVEHubNexusPopupElements_RunOrTimeDisclaimer;
    [HideInInspector]
    public iGUIScrollViewExposedBeforeDraw PVEHubNexusPopupElements_NexusMapScroll;

    [Inject] private LocalizationManager _lm;
    [Inject] private NexusTimeFormatHelper _timeFormatHelper;

    private NexusMapEventDO _nexusEvent;
    private List<ResourceHandle> _resourceHandles = new List<ResourceHandle>();

    /// <summary>
    /// Static labels are localized once on wake; only the event-specific text changes later.
    /// </summary>
    private void Awake()
    {
        this.Inject();
        PVEHubNexusPopupElements_Title.label.text = _lm.Localize(TITLE_LOC_KEY);
        PVEHubNexusPopupElements_SelectMap.label.text = _lm.Localize(SELECT_MAP_LOC_KEY);
        PVEHubNexusPopupElements_RunOrTimeDisclaimer.label.text = _lm.Localize(TIME_OR_RUN_EXPIRATION_DISCLAIMER_LOC_KEY);
    }

    /// <summary>
    /// Releases textures from a previously shown event before loading the new event's image.
    /// </summary>
    public void SetNexusEventData(NexusMapEventDO nexusEvent)
    {
        _nexusEvent = nexusEvent;
        ClearResourceHandles();
        PVEHubNexusPopupElements_CategoryLabel.label.text = _lm.Localize(nexusEvent.CategoryLocKey);
        PVEHubNexusPopupElements_CategoryImage.setBackgroundColor(nexusEvent.CategoryColor);
        PVEHubNexusPopupElements_EventTitle.label.text = _lm.Localize(nexusEvent.TitleLocKey);
        PVEHubNexusPopupElements_Description.label.text = _lm.Localize(nexusEvent.LongDescriptionLocKey);
        // Needs _nexusEvent to be set first, so the assignment above must stay ahead of this call.
        UpdateTimerLabel();
        ResourceCacheUtil.LoadTextureIntoIGUIImage(_nexusEvent.HubImageName, PVEHubNexusPopupElements_EventImage,
            _resourceHandles);
    }

    /// <summary>
    /// Can be called repeatedly to refresh the countdown; it requires SetNexusEventData to have run
    /// first.
    /// </summary>
    public void UpdateTimerLabel()
    {
        PVEHubNexusPopupElements_TimeRemaining.label.text = _timeFormatHelper.FormatNexusHubTimeString(_nexusEvent, true);

        // if the event is a lock it behind run mechanic and it's been purchased,
        // show the alternative run expiration warning label instead of the "select a map" label
        var isUnlockedByRunPurchase = _nexusEvent.IsUnlockableAndRunGated && _nexusEvent.IsUnlocked;
        // Exactly one of the two labels is shown at a time.
        PVEHubNexusPopupElements_RunOrTimeDisclaimer.setEnabled(isUnlockedByRunPurchase);
        PVEHubNexusPopupElements_SelectMap.setEnabled(!isUnlockedByRunPurchase);
    }

    private void OnDestroy()
    {
        ClearResourceHandles();
    }

    /// <summary>
    /// Clearing after release keeps a handle from being released twice when this runs again from
    /// OnDestroy.
    /// </summary>
    private void ClearResourceHandles()
    {
        foreach (var handle in _resourceHandles)
        {
            handle.Release();
        }
        _resourceHandles.Clear();
    }
}
