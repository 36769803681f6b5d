/*
 * A protobuf-net message pairing a nexus event's string id with an inventory item id and quantity
 * at tags 1 to 3. Each property only stores and returns its private field.
 */
namespace Protos
{
  /// <summary>
  /// Unlocks a nexus event with an inventory item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockNexusEventRequest")]
  public class UnlockNexusEventRequest : global::ProtoBuf.IExtensible
  {
    private string _nexusEventId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nexus_event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string NexusEventId
    {
      get { return _nexusEventId; }
      set { _nexusEventId = value; }
    }
    private int _invItemId = default(int);
    /// <summary>
    /// Zero ids and quantities equal their DefaultValue and are not written. A receiver therefore
    /// cannot tell 0 from a field that was never set, and a negative value costs ten varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inv_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InvItemId
    {
      get { return _invItemId; }
      set { _invItemId = value; }
    }
    private int _invItemQty = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inv_item_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InvItemQty
    {
      get { return _invItemQty; }
      set { _invItemQty = value; }
    }
    /// <summary>
    /// Keeps unrecognised fields read from the sender, so re-serializing this object writes them
    /// back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
