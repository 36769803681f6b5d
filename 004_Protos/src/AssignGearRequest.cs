/*
 * Names one unit and one gear definition as two string fields of a protobuf-net message, under
 * tags 1 and 2.
 */
namespace Protos
{
  /// <summary>
  /// Equips gear on one unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AssignGearRequest")]
  public class AssignGearRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both strings start at their DefaultValue and are left out while they keep it, so a request
    /// without a unit id sends only the gear id.
    /// </summary>
    private string _unitId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    private string _gearId = "";
    /// <summary>
    /// The definition id of the gear to equip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gear_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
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
