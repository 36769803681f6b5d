/*
 * One roster slot in a conflict squad panel, serializable so its widgets can be assigned in the
 * inspector. ConfigureForLoadingPhase stores the slot data that SetImageIfAppropriate later
 * checks.
 */
using iGUI;
using UnityEngine;

[System.Serializable]
public class RosterCharacterElements {
    public iGUIContainer Container;
    public iGUIImage UnitImage;
    public iGUIImage FortifyImage;
    public iGUILabel LevelLabel;
    public iGUICGProgressBar ProgressBar;

    private LoginPopupView.ConflictResolutionSquadSlotData _slotData;

    public void ConfigureForLoadingPhase(LoginPopupView.ConflictResolutionSquadSlotData slotData) {
        _slotData = slotData;
        if (_slotData == null) {
            Container.enabled = false;
            return;
        }

        Container.enabled = true;
        FortifyImage.enabled = _slotData.fortified;
        LevelLabel.label.text = _slotData.level.ToString();
        // Progress runs on a 0 to 1 scale using the slot's currentLevelProgress.
        ProgressBar.SetProgress(0, 1, _slotData.currentLevelProgress);
        Container.refreshRect();
    }

    public void SetImageIfAppropriate(Texture2D texture) {
        // A texture is used only when its name equals the slot's icon. Before configuration, or
        // for an empty slot, every texture is ignored.
        if (_slotData != null && _slotData.icon.Equals(texture.name)) {
            UnitImage.image = texture;
        }
    }
}
