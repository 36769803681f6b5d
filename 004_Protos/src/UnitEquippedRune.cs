/*
 * Carries one equipped rune's data as a protobuf-net message: two strings for the buff type and
 * its icons plus an integer buff amount, each a plain settable property over a private field.
 * Fields read from the wire that this class does not declare are kept in an extension object.
 */
namespace Protos
{
  /// <summary>
  /// A rune a unit in battle has equipped: its buff and icons.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitEquippedRune")]
  public class UnitEquippedRune : global::ProtoBuf.IExtensible
  {
    private string _buffType = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BuffType
    {
      get { return _buffType; }
      set { _buffType = value; }
    }
    private int _buffValue = default(int);
    /// <summary>
    /// Written as a plain varint, so a negative value takes ten bytes on the wire. A value of 0
    /// matches DefaultValue and is left out entirely, so a reader sees 0 whether it was sent or
    /// not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int BuffValue
    {
      get { return _buffValue; }
      set { _buffValue = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _buffTypeIcon = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_type_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BuffTypeIcon
    {
      get { return _buffTypeIcon; }
      set { _buffTypeIcon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Lazily creates the store for fields this class does not know, so they survive a read
    /// followed by a re-write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
