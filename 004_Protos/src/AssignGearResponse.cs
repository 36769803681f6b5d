/*
 * Reports a gear assignment as a protobuf-net message, with a required response code under tag 1,
 * the updated unit under tag 2 and the used gear's id under tag 3.
 */
namespace Protos
{
  /// <summary>
  /// Result of equipping gear: the unit as it now stands and the gear taken from the gear list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AssignGearResponse")]
  public class AssignGearResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// IsRequired is true and there is no DefaultValue, so the code is written on every serialize,
    /// even when it holds the enum's zero value.
    /// </summary>
    private Protos.GearResponseCode _responseCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GearResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    /// <summary>
    /// Null when not set; a null unit is left out of the output, so readers must check it before
    /// use.
    /// </summary>
    private Protos.Unit _unit = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Unit Unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    /// <summary>
    /// A gear id equal to its DefaultValue is not written, and it reads back as that initial value,
    /// never null.
    /// </summary>
    private string _gearUsed = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gear_used", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GearUsed
    {
      get { return _gearUsed; }
      set { _gearUsed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
