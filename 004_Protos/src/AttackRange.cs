/*
 * Describes one band of ranks with four ints in a protobuf-net message: an inclusive start and end
 * under tags 1 and 2, and two range amounts under tags 3 and 4. Every field is varint-encoded and
 * left out when it is 0.
 */
namespace Protos
{
  /// <summary>
  /// A band of ranks and how far above or below it a player may attack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackRange")]
  public class AttackRange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read as inclusive bounds, start 11 and end 20 cover ten ranks (20 - 11 + 1). This type does
    /// not check that start is at most end.
    /// </summary>
    private int _startInclusive = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_inclusive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int StartInclusive
    {
      get { return _startInclusive; }
      set { _startInclusive = value; }
    }
    private int _endInclusive = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_inclusive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EndInclusive
    {
      get { return _endInclusive; }
      set { _endInclusive = value; }
    }
    /// <summary>
    /// A 0 equals the DefaultValue and is not sent, so an absent range and a zero range look the
    /// same to a reader.
    /// </summary>
    private int _absoluteRange = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"absolute_range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AbsoluteRange
    {
      get { return _absoluteRange; }
      set { _absoluteRange = value; }
    }
    /// <summary>
    /// A negative value is allowed by the int type, but TwosComplement encodes it in ten bytes.
    /// </summary>
    private int _relativeRange = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"relative_range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RelativeRange
    {
      get { return _relativeRange; }
      set { _relativeRange = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
