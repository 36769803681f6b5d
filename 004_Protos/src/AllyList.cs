/*
 * Holds the player's ally entries and a size limit as a protobuf-net message, with the repeated
 * allies under tag 1 and the limit under tag 2.
 */
namespace Protos
{
  /// <summary>
  /// The player's allies and how many the list may hold.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllyList")]
  public class AllyList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never null. An empty list writes nothing under tag 1, and reading appends each ally in the
    /// order received.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Ally> _ally = new global::System.Collections.Generic.List<Protos.Ally>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ally", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Ally> Ally
    {
      get { return _ally; }
    }
    /// <summary>
    /// Written as a varint. A value of 0 equals the DefaultValue and is skipped, so a reader can't
    /// tell 0 from an absent field, and no code here checks the list count against it.
    /// </summary>
    private int _maxSize = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxSize
    {
      get { return _maxSize; }
      set { _maxSize = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
