/*
 * Holds the one unit id that a client sends to evolve a unit, serialized by protobuf-net under tag
 * 1.
 */
namespace Protos
{
  /// <summary>
  /// Evolves one unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvoUpgradeUnitRequest")]
  public class EvoUpgradeUnitRequest : global::ProtoBuf.IExtensible
  {
    private string _unitId = "";
    /// <summary>
    /// Starts as the empty string, and because of the DefaultValue of "", an empty id is not
    /// written, so the receiver sees the field as absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
