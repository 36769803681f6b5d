/*
 * When asking for metadata, sends the client's specs as a single nested ClientSpecs message in
 * field 1.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the server's metadata (versions, asset paths, settings) for this client.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MetadataRequest")]
  public class MetadataRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// If left null, the field is not written and the request carries no specs, so the receiver
    /// sees the field as absent.
    /// </summary>
    private Protos.ClientSpecs _clientSpecs = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"client_specs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.ClientSpecs ClientSpecs
    {
      get { return _clientSpecs; }
      set { _clientSpecs = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
