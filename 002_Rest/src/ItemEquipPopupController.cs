/*
 * Two contracts for an item equip popup. The first is what the popup controller offers: rune
 * details, unapplied change checks, apply and cancel buttons, and squad button handling. The
 * second is what its parent implements to hear about popup visibility, rune changes, dragging and
 * locking, and to supply FTUE elements.
 */
using System;
using UnityEngine;

public interface IItemEquipPopupController
{
    void ShowRuneDetailsCard(RuneDO rune);
    bool IsShowingConfirmReplacementMessage();
    /// <summary>
    /// The outcome arrives through the bool callback rather than a return value.
    /// </summary>
    void CheckForUnappliedRuneChanges(bool showConfirmSaveDialog, Action<bool> callback);
    void ToggleApplyCancelButtonContainerEnabled(bool enabled);
    void RefreshRunesIfDirty(bool isSaveOccurring);

    void OnCloseDetails(iGUI.iGUIElement element);
    void OnSquadButtonClicked(int clickedIndex);
    void OnSquadButtonLockedClicked();
    void OnSelectedSquadChanged();
    /// <summary>
    /// Receives the new slot count and the SquadCollectionDO method by which the slots were
    /// unlocked.
    /// </summary>
    void HandleNumberOfSlotsChanged(int numberOfSlots, SquadCollectionDO.SlotUnlockMethodType unlockMethod);
}

public interface IItemEquipPopupParentController
{
    void OnItemEquipPopupViewShown();
    void OnItemEquipPopupViewHidden();
    void OnActivationButtonsShown(bool shown);
    void OnActiveRunesChanged();
    void OnStartedRuneDragging();
    void OnRefreshedDragPanel();
    void PlayRuneActivationFX();
    void OnToggleLockUI(bool isLocked);

    MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType);
    bool TriggerButtonEvent(FtueHighlightedElements elementType);

    void OnEquipPopupOccluded();
    void OnEquipPopupRevealed();
    void OnSquadButtonLockedClicked();
    void UpdateCurrentlyDisplayedSquad();
}
