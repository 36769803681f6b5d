/*
 * Returns two strings, an auth id and an auth token, as protobuf fields 1 and 2. Either one is
 * omitted from the wire when empty.
 */
namespace Protos
{
  /// <summary>
  /// The session of the linked account.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LinkFacebookResponse")]
  public class LinkFacebookResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty AuthId after reading means the field was either absent or sent empty. The two cases
    /// cannot be told apart.
    /// </summary>
    private string _authId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auth_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthId
    {
      get { return _authId; }
      set { _authId = value; }
    }
    /// <summary>
    /// Nothing here checks that the token is set together with AuthId, so a reply may carry one
    /// without the other.
    /// </summary>
    private string _authToken = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthToken
    {
      get { return _authToken; }
      set { _authToken = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
