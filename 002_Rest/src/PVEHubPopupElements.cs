using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// This is the element set that corresponds to the Nexus popup window. It contains variables defining and containing
/// where all of the elements on the popup are.
/// </summary>
public class PVEHubPopupElements : Elements
{
    private static readonly string PVE_HUB_TITLE_LOC_KEY = "PVE_HUB_TITLE";
    private static readonly string NEXUS_PLACEHOLDER_LOC_KEY = "NEXUS_HUB_FEATURED_PLACEHOLDER";
    private static readonly string QUEST_BUTTON_LOC_KEY = "NEXUS_HUB_FEATURED_CONTINUE";
    private static readonly string CURRENT_QUEST_LOC_KEY = "NEXUS_HUB_FEATURED_CURRENT";
    private static readonly string NO_NEXUS_KEYS_LOC_KEY = "NEXUS_UNLOCK_NO_KEYS";
    private static readonly string NEXUS_UNLOCK_INSTRUCTIONS_LOC_KEY = "NEXUS_UNLOCK_INSTRUCTIONS";

    /// <summary>
    /// The current-map image key is this prefix joined directly to the map id.
    /// </summary>
    private static readonly string CURRENT_QUEST_TEXTURE_PREFIX = "tex.Btn_Map";

    [HideInInspector]
    public iGUILabel PVEHubPopupElements_Title;
    [HideInInspector]
    public iGUIButton PVEHubPopupElements_Close;

    // This is the placeholder in the center of the nexus event scrollview that displays the event image while the
    // events are being loaded
    [HideInInspector] public iGUIContainer PVEHubPopupElements_NexusPlaceholderContainer;
    [HideInInspector] public iGUILabel PVEHubPopupElements_NexusPlaceholderLabel;

    // Quest bar
    [HideInInspector]
    public iGUIButton PVEHubPopupElements_QuestContinueButton;
    [HideInInspector]
    public iGUILabel PVEHubPopupElements_QuestContinueLabel;
    [HideInInspector]
    public iGUIContainer PVEHubPopupElements_CurrentQuestMapContainer;
    [HideInInspector]
    public iGUIImage PVEHubPopupElements_CurrentQuestMapImage;
    [HideInInspector]
    public iGUILabel PVEHubPopupElements_CurrentQuestMapLabel;

    // This is the scroll view that contains nexus event popup containers that dock on the top of this popup.
    // It is the biggest element in this popup and occupies most of it, showing up to two nexus event buttons
    // while having the featured button center aligned in this scrollview.
    //
    // This requires all events to be laid out as [ LEFT ][ PLACEHOLDER ][ RIGHT ], whether items exist at these
    // placements or not. For buttons to either side but not the center, it must add a "buffer" placeholder object
    // with visibility set to false, but spaced as the placeholder is.
    [HideInInspector] 
    public iGUIScrollViewExposedBeforeDraw PVEHubPopupElements_NexusEventScroll;
    [HideInInspector]
    public iGUIButton PVEHubPopupElements_NexusLeftScrollButton;
    [HideInInspector]
    public iGUIButton PVEHubPopupElements_NexusRightScrollButton;
    
    // Unlock keys
    [HideInInspector]
    public iGUIContainer NexusKeyContainer;
    [HideInInspector]
    public iGUIContainer KeyScrollContainer;
    [HideInInspector]
    public iGUIButton ViewNewsfeedButton;
    [HideInInspector]
    public iGUIImage NewsfeedButtonGlow;
    [HideInInspector]
    public iGUILabel NoNexusKeysLabel;

    // This is the scrollview element containing the inventory of owned keys use to unlock vaults
    [HideInInspector]
    public iGUIScrollViewExposedBeforeDraw NexusKeyInventoryScrollView;
    
    // This the panel shown if you don't have any unlock keys for a vault and is tapped, giving instructions
    [HideInInspector]
    public iGUIContainer NexusKeyInstructionContainer;
    [HideInInspector]
    public iGUILabel NexusKeyInstructionLabel;
    [HideInInspector]
    public iGUIButton NexusKeyInstructionButton;
    
    [Inject] private LocalizationManager _lm;

    private NexusMapEventCollectionDO _nexusEvents;
    private List<ResourceHandle> _resourceHandles = new List<ResourceHandle>();

    private void Awake()
    {
        this.Inject();
        PVEHubPopupElements_Title.label.text = _lm.Localize(PVE_HUB_TITLE_LOC_KEY);
        PVEHubPopupElements_NexusPlaceholderLabel.label.text = _lm.Localize(NEXUS_PLACEHOLDER_LOC_KEY);
        PVEHubPopupElements_QuestContinueLabel.label.text = _lm.Localize(QUEST_BUTTON_LOC_KEY);
        PVEHubPopupElements_CurrentQuestMapLabel.label.text = _lm.Localize(CURRENT_QUEST_LOC_KEY);
        NexusKeyInstructionLabel.label.text = _lm.Localize(NEXUS_UNLOCK_INSTRUCTIONS_LOC_KEY);
        NoNexusKeysLabel.label.text = _lm.Localize(NO_NEXUS_KEYS_LOC_KEY);
    }

    private void OnDestroy()
    {
        ClearResourceHandles();
    }

    /// <summary>
    /// Releases the previous map image before deciding whether to load a new one.
    /// </summary>
    public void SetData(PVEStatusDO pveStatus)
    {
        ClearResourceHandles();
        // The current map is hidden when the status or map is missing, the map is already
        // completed, or it has no id to build a texture key from.
        if (pveStatus == null || pveStatus.HighestUnlockedMap == null ||
            pveStatus.HighestUnlockedMap.Completed || string.IsNullOrEmpty(pveStatus.HighestUnlockedMap.Id))
        {
            PVEHubPopupElements_CurrentQuestMapContainer.setEnabled(false);
        }
        else
        {
            ResourceCacheUtil.LoadTextureIntoIGUIImage(CURRENT_QUEST_TEXTURE_PREFIX + pveStatus.HighestUnlockedMap.Id,
                PVEHubPopupElements_CurrentQuestMapImage, _resourceHandles);
            PVEHubPopupElements_CurrentQuestMapContainer.setEnabled(true);
        }
    }

    private void ClearResourceHandles()
    {
        foreach (var handle in _resourceHandles)
        {
            handle.Release();
        }
        _resourceHandles.Clear();
    }

    /// <summary>
    /// The key inventory and the instructions panel replace each other; passing false shows the
    /// instructions.
    /// </summary>
    public void ShowNexusUnlockInventory(bool shown = true)
    {
        KeyScrollContainer.setEnabled(shown);
        NexusKeyInstructionContainer.setEnabled(!shown);
    }

    /// <summary>
    /// A negative count hides both the scroll view and the no-keys label.
    /// </summary>
    public void ConfigureForUnlockItemCount(int numUnlockItems)
    {
        // With no keys the empty inventory gives way to the no-keys message.
        NexusKeyInventoryScrollView.setEnabled(numUnlockItems > 0);
        NoNexusKeysLabel.setEnabled(numUnlockItems == 0);
    }
}
