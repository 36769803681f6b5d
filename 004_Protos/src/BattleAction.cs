/*
 * Models one step of a battle replay as a protobuf-net message with seven numbered fields: the
 * unit, ability and action ids as strings, two flags, a list of StatusAilments enum values and a
 * list of Target messages. Strings and flags left at "" or false are not sent and read back the
 * same. The two lists are created once with the object and filled in place by the deserializer.
 */
namespace Protos
{
  /// <summary>
  /// One action in a battle replay: the acting unit, its ability, the targets hit and the ailments
  /// dealt.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleAction")]
  public class BattleAction : global::ProtoBuf.IExtensible
  {
    private string _unitId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    private string _abilityId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ability_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AbilityId
    {
      get { return _abilityId; }
      set { _abilityId = value; }
    }
    private readonly global::System.Collections.Generic.List<Protos.StatusAilments> _ailment = new global::System.Collections.Generic.List<Protos.StatusAilments>();
    /// <summary>
    /// The enum list is written as varints, one tagged entry per element because IsPacked is not
    /// set; a value such as 2 takes one byte after its key (3 &lt;&lt; 3) | 0 = 24.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"ailment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<Protos.StatusAilments> Ailment
    {
      get { return _ailment; }
    }
    /// <summary>
    /// Each Target is written as its own length-prefixed submessage under field 4, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Target> _target = new global::System.Collections.Generic.List<Protos.Target>();
    [global::ProtoBuf.ProtoMember(4, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Target> Target
    {
      get { return _target; }
    }
    private bool _crit = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Crit
    {
      get { return _crit; }
      set { _crit = value; }
    }
    private string _actionId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"action_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ActionId
    {
      get { return _actionId; }
      set { _actionId = value; }
    }
    /// <summary>
    /// Booleans are varints 0 or 1; with DefaultValue(false), only true is ever written.
    /// </summary>
    private bool _replayAttack = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"replay_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ReplayAttack
    {
      get { return _replayAttack; }
      set { _replayAttack = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
