/*
 * Describes a battle scene entry as a name and two ints, all optional protobuf-net fields that
 * default to "" or 0 and are omitted at those values.
 */
namespace Protos
{
  /// <summary>
  /// A battle scene and how often it is picked from the given PVE step on.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleEnvironment")]
  public class BattleEnvironment : global::ProtoBuf.IExtensible
  {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _weight = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 100 takes one byte, 300 takes two (0xAC
    /// 0x02), and any negative value takes ten, because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
    private int _minPveStep = default(int);
    /// <summary>
    /// A MinPveStep of 0 is not sent, so on the wire it looks the same as a value that was never
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_pve_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MinPveStep
    {
      get { return _minPveStep; }
      set { _minPveStep = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
