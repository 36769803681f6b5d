/*
 * Holds one entry of a player's battle history as a protobuf-net contract. It records an id and
 * timestamp, the outcome and XP earned, and the opponent's id, full name, avatar reference and
 * optional guild info. It also records whether this player started the fight, whether a replay
 * exists, and a revenge countdown. Each property wraps one backing field under a fixed tag number.
 * Values equal to their DefaultValue are left off the wire, so a missing field decodes to the
 * backing field's starting value.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleRecord")]
  public class BattleRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// These backing fields start at the CLR defaults (0, false, null), which match each property's
    /// DefaultValue, so unset values are skipped on write and come back unchanged on read.
    /// </summary>
    private long _unixTime;
    private int _totalXp;
    private bool _initiated;
    private bool _replayAvailable;
    private int _timeTillNextRevenge;
    private ObservedGuildInfo _targetGuildInfo;
    /// <summary>
    /// Starts as an empty string rather than null, so a record decoded without tag 1 still yields a
    /// usable string.
    /// </summary>
    private string _id = "";
    /// <summary>
    /// The binary encoding identifies this field by its tag number, not by the property name.
    /// Changing the number breaks compatibility with data already written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// ZigZag maps signed values to small varints (0→0, -1→1, 1→2), so a positive time t is written
    /// as 2t. Writer and reader must agree on this format for tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unix_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long UnixTime
    {
      get { return _unixTime; }
      set { _unixTime = value; }
    }

    /// <summary>
    /// An absent outcome reads as LOSS, the value the serializer leaves off the wire. Because
    /// DefaultValue matches the initializer, a LOSS is never written and decodes back to it.
    /// </summary>
    private Outcome _outcome = Outcome.LOSS;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"outcome", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(Outcome.LOSS)]
    public Outcome Outcome
    {
      get { return _outcome; }
      set { _outcome = value; }
    }
    /// <summary>
    /// With ZigZag, negative and positive XP amounts of the same size take about the same number of
    /// bytes, and a value of 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_xp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TotalXp
    {
      get { return _totalXp; }
      set { _totalXp = value; }
    }

    private string _targetPlayerId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target_player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetPlayerId
    {
      get { return _targetPlayerId; }
      set { _targetPlayerId = value; }
    }

    /// <summary>
    /// False is the default and is not sent, so a reader cannot tell "not initiated" from "field
    /// omitted".
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"initiated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Initiated
    {
      get { return _initiated; }
      set { _initiated = value; }
    }

    private string _targetPlayerFullName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"target_player_full_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetPlayerFullName
    {
      get { return _targetPlayerFullName; }
      set { _targetPlayerFullName = value; }
    }

    private string _targetPlayerAvatarRef = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"target_player_avatar_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetPlayerAvatarRef
    {
      get { return _targetPlayerAvatarRef; }
      set { _targetPlayerAvatarRef = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"replay_available", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ReplayAvailable
    {
      get { return _replayAvailable; }
      set { _replayAvailable = value; }
    }

    /// <summary>
    /// A zero countdown is left off the wire. A negative value stays short under ZigZag, for
    /// example -1 becomes 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"time_till_next_revenge", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TimeTillNextRevenge
    {
      get { return _timeTillNextRevenge; }
      set { _timeTillNextRevenge = value; }
    }

    /// <summary>
    /// A nested message that defaults to null. Null is not written, and the property stays null
    /// after decoding unless tag 11 was present, so readers must check for null before using it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"target_guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ObservedGuildInfo))]
    public ObservedGuildInfo TargetGuildInfo
    {
      get { return _targetGuildInfo; }
      set { _targetGuildInfo = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare. protobuf-net creates it when needed, so
    /// unknown data survives a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false, this returns the current holder, which stays null until an
    /// unknown field has been stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
