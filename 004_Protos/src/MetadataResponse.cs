/*
 * Carries the server's metadata reply as a protobuf-net message: a repeated list of ConfigEntry
 * items, version strings for the store catalog, unit definitions and localization bundle, an asset
 * version and subpath, a texture format, a server time value and a debug flag. Each property only
 * reads or writes its backing field, so the members do not affect one another and can be set in
 * any order. Tags 1 to 9 identify the members on the wire.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MetadataResponse")]
  public class MetadataResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// These two versions are the only members here marked required and the only strings with no
    /// initializer, so they start null while every optional string starts empty.
    /// </summary>
    private string _latestStoreCatalogVersion;
    private string _latestUnitDefinitionVersion;
    private int _assetVersion;
    private long _serverTimestamp;
    private bool _debugMode;
    private string _latestLocalizationBundleVersion = "";
    /// <summary>
    /// Created once and exposed only through a getter, so the serializer adds decoded entries to
    /// this list in place; it is never null, and an empty list writes nothing for tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.ConfigEntry> _config = new global::System.Collections.Generic.List<global::Protos.ConfigEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.ConfigEntry> Config
    {
      get { return _config; }
    }
    
    /// <summary>
    /// Required members are written even when they hold a default value, while the optional members
    /// below are left out whenever they equal their DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"latest_store_catalog_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LatestStoreCatalogVersion
    {
      get { return _latestStoreCatalogVersion; }
      set { _latestStoreCatalogVersion = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"latest_unit_definition_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LatestUnitDefinitionVersion
    {
      get { return _latestUnitDefinitionVersion; }
      set { _latestUnitDefinitionVersion = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"asset_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AssetVersion
    {
      get { return _assetVersion; }
      set { _assetVersion = value; }
    }
    private string _assetSubpath = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"asset_subpath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AssetSubpath
    {
      get { return _assetSubpath; }
      set { _assetSubpath = value; }
    }
    private string _texFormat = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tex_format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TexFormat
    {
      get { return _texFormat; }
      set { _texFormat = value; }
    }
    /// <summary>
    /// Written as a varint: 0 is skipped as the default, a value under 128 takes one byte, and any
    /// negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"server_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ServerTimestamp
    {
      get { return _serverTimestamp; }
      set { _serverTimestamp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"debug_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool DebugMode
    {
      get { return _debugMode; }
      set { _debugMode = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"latest_localization_bundle_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LatestLocalizationBundleVersion
    {
      get { return _latestLocalizationBundleVersion; }
      set { _latestLocalizationBundleVersion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
