/*
 * Returns a single Inventory message under tag 1, which stays null until it is set or decoded.
 */
namespace Protos
{
  /// <summary>
  /// The player's inventory after paying.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PayToContinueResponse")]
  public class PayToContinueResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because null is the default, an unset inventory is left out entirely, and callers must
    /// null-check Inventory after decoding.
    /// </summary>
    private Protos.Inventory _inventory = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Inventory Inventory
    {
      get { return _inventory; }
      set { _inventory = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
