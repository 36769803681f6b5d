/*
 * Declares the two protobuf-net message classes for the game data exchange. GameDataRequest has
 * two optional strings. GameDataResponse has many repeated nested messages, one optional
 * FortifyData and a repeated int list. The ProtoMember numbers here are the field numbers that
 * GameSerializer's Write overloads use. Optional strings keep a nullable backing field, so "never
 * set" and "set to empty" stay distinct; the Specified properties and the ShouldSerialize and
 * Reset methods report and clear that state. Both classes implement IExtensible and keep fields
 * they do not recognise in an extension object that is created on demand.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameDataRequest")]
  public partial class GameDataRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The getter falls back to an empty string when nothing is stored, so callers never see null.
    /// Assigning null clears presence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Version
    {
      get { return __pbn__Version ?? @""; }
      set { __pbn__Version = value; }
    }

    /// <summary>
    /// True whenever a value is stored, including an explicitly assigned empty string.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool VersionSpecified
    {
      get { return __pbn__Version != null; }
      // Changes state only when the requested flag differs from the current presence. Example:
      // with nothing stored, setting true stores the getter's empty string. With "abc" stored,
      // setting false drops it to null, and setting true again stores an empty string, not "abc".
      set { if (value == (__pbn__Version == null)) __pbn__Version = value ? this.Version : (string)null; }
    }
    /// <summary>
    /// protobuf-net and the component model find these methods by name. The value is serialized
    /// only while present, and Reset clears it.
    /// </summary>
    private bool ShouldSerializeVersion()  { return VersionSpecified; }
    private void ResetVersion()  { VersionSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DevicePlatform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string DevicePlatform
    {
      get { return __pbn__DevicePlatform ?? @""; }
      set { __pbn__DevicePlatform = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool DevicePlatformSpecified
    {
      get { return __pbn__DevicePlatform != null; }
      // Same toggle as VersionSpecified: turning presence on stores an empty string, and turning
      // it off stores null.
      set { if (value == (__pbn__DevicePlatform == null)) __pbn__DevicePlatform = value ? this.DevicePlatform : (string)null; }
    }
    private bool ShouldSerializeDevicePlatform()  { return DevicePlatformSpecified; }
    private void ResetDevicePlatform()  { DevicePlatformSpecified = false; }

    /// <summary>
    /// Null here means never set; the public getters hide this by returning an empty string.
    /// </summary>
    private string __pbn__Version;
    private string __pbn__DevicePlatform;
    /// <summary>
    /// Holds unknown fields kept from the wire. GetExtensionObject creates it only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameDataResponse")]
  public partial class GameDataResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each list is created with the instance and has no setter, so the property is never null and
    /// callers add items to it directly.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.UnitDef> _Units = new global::System.Collections.Generic.List<Protos.UnitDef>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.UnitDef> Units
    {
      get { return _Units; }
    }

    private readonly global::System.Collections.Generic.List<Protos.RuneDef> _Runes = new global::System.Collections.Generic.List<Protos.RuneDef>();
    /// <summary>
    /// Number 3 follows 1 directly; no member of this class uses field number 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Runes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.RuneDef> Runes
    {
      get { return _Runes; }
    }

    private readonly global::System.Collections.Generic.List<Protos.BattleEnvironment> _BattleEnvironments = new global::System.Collections.Generic.List<Protos.BattleEnvironment>();
    [global::ProtoBuf.ProtoMember(4, Name=@"BattleEnvironments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.BattleEnvironment> BattleEnvironments
    {
      get { return _BattleEnvironments; }
    }

    private readonly global::System.Collections.Generic.List<Protos.XpTable> _XpTable = new global::System.Collections.Generic.List<Protos.XpTable>();
    [global::ProtoBuf.ProtoMember(5, Name=@"XpTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.XpTable> XpTable
    {
      get { return _XpTable; }
    }

    private readonly global::System.Collections.Generic.List<Protos.ConsumeProgressionTable> _ConsumeProgressionTable = new global::System.Collections.Generic.List<Protos.ConsumeProgressionTable>();
    [global::ProtoBuf.ProtoMember(6, Name=@"ConsumeProgressionTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.ConsumeProgressionTable> ConsumeProgressionTable
    {
      get { return _ConsumeProgressionTable; }
    }

    private readonly global::System.Collections.Generic.List<Protos.ArchetypeDef> _Archetype = new global::System.Collections.Generic.List<Protos.ArchetypeDef>();
    [global::ProtoBuf.ProtoMember(7, Name=@"Archetype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.ArchetypeDef> Archetype
    {
      get { return _Archetype; }
    }

    /// <summary>
    /// Null means absent. GameSerializer writes this message only when it is set.
    /// </summary>
    private Protos.FortifyData _FortifyData = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"FortifyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.FortifyData FortifyData
    {
      get { return _FortifyData; }
      set { _FortifyData = value; }
    }

    private readonly global::System.Collections.Generic.List<Protos.PveMap> _NexusMap = new global::System.Collections.Generic.List<Protos.PveMap>();
    [global::ProtoBuf.ProtoMember(9, Name=@"NexusMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.PveMap> NexusMap
    {
      get { return _NexusMap; }
    }

    private readonly global::System.Collections.Generic.List<Protos.TutorialMessage> _TutorialMessage = new global::System.Collections.Generic.List<Protos.TutorialMessage>();
    [global::ProtoBuf.ProtoMember(10, Name=@"TutorialMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.TutorialMessage> TutorialMessage
    {
      get { return _TutorialMessage; }
    }

    private readonly global::System.Collections.Generic.List<Protos.Voucher> _VoucherDef = new global::System.Collections.Generic.List<Protos.Voucher>();
    [global::ProtoBuf.ProtoMember(11, Name=@"VoucherDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Voucher> VoucherDef
    {
      get { return _VoucherDef; }
    }

    private readonly global::System.Collections.Generic.List<Protos.Key> _KeyDef = new global::System.Collections.Generic.List<Protos.Key>();
    [global::ProtoBuf.ProtoMember(12, Name=@"KeyDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Key> KeyDef
    {
      get { return _KeyDef; }
    }

    private readonly global::System.Collections.Generic.List<Protos.GuildIcon> _GuildIcon = new global::System.Collections.Generic.List<Protos.GuildIcon>();
    [global::ProtoBuf.ProtoMember(13, Name=@"GuildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GuildIcon> GuildIcon
    {
      get { return _GuildIcon; }
    }

    private readonly global::System.Collections.Generic.List<Protos.GearDef> _Gear = new global::System.Collections.Generic.List<Protos.GearDef>();
    [global::ProtoBuf.ProtoMember(14, Name=@"Gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GearDef> Gear
    {
      get { return _Gear; }
    }

    private readonly global::System.Collections.Generic.List<int> _GearRarityGoldValue = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// TwosComplement stores values as plain varints, which matches the Variant wire type
    /// GameSerializer uses for field 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"GearRarityGoldValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> GearRarityGoldValue
    {
      get { return _GearRarityGoldValue; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
