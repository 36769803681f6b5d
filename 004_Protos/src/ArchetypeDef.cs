/*
 * Pairs a string id with a repeated list of slots in a protobuf-net message, with each slot
 * written as a nested message under tag 2 in list order.
 */
namespace Protos
{
  /// <summary>
  /// A fortify archetype: its id and the slots a unit of this archetype can fortify.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArchetypeDef")]
  public class ArchetypeDef : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id equal to its DefaultValue is not written, and a missing id reads back as the field
    /// initializer's value, never null.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Never null; slots go onto the wire in list order and are appended in that order when read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.ArchetypeSlot> _slot = new global::System.Collections.Generic.List<Protos.ArchetypeSlot>();
    [global::ProtoBuf.ProtoMember(2, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.ArchetypeSlot> Slot
    {
      get { return _slot; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
