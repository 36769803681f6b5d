/*
 * Carries a guild join acceptance outcome as a protobuf-net message: a response code that is
 * always serialized and an optional guild snapshot.
 */
namespace Protos
{
  /// <summary>
  /// Result of accepting a join request, with the guild as it stands afterwards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AcceptJoinResponse")]
  public class AcceptJoinResponse : global::ProtoBuf.IExtensible
  {
    private Protos.GuildResponseCode _responseCode;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it holds the enum's zero value, so
    /// the code is present on every serialized reply.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    private Protos.GuildData _guildData = null;
    /// <summary>
    /// Null is the declared default, so an unset guild is left off the wire and readers must expect
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.GuildData GuildData
    {
      get { return _guildData; }
      set { _guildData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
