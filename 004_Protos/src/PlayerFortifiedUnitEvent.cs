/*
 * Records one fortify or unfortify action as six members: the acting player, the parent unit, a
 * list of removed unit strings, a timestamp, a direction flag and a cost. The nested Player and
 * ParentUnit are null until set, so a sender fills them in before serialising, while the list
 * always exists. All members are optional on the wire, and values equal to their defaults are left
 * out.
 */
namespace Protos
{
  /// <summary>
  /// Analytics event: the player fortified or unfortified a unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerFortifiedUnitEvent")]
  public class PlayerFortifiedUnitEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default; when it is left null, no player data is written at all.
    /// </summary>
    private Protos.EventPlayer _player = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.EventPlayer Player
    {
      get { return _player; }
      set { _player = value; }
    }
    private Protos.Unit _parentUnit = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"parent_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Unit ParentUnit
    {
      get { return _parentUnit; }
      set { _parentUnit = value; }
    }
    /// <summary>
    /// Plain strings with one wire entry per item, kept in the order they were added through encode
    /// and decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _unitsRemoved = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"units_removed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> UnitsRemoved
    {
      get { return _unitsRemoved; }
    }
    /// <summary>
    /// Sent as a signed 64-bit varint; this class does not fix the unit of the value.
    /// </summary>
    private long _timestamp = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    /// <summary>
    /// False is the default and is not written, so this field appears on the wire only when it is
    /// true.
    /// </summary>
    private bool _isUnfortify = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_unfortify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsUnfortify
    {
      get { return _isUnfortify; }
      set { _isUnfortify = value; }
    }
    /// <summary>
    /// A cost of 0 is not written; the type allows negative costs, but each one takes ten bytes for
    /// the value.
    /// </summary>
    private int _cost = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
