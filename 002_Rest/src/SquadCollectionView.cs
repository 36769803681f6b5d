/*
 * Keeps a row of squad slot radio buttons and a matching row of locked buttons in step with a
 * bound SquadCollectionDO. BindTo moves the subscriptions for selection and slot-count changes
 * from the old collection to the new one, then refreshes both states at once. Each refresh walks
 * the slot array by index, so the unlocked and locked arrays must line up index for index. Clicks
 * on unlocked slots are turned into a slot index and raised through SquadButtonClicked; clicks on
 * locked slots raise SquadButtonLockedClicked. Passive and _makeEmptySlotsPassive together decide
 * which slot buttons are made passive.
 */
using System;
using UnityEngine;

public class SquadCollectionView : MonoBehaviour
{
    [SerializeField]
    private iGUIRadioButton[] _squadSlotButtons;
    [SerializeField]
    private iGUI.iGUIButton[] _squadSlotButtonsLocked;
    [SerializeField]
    private iGUI.iGUIListBox _squadSlotList;
    public event Action<int> SquadButtonClicked;
    public event Action SquadButtonLockedClicked;

    [SerializeField]
    private bool _makeEmptySlotsPassive;

    private SquadCollectionDO _boundItem;

    private bool _passive;
    public bool Passive
    {
        get { return _passive; }
        set
        {
            // Returning early on an unchanged value avoids walking every button again.
            if (_passive == value)
                return;

            _passive = value;

            for (int i = 0; i < _squadSlotButtons.Length; i++)
            {
                if (_squadSlotButtons[i] == null)
                    continue;

                if (_boundItem != null)
                {
                    // A slot counts as empty when the collection has no squad at that index or the
                    // squad reports IsEmpty. With _makeEmptySlotsPassive set, such slots stay
                    // passive even after Passive goes back to false.
                    bool squadEmpty = _boundItem.GetSquadAtIndex(i) == null || _boundItem.GetSquadAtIndex(i).IsEmpty;
                    _squadSlotButtons[i].passive = value || (_makeEmptySlotsPassive && squadEmpty);
                }
                else
                {
                    _squadSlotButtons[i].passive = value;
                }
            }

            // Locked buttons follow Passive directly, whatever the squad contents.
            foreach (var button in _squadSlotButtonsLocked)
            {
                button.passive = value;
            }
        }
    }

    private void Awake()
    {
        foreach (var button in _squadSlotButtons)
        {
            button.clickCallback = HandleSquadButtonClicked;
            button.label.tooltip = LocalizationManager.Instance.Localize("HOVER_SQUAD_UNLOCKED_1");
            button.SetOtherButtons(_squadSlotButtons);
        }

        foreach (var button in _squadSlotButtonsLocked)
        {
            button.clickCallback = HandleSquadButtonLockedClicked;
            button.label.tooltip = LocalizationManager.Instance.Localize("HOVER_SQUAD_LOCKED_1");
        }
    }


    public void BindTo(SquadCollectionDO squads)
    {
        // Unsubscribes from the previous collection before subscribing to the new one, so
        // rebinding does not leave handlers attached to an old collection.
        if (_boundItem != null)
        {
            _boundItem.SelectedSquadChanged -= UpdateActiveSquadSlot;
            _boundItem.NumberOfSlotsChanged -= UpdateUnlockedSquadSlots;
        }

        _boundItem = squads;

        if (_boundItem != null)
        {
            _boundItem.SelectedSquadChanged += UpdateActiveSquadSlot;
            _boundItem.NumberOfSlotsChanged += UpdateUnlockedSquadSlots;
        }

        // With null, the view is only detached and the buttons keep their last state.
        if(_boundItem == null)
            return;

        UpdateActiveSquadSlot();
        UpdateUnlockedSquadSlots(squads.NumberOfUnlockedSquads, SquadCollectionDO.SlotUnlockMethodType.Initialization);
    }

    public void ClearBoundItem()
    {
        BindTo(null);
    }

    private void UpdateUnlockedSquadSlots(int numberOfSquds, SquadCollectionDO.SlotUnlockMethodType unlockMethod)
    {
        if (_boundItem == null)
        {
            Debug.LogError("Not able to update the number of unlocked squad slots, bound item is null");
            return;
        }

        for (int i = 0; i < _squadSlotButtons.Length; i++)
        {
            // The unlocked state comes from the bound item's NumberOfUnlockedSquads. For example,
            // with 5 slots and 3 unlocked, indices 0–2 show the radio button and indices 3–4 show
            // the locked button.
            var squad = _boundItem.GetSquadAtIndex(i);
            ToggleSquadSlotButtonAvailableStatus(i, squad != null && !squad.IsEmpty);
            ToggleSquadSlotButtonLockStatus(i, i < _boundItem.NumberOfUnlockedSquads);
        }
    }

    private void UpdateActiveSquadSlot()
    {
        if (_boundItem == null)
        {
            Debug.LogError("Not able to update the active squad slot, bound item is null");
            return;
        }

        for (int i = 0; i < _squadSlotButtons.Length; i++)
        {
            if (_squadSlotButtons[i] != null)
            {
                // Only the slot matching CurrentSquadIndex is made active. If that index is
                // outside the array, no slot is active.
                _squadSlotButtons[i].Active = (_boundItem.CurrentSquadIndex == i);
            }
        }
    }

    private void ToggleSquadSlotButtonLockStatus(int index, bool unlocked)
    {
        if (index < 0 || index >= _squadSlotButtons.Length)
        {
            Log.Error("The squad slot button index is out of range " + index, null);
            return;
        }
        _squadSlotButtons[index].setEnabled(unlocked);
        _squadSlotButtonsLocked[index].setEnabled(!unlocked);
    }

    private void ToggleSquadSlotButtonAvailableStatus(int index, bool available)
    {
        if (index < 0 || index >= _squadSlotButtons.Length)
        {
            Log.Error("The squad slot button index is out of range " + index, null);
            return;
        }

        // Same rule as the Passive setter: a global Passive overrides everything, otherwise empty
        // slots are passive only when _makeEmptySlotsPassive is set.
        _squadSlotButtons[index].passive = _passive || (!available && _makeEmptySlotsPassive);
    }

    private void HandleSquadButtonClicked(iGUI.iGUIElement element)
    {
        var button = element as iGUIRadioButton;

        // IndexOf returns -1 for any element that is not one of the slot buttons.
        int squadIndex = Array.IndexOf(_squadSlotButtons, button);
        if (squadIndex == -1)
        {
            Log.Error("Not able to determine the index of the clicked button", null);
            return;
        }

        // Clears Active on every other slot before raising the event, so only one slot stays
        // selected.
        foreach (var b in _squadSlotButtons)
        {
            if (b != button)
            {
                b.Active = false;
            }
        }
        if (SquadButtonClicked != null)
        {
            // The sound and the event both depend on having a subscriber. The click sound is
            // skipped while the FTUE manager reports it is overriding input, but the event is
            // still raised.
            if (!FTUEManager.IsInitialized || !FTUEManager.Instance.IsFtueOverridingInput())
                AudioPoolSystem.Instance.PlayUIButtonClick();

            SquadButtonClicked(squadIndex);
        }
    }

    private void HandleSquadButtonLockedClicked(iGUI.iGUIElement element)
    {
        if (SquadButtonLockedClicked != null)
        {
            if (!FTUEManager.IsInitialized || !FTUEManager.Instance.IsFtueOverridingInput())
                AudioPoolSystem.Instance.PlayUIErrorSound();

            SquadButtonLockedClicked();
        }
    }

    public void ScrollToSlot(int index)
    {
        Vector2 maxScroll = _squadSlotList.GetMaxScrollPosition();
        // Maps the index onto a fraction of the full horizontal scroll. With 5 slots, index 0
        // gives 0, index 2 gives 0.5, and index 4 gives 1.
        float scrollPositionX = (float)index / (_squadSlotButtons.Length - 1);
        _squadSlotList.scrollToHorizontal(maxScroll.x * scrollPositionX, 1f);
    }

    public iGUI.iGUIButton GetSquadSlotButtonAtIndex(int index)
    {
        return _squadSlotButtons[index];
    }
}
