/*
 * Carries the outcome of a guild creation as a protobuf-net message: a status code that is always
 * serialized, plus an optional guild and gold balance that are written only when they differ from
 * their defaults. Unknown fields read from the wire are kept in the extension object, so they
 * survive a second serialize.
 */
namespace Protos
{
  /// <summary>
  /// Result of creating a guild: the guild and the gold the player has left.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGuildResponse")]
  public class CreateGuildResponse : global::ProtoBuf.IExtensible
  {
    private Protos.GuildResponseCode _responseCode;
    /// <summary>
    /// Required, so the code is written even when it holds the enum's zero value; as a varint, a
    /// negative enum value would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    private Protos.GuildData _guildData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.GuildData GuildData
    {
      get { return _guildData; }
      set { _guildData = value; }
    }
    private int _playerRemainingGold = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_remaining_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerRemainingGold
    {
      get { return _playerRemainingGold; }
      set { _playerRemainingGold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
