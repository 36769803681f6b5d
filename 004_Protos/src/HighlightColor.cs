/*
 * Holds a colour as three integer channels, which protobuf-net writes as fields 1 to 3, each as a
 * plain varint. A channel equal to 0 is not written, and a reader then gets 0 from the field
 * initializer.
 */
namespace Protos
{
  /// <summary>
  /// A colour as red, green and blue parts.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HighlightColor")]
  public class HighlightColor : global::ProtoBuf.IExtensible
  {
    private int _r = default(int);
    /// <summary>
    /// Channel values are not range-checked. For example, 255 takes two bytes (0xFF 0x01), while a
    /// negative value such as -1 becomes a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"r", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int R
    {
      get { return _r; }
      set { _r = value; }
    }
    private int _g = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"g", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int G
    {
      get { return _g; }
      set { _g = value; }
    }
    private int _b = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int B
    {
      get { return _b; }
      set { _b = value; }
    }
    /// <summary>
    /// Holds wire fields that no member maps to. Extensible.GetExtensionObject creates it only when
    /// protobuf-net asks with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
