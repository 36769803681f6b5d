/*
 * Describes a finished battle in enough detail to play it back: both sides' squads, units and
 * runes, the ordered list of actions, per-unit battle data, and the final outcome with its reason.
 * Repeated data live in get-only lists that protobuf-net fills by appending one element each time
 * the tag occurs. A decoded instance therefore always has non-null lists, though they may be
 * empty. BattleReplayResponse carries one of these as its payload.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReplay")]
  public class BattleReplay : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The lists are readonly and created up front. Callers add to them instead of assigning, and
    /// decoding into an existing instance appends to whatever is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Unit> _allyUnit = new global::System.Collections.Generic.List<Unit>();
    private readonly global::System.Collections.Generic.List<Unit> _enemyUnit = new global::System.Collections.Generic.List<Unit>();
    /// <summary>
    /// Elements keep the order in which they appear on the wire, so actions come back in the order
    /// they were written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleAction> _action = new global::System.Collections.Generic.List<BattleAction>();
    /// <summary>
    /// Squad references default to null and are written only when set.
    /// </summary>
    private Squad _allySquad;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ally_squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Squad))]
    public Squad AllySquad
    {
      get { return _allySquad; }
      set { _allySquad = value; }
    }
    /// <summary>
    /// Repeated fields have no IsRequired or DefaultValue. An empty list writes nothing, and
    /// decoding one simply leaves the list empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"ally_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Unit> AllyUnit
    {
      get { return _allyUnit; }
    }
  
    private Squad _enemySquad;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enemy_squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Squad))]
    public Squad EnemySquad
    {
      get { return _enemySquad; }
      set { _enemySquad = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"enemy_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Unit> EnemyUnit
    {
      get { return _enemyUnit; }
    }
  
    [global::ProtoBuf.ProtoMember(5, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleAction> Action
    {
      get { return _action; }
    }
  
    /// <summary>
    /// Uses the same LOSS default as BattleRecord, so a loss is omitted from the wire here as well.
    /// </summary>
    private Outcome _outcome = Outcome.LOSS;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"outcome", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(Outcome.LOSS)]
    public Outcome Outcome
    {
      get { return _outcome; }
      set { _outcome = value; }
    }
    private OutcomeReason _outcomeReason;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"outcome_reason", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(OutcomeReason.DEATH)]
    public OutcomeReason OutcomeReason
    {
      get { return _outcomeReason; }
      set { _outcomeReason = value; }
    }
    /// <summary>
    /// The ally side's runes use tag 8 and the enemy's use tag 9. The two lists hold the same type,
    /// so only the tag tells them apart.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Rune> _rune = new global::System.Collections.Generic.List<Rune>();
    [global::ProtoBuf.ProtoMember(8, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Rune> Rune
    {
      get { return _rune; }
    }

    private readonly global::System.Collections.Generic.List<Rune> _enemyRune = new global::System.Collections.Generic.List<Rune>();
    [global::ProtoBuf.ProtoMember(9, Name=@"enemy_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Rune> EnemyRune
    {
      get { return _enemyRune; }
    }

    /// <summary>
    /// Tag 10 here, while the same-named list in BattleResult uses tag 46. Copying between the two
    /// types must map by property, not by tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UnitBattleData> _unitBattleData = new global::System.Collections.Generic.List<UnitBattleData>();
    [global::ProtoBuf.ProtoMember(10, Name=@"unit_battle_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitBattleData> UnitBattleData
    {
      get { return _unitBattleData; }
    }

    /// <summary>
    /// Stores fields with undeclared tags so they are kept when the replay is re-encoded.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
