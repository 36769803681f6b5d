/*
 * Builds a Facebook sign-in as a protobuf-net message of eight strings and one enum under tags 1
 * to 9. Every field is optional, with a DefaultValue equal to its initializer, so a field left
 * untouched is not written and reads back as that initial value. The bind option starts at
 * BINDOPTIONNULL and is only sent once it is changed. Unknown fields survive a round trip in the
 * extension object.
 */
namespace Protos
{
  /// <summary>
  /// Signs in with a Facebook token; the bind option answers a bind challenge from an earlier sign-
  /// in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuthFacebookRequest")]
  public class AuthFacebookRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sent as a length-prefixed UTF-8 string; serialization does not check its content.
    /// </summary>
    private string _oauthToken = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oauth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string OauthToken
    {
      get { return _oauthToken; }
      set { _oauthToken = value; }
    }
    private string _devicePlatform = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device_platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DevicePlatform
    {
      get { return _devicePlatform; }
      set { _devicePlatform = value; }
    }
    private string _language = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Language
    {
      get { return _language; }
      set { _language = value; }
    }
    /// <summary>
    /// Written as the enum's varint. Left at BINDOPTIONNULL, it matches the DefaultValue and is
    /// omitted, so a reader sees the same thing as no field at all.
    /// </summary>
    private Protos.BindOption _bindOption = Protos.BindOption.BINDOPTIONNULL;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bind_option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.BindOption.BINDOPTIONNULL)]
    public Protos.BindOption BindOption
    {
      get { return _bindOption; }
      set { _bindOption = value; }
    }
    private string _bundleId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bundle_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BundleId
    {
      get { return _bundleId; }
      set { _bundleId = value; }
    }
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlayerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private string _guestId = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guest_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GuestId
    {
      get { return _guestId; }
      set { _guestId = value; }
    }
    private string _region = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"region", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Region
    {
      get { return _region; }
      set { _region = value; }
    }
    /// <summary>
    /// The tags run 1 to 9 without gaps. A new field needs an unused tag, because reusing one makes
    /// older readers misread it.
    /// </summary>
    private string _synergyId = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"synergy_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SynergyId
    {
      get { return _synergyId; }
      set { _synergyId = value; }
    }
    /// <summary>
    /// Created lazily by protobuf-net to hold fields this class does not declare, such as tags
    /// added by a newer sender.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
