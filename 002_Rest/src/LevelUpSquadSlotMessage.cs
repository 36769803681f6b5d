/*
 * Level-up message for one squad slot, shown only when that slot was unlocked through level-up.
 * Start subscribes to the slot-count and slot-level change events, and OnDestroy unsubscribes from
 * them. One handler sets Level from the slot's unlock level, and the other records how the slot
 * was unlocked.
 */
using UnityEngine;

public class LevelUpSquadSlotMessage : LevelUpTutorialMessage
{
  [SerializeField] int _squadSlotIndex = -1;

  bool _unlockedByLevelUp = false;

  void Awake()
  {
    if( _domain == null)
    {
      _domain = Injector.Instance.Get<Domain>();
    }
  }

  void Start()
  {
    if( _domain == null)
    {
      return;
    }
    _domain.Execute( domain =>
    {
      domain.Squads.NumberOfSlotsChanged += HandleNumberOfSquadSlotsChanged;
      domain.Player.SquadSlotLevelsChanged += UpdateSquadSlotsPlayerLevelUnlock;
    } );
  }

  /// <summary>
  /// An index outside the slot-level array sets Level to -1, so no player level of zero or more can
  /// match.
  /// </summary>
  void UpdateSquadSlotsPlayerLevelUnlock()
  {
    int[] squadSlotLevels = _domain.Player.SquadSlotLevels;

    if( _squadSlotIndex >= 0 && _squadSlotIndex < squadSlotLevels.Length )
    {
      Level = squadSlotLevels[ _squadSlotIndex ];
    }
    else
    {
      Level = -1;
    }
  }

  void OnDestroy()
  {
    if( _domain == null)
    {
      return;
    }
    _domain.Execute( domain =>
    {
      domain.Squads.NumberOfSlotsChanged -= HandleNumberOfSquadSlotsChanged;
      domain.Player.SquadSlotLevelsChanged -= UpdateSquadSlotsPlayerLevelUnlock;
    } );
  }

  void HandleNumberOfSquadSlotsChanged( int numberOfSlots, SquadCollectionDO.SlotUnlockMethodType unlockMethod )
  {
    // Only the newest slot counts: with three slots, the handler acts only when the index is 2.
    if( _squadSlotIndex != numberOfSlots - 1 )    // teamSlots are zero-indexed
    {
      return;
    }

    _unlockedByLevelUp = ( unlockMethod == SquadCollectionDO.SlotUnlockMethodType.LevelUp );
  }

  public override bool CanBeDisplayed(int playerLevel)
  {
    return _unlockedByLevelUp && base.CanBeDisplayed( playerLevel );
  }
}
