/*
 * Sends the platform whose catalog is wanted as the only field, an enum varint under tag 1. DEV is
 * both the initializer and the DefaultValue, so a request for DEV is an empty message, and an
 * empty message reads back as DEV.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the store catalog of the given store platform.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreRequest")]
  public class StoreRequest : global::ProtoBuf.IExtensible
  {
    private Protos.StorePlatform _storePlatform = Protos.StorePlatform.DEV;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"store_platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.StorePlatform.DEV)]
    public Protos.StorePlatform StorePlatform
    {
      get { return _storePlatform; }
      set { _storePlatform = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
