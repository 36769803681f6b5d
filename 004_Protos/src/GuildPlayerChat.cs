/*
 * Holds one guild chat line with the sender's name, level and rank as a protobuf-net message. The
 * text and name strings start null and are skipped when null; the time, level and rank are
 * required and always written, even at zero.
 */
namespace Protos
{
  /// <summary>
  /// One chat line of a guild member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPlayerChat")]
  public class GuildPlayerChat : global::ProtoBuf.IExtensible
  {
    private string _text;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Text
    {
      get { return _text; }
      set { _text = value; }
    }
    private long _time;
    /// <summary>
    /// A long varint: small values stay short, and a negative time would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Time
    {
      get { return _time; }
      set { _time = value; }
    }
    private string _playerName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _playerLevel;
    /// <summary>
    /// Required; level 1 takes one byte and level 200 takes two, since varints hold seven bits per
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private Protos.GuildRank _playerRank;
    /// <summary>
    /// A GuildRank enum sent as its integer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildRank PlayerRank
    {
      get { return _playerRank; }
      set { _playerRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
