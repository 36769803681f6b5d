/*
 * Holds the store catalog as a repeated StoreItem list under tag 1 and a version string under tag
 * 2. Its layout matches StoreResponse tag for tag, so bytes written from either type decode into
 * the other.
 */
namespace Protos
{
  /// <summary>
  /// The store catalog and its version.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Store")]
  public class Store : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each item is appended as it is read, so an empty catalog reads back as an empty list rather
    /// than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.StoreItem> _storeItem = new global::System.Collections.Generic.List<Protos.StoreItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"store_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.StoreItem> StoreItem
    {
      get { return _storeItem; }
    }
    /// <summary>
    /// An empty version equals the default and is omitted from the output.
    /// </summary>
    private string _storeVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"store_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StoreVersion
    {
      get { return _storeVersion; }
      set { _storeVersion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
