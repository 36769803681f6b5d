/*
 * Manages a fixed list of squad slots, of which only the first NumberOfUnlockedSquads can be read,
 * set or selected. SetNumberOfSquadSlots has to run before most other members, because the list is
 * null until it creates one empty SquadDO per slot. The selected squad index is stored in
 * LocalPrefs and read back lazily. Events announce changes to the selection and to the unlocked
 * count. The cost and unlock level of the next slot come from the player's tables, indexed by the
 * current unlocked count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class SquadCollectionDO : DomainObject
{
    public enum SlotUnlockMethodType
    {
        Initialization,
        Purchase,
        LevelUp,
    }

    const string SELECTED_SQUAD_INDEX_KEY = "SELECTED_SQUAD_INDEX_KEY";

    /// <summary>
    /// Null when the object is built through the parameterless constructor; the next slot's cost
    /// and unlock level then report -1.
    /// </summary>
    readonly PlayerDO _player;

    List<SquadDO> _squads; // Currently defining as our "Total size" list

    int _numberOfUnlockedSquads;

    /// <summary>
    /// -1 means the index has not yet been read from LocalPrefs.
    /// </summary>
    int _selectedSquadIndex = -1;

    public event Action SelectedSquadChanged;
    public event Action<int, SlotUnlockMethodType> NumberOfSlotsChanged;

    public SquadCollectionDO(PlayerDO player)
    {
        _player = player;
    }

    // Required for Protobuf deserialization
    public SquadCollectionDO() : this(null)
    {
    }

    public void SetNumberOfSquadSlots(int numberSquadSlots)
    {
        // Replaces any existing list and leaves the unlocked count unchanged.
        _squads = new List<SquadDO>(numberSquadSlots);

        for(int i = 0; i < numberSquadSlots; i++)
        {
            _squads.Add(new SquadDO());
        }
    }

    //Because of how SquadCollection is defined (Backed by both saving & defaults), this is being implemented to shallow clone
    public void BackupSquads()
    {
        m_backupSquads.Clear();
        foreach (SquadDO squad in _squads)
        {
            m_backupSquads.Add(new SquadDO(squad));
        }
    }

    //Because of how SquadCollection is defined (Backed by both saving & defaults), this is being implemented to shallow clone
    public void RestoreSquads()
    {
        _squads.Clear();
        // The backed-up objects themselves go back into the list, so later edits to these squads
        // also change the backup until BackupSquads runs again.
        _squads.AddRange(m_backupSquads);
    }

    List<SquadDO> m_backupSquads = new List<SquadDO>();

    public int CostOfNextSquadSlot
    {
        get
        {
            if(_player == null)
            {
                return -1;
            }

            // Example: with 4 slots and 2 unlocked, this returns SquadSlotCosts[2], the cost of
            // the third slot. With all 4 unlocked it returns -1.
            return CanUnlockMoreSlots ? _player.SquadSlotCosts[_numberOfUnlockedSquads] : -1;
        }
    }

    public bool CanUnlockMoreSlots
    {
        get { return NumberOfUnlockedSquads < _squads.Count; }
    }

    public int UnlockLevelOfNextSquadSlot
    {
        get
        {
            if(_player == null)
            {
                return -1;
            }

            return CanUnlockMoreSlots ? _player.SquadSlotLevels[NumberOfUnlockedSquads] : -1;
        }
    }

    public IEnumerable<Protos.Squad> GetSquadProtos()
    {
        List<Protos.Squad> squadProtos = new List<Protos.Squad>();

        for(int i = 0; i < _squads.Count; i++)
        {
            if(_squads[i] != null)
            {
                Protos.Squad squadProto = _squads[i].GetSquadProto();
                // SquadIndex keeps the slot position, so skipped null slots leave gaps in the
                // indices.
                squadProto.SquadIndex = i;
                squadProtos.Add(squadProto);
            }
        }

        return squadProtos;
    }

    public bool IsInAnySquad(UnitDO unit)
    {
        foreach(var squad in _squads)
        {
            if(squad == null)
            {
                continue;
            }

            if(squad.IsUnitInSquad(unit))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsInAnySquad(UnitDefinitionDO unit)
    {
        foreach(var squad in _squads)
        {
            if(squad == null)
            {
                continue;
            }

            if(squad.IsUnitInSquad(unit))
            {
                return true;
            }
        }

        return false;
    }

    public void ClearAllCellsInSquads()
    {
        foreach (var squad in _squads)
        {
            if(squad == null)
            {
                continue;
            }

            squad.ClearCells();
        }
    }

    public SquadDO GetSquadAtIndex(int index)
    {
        // Passing false suppresses the warning. Locked or out-of-range slots give null.
        return IsInsideOfSquadBounds(index, false) ? _squads[index] : null;
    }

    public void SetSquadAtIndex(int index, SquadDO squad)
    {
        if(!IsInsideOfSquadBounds(index))
        {
            return;
        }

        // Change is raised only when a different instance is stored; re-assigning the same
        // reference raises nothing.
        if(!ReferenceEquals(_squads[index], squad))
        {
            Change();
        }

        _squads[index] = squad;
    }

    private bool IsInsideOfSquadBounds(int index, bool assertInBounds = true)
    {
        // The upper bound is the unlocked count, not the slot total: with 4 slots and 2 unlocked,
        // index 2 is rejected.
        if(index < 0 || index >= NumberOfUnlockedSquads)
        {
            if(assertInBounds)
            {
                Log.Warning("Index is out of bounds, " + index);
            }

            return false;
        }

        return true;
    }

    public void SelectMainSquad()
    {
        SetCurrentSelectedSquad(0);
    }

    public int NumberOfUnlockedSquads
    { 
        get { return _numberOfUnlockedSquads; }
    }

    public SquadDO CurrentSquad
    {
        get
        {
            // If the saved index is no longer among the unlocked slots, this logs a warning and
            // returns null.
            return IsInsideOfSquadBounds(CurrentSquadIndex) ? _squads[CurrentSquadIndex] : null;
        }
    }

    public SquadDO MainSquad
    {
        get
        {
            return IsInsideOfSquadBounds(0) ? _squads[0] : null;
        }
    }

    public void SetCurrentSelectedSquad(int clickedIndex)
    {
        // Out-of-range or already-selected indices return early, so SelectedSquadChanged fires
        // only on a real change.
        if(!IsInsideOfSquadBounds(clickedIndex) || clickedIndex == CurrentSquadIndex)
        {
            return;
        }

        CurrentSquadIndex = clickedIndex;

        // Stored under the same key that the CurrentSquadIndex getter reads back.
        Injector.Instance.Get<LocalPrefs>().SetInt(SELECTED_SQUAD_INDEX_KEY, CurrentSquadIndex, true);

        if(SelectedSquadChanged != null)
        {
            SelectedSquadChanged();
        }
    }

    public void SetNumberOfUnlockedSquads(int numberOfSquds, SlotUnlockMethodType unlockType)
    {
        // Accepts 0 up to the slot total inclusive; with 4 slots, 5 is rejected with an error log.
        if(numberOfSquds < 0 || numberOfSquds > _squads.Count)
        {
            Log.Error("Not able to set the number of unlocked squads to " + numberOfSquds);
            return;
        }

        // Change and NumberOfSlotsChanged fire only when the count actually differs.
        if(_numberOfUnlockedSquads != numberOfSquds)
        {
            _numberOfUnlockedSquads = numberOfSquds;
            Change();

            if(NumberOfSlotsChanged != null)
            {
                NumberOfSlotsChanged(numberOfSquds, unlockType);
            }
        }
    }

    public int CurrentSquadIndex
    {
        get
        {
            if(_selectedSquadIndex == -1)
            {
                // Falls back to 0, the main squad, when nothing has been saved.
                _selectedSquadIndex = Injector.Instance.Get<LocalPrefs>().GetInt(SELECTED_SQUAD_INDEX_KEY, 0);
            }

            return _selectedSquadIndex;
        }
        private set
        {
            // Going to handle saving elsewhere for now.
            _selectedSquadIndex = value;
        }
    }

    public int MaxSquadSlots
    {
        // Counts locked slots too.
        get
        {
            return _squads.Count;
        }
    }
}
