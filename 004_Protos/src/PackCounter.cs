/*
 * Pairs a pack id string with an int count at tags 1 and 2, using the plain field-plus-property
 * layout that protobuf-net reads and writes.
 */
namespace Protos
{
  /// <summary>
  /// How many packs of one kind the player has opened.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PackCounter")]
  public class PackCounter : global::ProtoBuf.IExtensible
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Zero is the default and is skipped when sending, so a count of 0 and an absent count look
    /// the same to a receiver; a count of 5 is sent as the bytes 0x10 0x05.
    /// </summary>
    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
