/*
 * Describes one event as an id, start and end times, two bools for completion and reward claim,
 * the player's Rank and a list of PVPEventAward entries, at tags 1 to 7. Scalars and the Rank are
 * optional and left out at their defaults, while the award list always exists and grows as
 * protobuf-net decodes entries. The class does no time or rank checks of its own.
 */
namespace Protos
{
  /// <summary>
  /// A proving grounds event: its time span, the player's rank and the rank awards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProvingGroundsEvent")]
  public class ProvingGroundsEvent : global::ProtoBuf.IExtensible
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StartTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    /// <summary>
    /// Nothing here requires EndTime to come after StartTime; when both are 0, neither is written,
    /// and the class does not fix the unit of either value.
    /// </summary>
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EndTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// Completed and ClaimedReward are separate flags, and this class lets ClaimedReward be true
    /// while Completed is false.
    /// </summary>
    private bool _completed = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"completed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Completed
    {
      get { return _completed; }
      set { _completed = value; }
    }
    /// <summary>
    /// Null until set or decoded, so callers need a null check before reading anything from the
    /// rank.
    /// </summary>
    private Protos.Rank _playerRank = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Rank PlayerRank
    {
      get { return _playerRank; }
      set { _playerRank = value; }
    }
    private bool _claimedReward = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"claimed_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ClaimedReward
    {
      get { return _claimedReward; }
      set { _claimedReward = value; }
    }
    /// <summary>
    /// Award entries keep their list order through encode and decode, with one length-delimited
    /// entry each under tag 7.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.PVPEventAward> _rankedAward = new global::System.Collections.Generic.List<Protos.PVPEventAward>();
    [global::ProtoBuf.ProtoMember(7, Name=@"ranked_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.PVPEventAward> RankedAward
    {
      get { return _rankedAward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
