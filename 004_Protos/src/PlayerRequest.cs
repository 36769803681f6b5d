/*
 * Sends options for fetching the player: three bools, a unit definition list string and a store
 * platform enum. Tags 3 and 5 have no member here, so values arriving under them end up in the
 * extension object rather than being dropped. Every member is optional and is skipped when it
 * holds its default.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the player record; flags choose a reset and what is included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRequest")]
  public class PlayerRequest : global::ProtoBuf.IExtensible
  {
    private bool _supportPveGrind = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"support_pve_grind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool SupportPveGrind
    {
      get { return _supportPveGrind; }
      set { _supportPveGrind = value; }
    }
    /// <summary>
    /// Defaults to false and is written only when true, so a plain request never carries this flag.
    /// </summary>
    private bool _hardReset = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hard_reset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool HardReset
    {
      get { return _hardReset; }
      set { _hardReset = value; }
    }
    /// <summary>
    /// A single string rather than a repeated field; this class does not parse whatever list it
    /// holds.
    /// </summary>
    private string _unitDefList = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unit_def_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitDefList
    {
      get { return _unitDefList; }
      set { _unitDefList = value; }
    }
    /// <summary>
    /// The field starts at StorePlatform.DEV and DefaultValue names the same value, so a DEV
    /// request sends no platform at all, and a receiver decoding with this class gets DEV back.
    /// </summary>
    private Protos.StorePlatform _storePlatform = Protos.StorePlatform.DEV;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"store_platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.StorePlatform.DEV)]
    public Protos.StorePlatform StorePlatform
    {
      get { return _storePlatform; }
      set { _storePlatform = value; }
    }
    private bool _combined = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"combined", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Combined
    {
      get { return _combined; }
      set { _combined = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
