/*
 * Fills one squad panel of a login conflict choice with the player's name, level, coin and gem
 * totals, and a slot for each roster character. Slot icons whose textures are already loaded are
 * applied immediately. Later textures can be offered through SetIconForSquadSlots, where each slot
 * keeps only the texture whose name matches its icon.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class ConflictSmartElements : Elements {
    private const int MAXIMUM_NAME_LENGTH = 17;
    private const string NAME_TRUNCATION_SUFFIX = "...";

    public iGUIContainer ConflictContainer;
    public iGUILabel PlayerNameLabel;
    public iGUILabel PlayerLevelLabel;
    public iGUILabel CoinValueLabel;
    public iGUILabel GemValueLabel;
    public List<RosterCharacterElements> RosterCharacterElements;

    public void Configure(List<ResourceHandle> texturesAlreadyLoaded, LoginPopupView.ConflictResolutionSquadLayout squad) {
        string playerName = squad.playerName;
        // Long names are cut to 17 characters plus "...", so a 20-character name becomes its first
        // 17 characters followed by "...".
        if (playerName.Length > MAXIMUM_NAME_LENGTH) {
            playerName = playerName.Substring(0, MAXIMUM_NAME_LENGTH) + NAME_TRUNCATION_SUFFIX;
        }

        // A label missing from the prefab is logged and skipped, so the remaining fields are still
        // filled.
        if (PlayerNameLabel != null) {
            PlayerNameLabel.label.text = playerName;
        } else {
            Log.Error("PlayerNanme Label Unassigned on ConflictSmartElements Prefab");
        }

        if (PlayerLevelLabel != null) {
            PlayerLevelLabel.label.text = squad.playerLevel.ToString();
        } else {
            Log.Error("PlayerLevel Label Unassigned on ConflictSmartElements Prefab");
        }

        if (CoinValueLabel != null) {
            CoinValueLabel.label.text = squad.CoinsValue.ToString();
        } else {
            Log.Error("CoinValue Label Unassigned on ConflictSmartElements Prefab");
        }

        if (GemValueLabel != null) {
            GemValueLabel.label.text = squad.GemsValue.ToString();
        } else {
            Log.Error("GemValue Label Unassigned on ConflictSmartElements Prefab");
        }

        // squadUnitData is indexed by slot position, so it needs at least as many entries as
        // RosterCharacterElements. A null entry hides that slot.
        for (int i = 0; i < RosterCharacterElements.Count; i++) {
            SetupSquadSlotInLoadingPhase(RosterCharacterElements[i], squad.squadUnitData[i]);
            Texture2D texture = GetResourceTextureForSlotIfLoaded(texturesAlreadyLoaded, squad.squadUnitData[i]);
            if (texture != null) {
                RosterCharacterElements[i].SetImageIfAppropriate(texture);
            }
        }
    }

    private void SetupSquadSlotInLoadingPhase(RosterCharacterElements elements, LoginPopupView.ConflictResolutionSquadSlotData slotData) {
        elements.ConfigureForLoadingPhase(slotData);
    }

    /// <summary>
    /// Linear search by handle name against the slot's icon that returns the first match. A null
    /// slot or no match gives null.
    /// </summary>
    private Texture2D GetResourceTextureForSlotIfLoaded(List<ResourceHandle> texturesAlreadyLoaded, LoginPopupView.ConflictResolutionSquadSlotData slotData) {
        if (slotData == null) {
            return null;
        }

        foreach (var texture in texturesAlreadyLoaded) {
            if (texture.Name.Equals(slotData.icon)) {
                return texture.Get() as Texture2D;
            }
        }

        return null;
    }

    /// <summary>
    /// Each slot ignores the texture unless its name matches that slot's icon, so the same texture
    /// can be offered to all of them.
    /// </summary>
    public void SetIconForSquadSlots(Texture2D texture) {
        foreach (RosterCharacterElements elements in RosterCharacterElements) {
            SetIconForSquadSlot(elements, texture);
        }
    }

    private void SetIconForSquadSlot(RosterCharacterElements elements, Texture2D texture) {
        elements.SetImageIfAppropriate(texture);
    }
}
