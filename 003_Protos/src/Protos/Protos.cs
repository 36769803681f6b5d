/*
 * protobuf-net data contracts for the messages handled by GameSerializer, where each member's
 * ProtoMember number matches the field number used there. DefaultValue attributes and field
 * initializers record the values the writers omit, such as 0 for ints and 50 for
 * LeaderboardRequest.Limit. Every class implements IExtensible through a lazily created extension
 * object, which holds unknown fields read from the wire so they can be written back.
 * LeaderboardResponse exposes its two repeated fields as read-only list properties that callers
 * fill in place.
 */
namespace Protos {
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"InventoryItem")]
  public partial class InventoryItem : ProtoBuf.IExtensible
  {
    /// <summary>
    /// TwosComplement means a plain varint, which agrees with the WriteInt32 calls in
    /// GameSerializer. A negative Id costs ten bytes on the wire.
    /// </summary>
    private int _Id;
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Quantity;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Quantity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quantity
    {
      get { return _Quantity; }
      set { _Quantity = value; }
    }
    #region IExtensible
    /// <summary>
    /// Starts null. Extensible.GetExtensionObject creates it only when createIfMissing is true, so
    /// a message with no unknown fields carries no extension storage.
    /// </summary>
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"JoinGuildRequest")]
  public partial class JoinGuildRequest : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Marked IsRequired, which is why GameSerializer writes it whenever it is non-null, including
    /// when it is the empty string.
    /// </summary>
    private string _GuildId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GuildId
    {
      get { return _GuildId; }
      set { _GuildId = value; }
    }
    /// <summary>
    /// Optional. The writer skips it when it is null or empty, so an empty text reads back as null
    /// on a new instance.
    /// </summary>
    private string _ApplicationText;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ApplicationText", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ApplicationText
    {
      get { return _ApplicationText; }
      set { _ApplicationText = value; }
    }
    #region IExtensible
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"JoinGuildResponse")]
  public partial class JoinGuildResponse : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required and has no DefaultValue attribute. GameSerializer always writes it and accepts only
    /// the numeric values 0 to 20.
    /// </summary>
    private Protos.GuildResponseCode _ResponseCode;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ResponseCode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildResponseCode ResponseCode
    {
      get { return _ResponseCode; }
      set { _ResponseCode = value; }
    }
    /// <summary>
    /// Null means absent: the writer skips field 2, and the reader assigns only a non-null nested
    /// result.
    /// </summary>
    private Protos.GuildData _GuildData = null;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"GuildData", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.GuildData GuildData
    {
      get { return _GuildData; }
      set { _GuildData = value; }
    }
    #region IExtensible
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"Key")]
  public partial class Key : ProtoBuf.IExtensible
  {
    private int _InventoryId;
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"InventoryId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InventoryId
    {
      get { return _InventoryId; }
      set { _InventoryId = value; }
    }
    /// <summary>
    /// String fields start null. The writer skips both null and empty, so an empty LargeIcon reads
    /// back as null on a fresh Key.
    /// </summary>
    private string _LargeIcon;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LargeIcon", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LargeIcon
    {
      get { return _LargeIcon; }
      set { _LargeIcon = value; }
    }
    private string _SmallIcon;
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SmallIcon", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SmallIcon
    {
      get { return _SmallIcon; }
      set { _SmallIcon = value; }
    }
    private string _Name;
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// Null means absent. When set, it is written as a nested message under field 5.
    /// </summary>
    private Protos.HighlightColor _HighlightColor = null;
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"HighlightColor", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.HighlightColor HighlightColor
    {
      get { return _HighlightColor; }
      set { _HighlightColor = value; }
    }
    /// <summary>
    /// Skipped on the wire at 0. A zero MaxQuantity and a missing one are therefore
    /// indistinguishable after reading.
    /// </summary>
    private int _MaxQuantity;
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MaxQuantity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxQuantity
    {
      get { return _MaxQuantity; }
      set { _MaxQuantity = value; }
    }
    #region IExtensible
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

	/// <summary>
	/// Has a single member, LTD with value 0. Every range check on this enum in GameSerializer
	/// therefore accepts 0 and nothing else.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Leaderboard")]
	public enum Leaderboard
	{
		[global::ProtoBuf.ProtoEnum(Name=@"LTD", Value=0)]
		LTD = 0
	}

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"LeaderboardPlayer")]
  public partial class LeaderboardPlayer : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 is a string here, unlike the int Id on InventoryItem. Field numbers are scoped to
    /// each message, so the two do not interact.
    /// </summary>
    private string _Id;
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _FullName;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FullName", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FullName
    {
      get { return _FullName; }
      set { _FullName = value; }
    }
    /// <summary>
    /// The seven stats from PlayerXp to GuildIcon follow one rule: varint fields 3 to 9, omitted at
    /// 0 and left at 0 when absent.
    /// </summary>
    private int _PlayerXp;
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PlayerXp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerXp
    {
      get { return _PlayerXp; }
      set { _PlayerXp = value; }
    }
    private int _SquadXp;
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SquadXp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadXp
    {
      get { return _SquadXp; }
      set { _SquadXp = value; }
    }
    private int _Level;
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _Rank;
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rank
    {
      get { return _Rank; }
      set { _Rank = value; }
    }
    private int _Wins;
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Wins", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Wins
    {
      get { return _Wins; }
      set { _Wins = value; }
    }
    private int _Losses;
    [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Losses", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Losses
    {
      get { return _Losses; }
      set { _Losses = value; }
    }
    private int _GuildIcon;
    [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"GuildIcon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GuildIcon
    {
      get { return _GuildIcon; }
      set { _GuildIcon = value; }
    }
    #region IExtensible
    /// <summary>
    /// Receives any field outside 1 to 9 read for a player, so newer stats can pass through
    /// unchanged.
    /// </summary>
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"LeaderboardRequest")]
  public partial class LeaderboardRequest : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Omitted at 0, so a request starting at 0 sends no field 1.
    /// </summary>
    private int _Start;
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Start", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Start
    {
      get { return _Start; }
      set { _Start = value; }
    }
    /// <summary>
    /// Initialized to 50 to agree with DefaultValue(50) and with the writer, which omits field 2
    /// when Limit is 50. Without this initializer, an omitted Limit would read back as 0 instead of
    /// 50.
    /// </summary>
    private int _Limit = 50;
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Limit", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(50)]
    public int Limit
    {
      get { return _Limit; }
      set { _Limit = value; }
    }
    /// <summary>
    /// LTD is both the default and the only valid value, so the writer never emits field 3 for a
    /// valid request.
    /// </summary>
    private Protos.Leaderboard _Leaderboard = Protos.Leaderboard.LTD;
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Leaderboard", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.Leaderboard.LTD)]
    public Protos.Leaderboard Leaderboard
    {
      get { return _Leaderboard; }
      set { _Leaderboard = value; }
    }
    /// <summary>
    /// Written only when non-empty. Otherwise it stays null after reading.
    /// </summary>
    private string _EventId;
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EventId", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId
    {
      get { return _EventId; }
      set { _EventId = value; }
    }
    #region IExtensible
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

    [System.Serializable, ProtoBuf.ProtoContract(Name=@"LeaderboardResponse")]
  public partial class LeaderboardResponse : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly with only a getter, so the list always exists and is filled with Add.
    /// GameSerializer writes one field 1 entry per element.
    /// </summary>
    private readonly System.Collections.Generic.List<Protos.LeaderboardPlayer> _Player = new System.Collections.Generic.List<Protos.LeaderboardPlayer>();
    [ProtoBuf.ProtoMember(1, Name=@"Player", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Protos.LeaderboardPlayer> Player
    {
      get { return _Player; }
    }
		
    /// <summary>
    /// Starts at 0, the value at which the writer omits field 2.
    /// </summary>
    private int _TotalCount = default(int);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TotalCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TotalCount
    {
      get { return _TotalCount; }
      set { _TotalCount = value; }
    }
    /// <summary>
    /// Same pattern as Player. Each element is written as a separate field 3 entry.
    /// </summary>
    private readonly System.Collections.Generic.List<Protos.LeaderboardPlayer> _GuildMembers = new System.Collections.Generic.List<Protos.LeaderboardPlayer>();
    [ProtoBuf.ProtoMember(3, Name=@"GuildMembers", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Protos.LeaderboardPlayer> GuildMembers
    {
      get { return _GuildMembers; }
    }
		
    #region IExtensible
    /// <summary>
    /// Holds fields other than 1 to 3 found when reading a response. Write appends them after the
    /// known fields.
    /// </summary>
    private ProtoBuf.IExtension _extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
    #endregion
  }

}
