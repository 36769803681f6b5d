/*
 * Reports the outcome of leaving a guild as a single GuildResponseCode enum value in field 1.
 */
namespace Protos
{
  /// <summary>
  /// Result of leaving the guild.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeaveGuildResponse")]
  public class LeaveGuildResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With IsRequired set to true, protobuf-net writes this field even when it holds the enum's
    /// zero value, which an optional field would skip.
    /// </summary>
    private Protos.GuildResponseCode _responseCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
