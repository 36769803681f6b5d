/*
 * Names the one piece of gear to sell by its string id under tag 1.
 */
namespace Protos
{
  /// <summary>
  /// Sells one piece of gear.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellGearRequest")]
  public class SellGearRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No initializer, so it is null until set, unlike the empty-string defaults elsewhere;
    /// protobuf-net writes nothing for null, and a request read without tag 1 keeps null.
    /// </summary>
    private string _gearId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gear_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GearId
    {
      get { return _gearId; }
      set { _gearId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
