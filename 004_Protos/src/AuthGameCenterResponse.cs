/*
 * Returns a sign-in session as two strings, two flags and a repeated list of player responses
 * under tags 1 to 5. Its field names, types and tags match the Facebook sign-in response, so bytes
 * written by either class deserialize into the other. Both flags are left out when false, and the
 * player list is never null.
 */
namespace Protos
{
  /// <summary>
  /// The session of a Game Center sign-in, and the players that already use the account when a bind
  /// challenge is raised.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuthGameCenterResponse")]
  public class AuthGameCenterResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Strings keep their initial value when the field is absent, so neither is null after reading.
    /// </summary>
    private string _authId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auth_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthId
    {
      get { return _authId; }
      set { _authId = value; }
    }
    private string _authToken = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthToken
    {
      get { return _authToken; }
      set { _authToken = value; }
    }
    /// <summary>
    /// false equals the DefaultValue and is not written; true takes a one-byte varint.
    /// </summary>
    private bool _bindChallenge = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bind_challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool BindChallenge
    {
      get { return _bindChallenge; }
      set { _bindChallenge = value; }
    }
    /// <summary>
    /// Readonly and created empty; reading appends one nested player message per entry on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.PlayerResponse> _conflictingPlayer = new global::System.Collections.Generic.List<Protos.PlayerResponse>();
    [global::ProtoBuf.ProtoMember(4, Name=@"conflicting_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.PlayerResponse> ConflictingPlayer
    {
      get { return _conflictingPlayer; }
    }
    /// <summary>
    /// This field keeps its Facebook-specific name and tag 5 here, and it follows the same bool
    /// rules as the flag above.
    /// </summary>
    private bool _isFirstFacebookLogin = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_first_facebook_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsFirstFacebookLogin
    {
      get { return _isFirstFacebookLogin; }
      set { _isFirstFacebookLogin = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
