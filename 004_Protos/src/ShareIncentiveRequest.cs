/*
 * Names a sharing channel as a ShareType under tag 1 and a plain ShareDestination string under tag
 * 2; both are optional and skipped at their defaults.
 */
namespace Protos
{
  /// <summary>
  /// Claims the incentive for sharing the game through the given channel.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShareIncentiveRequest")]
  public class ShareIncentiveRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// NULL is the default and is omitted, so a request without a share type reads back as NULL.
    /// </summary>
    private Protos.ShareType _shareType = Protos.ShareType.NULL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"share_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.ShareType.NULL)]
    public Protos.ShareType ShareType
    {
      get { return _shareType; }
      set { _shareType = value; }
    }
    /// <summary>
    /// Empty by default and skipped when empty; reading a request without it gives an empty string,
    /// not null.
    /// </summary>
    private string _shareDestination = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"share_destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ShareDestination
    {
      get { return _shareDestination; }
      set { _shareDestination = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
