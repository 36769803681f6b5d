/*
 * Defines protobuf-net data contracts: three message classes and a set of enums whose numbers form
 * the wire format. Voucher and XpTableRow are flat records of scalar fields, while XpTable holds a
 * name plus a repeated list of XpTableRow messages, so an XP table is read and written as one
 * nested message. Each class keeps a lazily created extension object through IExtensible, which
 * lets the serializer keep fields the class has no member for. In each enum, the members tagged
 * with ProtoEnum carry the wire names, and the untagged members after them are extra C# names that
 * reuse those numbers and add no new wire values.
 */
namespace Protos
{
  /// <summary>
  /// Carries six optional fields under tags 1 to 6. A field still at its default (0 or the empty
  /// string) is skipped when written, and a missing field keeps that default when read, so an empty
  /// message round-trips to a Voucher with every field at its initial value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Voucher")]
  public class Voucher : global::ProtoBuf.IExtensible
  {
    private int _inventoryId = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 150 takes two bytes, while any negative
    /// value is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InventoryId
    {
      get { return _inventoryId; }
      set { _inventoryId = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, which matches the DefaultValue below, so a new
    /// Voucher and one read from a message without tag 2 look the same.
    /// </summary>
    private string _largeIcon = "";
    /// <summary>
    /// Strings are length-delimited UTF-8, and because this one is optional with a default of "",
    /// an empty icon adds no bytes to the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"large_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LargeIcon
    {
      get { return _largeIcon; }
      set { _largeIcon = value; }
    }
    private string _smallIcon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"small_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SmallIcon
    {
      get { return _smallIcon; }
      set { _smallIcon = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _unaffordableTitleKey = "";
    /// <summary>
    /// Tags 5 and 6 are strings like tags 2 to 4. Their tag numbers, not the property names, are
    /// what existing serialized data depends on, so renaming is harmless but renumbering is not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unaffordable_title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnaffordableTitleKey
    {
      get { return _unaffordableTitleKey; }
      set { _unaffordableTitleKey = value; }
    }
    private string _unaffordableMessageKey = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unaffordable_message_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnaffordableMessageKey
    {
      get { return _unaffordableMessageKey; }
      set { _unaffordableMessageKey = value; }
    }
    /// <summary>
    /// Holds data for field numbers this class does not declare, and stays null until
    /// GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reached only through an IExtensible
    /// reference. With createIfMissing false it returns the current object, which may be null; with
    /// true it allocates one on first use and stores it back through the ref field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Groups a named list of XpTableRow entries into one message. Each row carries its own Index, so
  /// a row's position in the list and its Index value are separate things.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XpTable")]
  public class XpTable : global::ProtoBuf.IExtensible
  {
    private string _name = "";
    /// <summary>
    /// Tag 1 here is independent of Voucher's tag 1, because tag numbers are scoped to each message
    /// type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// The field is readonly and has no setter, so one list instance lives as long as the table.
    /// The serializer fills it by adding rows, and callers change it with Add or Clear rather than
    /// by assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.XpTableRow> _row = new global::System.Collections.Generic.List<Protos.XpTableRow>();
    /// <summary>
    /// There is no DefaultValue here: each row is written as its own tag 2 entry in list order, and
    /// an empty list writes nothing. Because protobuf merges repeated fields by concatenation,
    /// deserializing into a table that already has rows appends the incoming rows after them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"row", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.XpTableRow> Row
    {
      get { return _row; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one pair of ints. Nothing in the class checks that Index values are unique, ordered or
  /// non-negative, so any such rule belongs to the code that builds or reads the table.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XpTableRow")]
  public class XpTableRow : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields default to 0 and are omitted when 0, so a row with Index 0 and Xp 0 serializes
    /// to an empty message.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Xp uses the same varint encoding as Index; for example, 300 is written as two bytes after
    /// its tag byte.
    /// </summary>
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An enum is written as the varint of its numeric value, so renaming a member leaves the wire
  /// untouched while changing a Value number does not. The untagged alias below shares value 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"AcceptEncoding")]
  public enum AcceptEncoding
  {
    /// <summary>
    /// The ProtoEnum Name is the schema spelling; the binary encoding carries only the Value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DEFAULT_ACCEPT_ENCODING", Value=0)]
    DEFAULTACCEPTENCODING = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"GZIP_ACCEPT_ENCODING", Value=1)]
    GZIPACCEPTENCODING = 1,
    /// <summary>
    /// The same value under the name the client uses for it.
    /// </summary>
    GZIP_ACCEPT_ENCODING = GZIPACCEPTENCODING
  }
  
  /// <summary>
  /// Has no aliases. ALLIED is 0, so an unset AllyStatus field reads back as ALLIED.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"AllyStatus")]
  public enum AllyStatus
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIED", Value=0)]
    ALLIED = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_SENT", Value=1)]
    REQUESTSENT = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_RECEIVED", Value=2)]
    REQUESTRECEIVED = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_EXPIRED", Value=3)]
    REQUESTEXPIRED = 3
  }
  
  /// <summary>
  /// Declares one wire value. LINK_NONE is a second name for that same 0, so a comparison against
  /// either name succeeds for the same stored value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BattleTipLink")]
  public enum BattleTipLink
  {
    [global::ProtoBuf.ProtoEnum(Name=@"MAIN_SCREEN_LINK", Value=0)]
    MAINSCREENLINK = 0,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    LINK_NONE = MAINSCREENLINK
  }
  
  /// <summary>
  /// When several names share a value, Enum.ToString and Enum.GetName may return any of them, so
  /// logs or string-keyed lookups should not depend on which name comes out. Here six aliases reuse
  /// three wire values.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BindOption")]
  public enum BindOption
  {
    [global::ProtoBuf.ProtoEnum(Name=@"BIND", Value=0)]
    BIND = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"DONTBIND", Value=1)]
    DONTBIND = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"BIND_OPTION_NULL", Value=2)]
    BINDOPTIONNULL = 2,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    BIND_NEW = BIND,
    /// <summary>
    /// BIND_NEW, BIND_EXISTING and BIND_NONE map to 0, 1 and 2 in order.
    /// </summary>
    BIND_EXISTING = DONTBIND,
    BIND_NONE = BINDOPTIONNULL,
    /// <summary>
    /// The second alias group starts again from 0: USE_NO_BIND is 0, USE_BIND_IOS is 1 and
    /// USE_BIND_ANDROID is 2, overlapping the first group one for one.
    /// </summary>
    USE_NO_BIND = BIND,
    USE_BIND_IOS = DONTBIND,
    USE_BIND_ANDROID = BINDOPTIONNULL
  }
  
  /// <summary>
  /// IDENTITY_CONTENT_ENCODING is 0 and GZIP_CONTENT_ENCODING is 1, the same numbers as the tagged
  /// members, so values cast or parsed from either spelling compare equal.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ContentEncoding")]
  public enum ContentEncoding
  {
    [global::ProtoBuf.ProtoEnum(Name=@"DEFAULT_CONTENT_ENCODING", Value=0)]
    DEFAULTCONTENTENCODING = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"GZIP_CONTENT_ENCODING", Value=1)]
    GZIPCONTENTENCODING = 1,
    /// <summary>
    /// The same values under the names the client uses for them.
    /// </summary>
    IDENTITY_CONTENT_ENCODING = DEFAULTCONTENTENCODING,
    GZIP_CONTENT_ENCODING = GZIPCONTENTENCODING
  }
  
  /// <summary>
  /// EASY, MEDIUM and HARD repeat 0, 1 and 2. Enum.Parse accepts either spelling and yields the
  /// same value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Difficulty")]
  public enum Difficulty
  {
    [global::ProtoBuf.ProtoEnum(Name=@"EASY_DIFFICULTY", Value=0)]
    EASYDIFFICULTY = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"MEDIUM_DIFFICULTY", Value=1)]
    MEDIUMDIFFICULTY = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"HARD_DIFFICULTY", Value=2)]
    HARDDIFFICULTY = 2,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    EASY = EASYDIFFICULTY,
    MEDIUM = MEDIUMDIFFICULTY,
    HARD = HARDDIFFICULTY
  }
  
  /// <summary>
  /// DITNONE at 0 has no alias, so an unset field's value has only that name. The four aliases
  /// cover 1 to 4 in order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"DisplayItemType")]
  public enum DisplayItemType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"DIT_NONE", Value=0)]
    DITNONE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"DIT_UNIT", Value=1)]
    DITUNIT = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"DIT_RUNE", Value=2)]
    DITRUNE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"DIT_GEAR", Value=3)]
    DITGEAR = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"DIT_CURRENCY", Value=4)]
    DITCURRENCY = 4,
    /// <summary>
    /// The same values under the names the client uses for them.
    /// </summary>
    DISPLAY_ITEM_TYPE_UNIT = DITUNIT,
    DISPLAY_ITEM_TYPE_RUNE = DITRUNE,
    DISPLAY_ITEM_TYPE_GEAR = DITGEAR,
    DISPLAY_ITEM_TYPE_CURRENCY = DITCURRENCY
  }
  
  /// <summary>
  /// 0 is the only success value. Each alias is just another name for a number: NotFound is 3, the
  /// value tagged GRC_INVALID_UNIT_ID, and NotAvailable is 7, tagged
  /// GRC_DEFENDER_AURAS_CAN_NOT_STACK. Code that checks an alias therefore matches whatever the
  /// tagged name at that number stands for.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GearResponseCode")]
  public enum GearResponseCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_SUCCESS", Value=0)]
    GRCSUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_GEAR_DEFINITION_NOT_FOUND", Value=1)]
    GRCGEARDEFINITIONNOTFOUND = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_GEAR_ID_MISSING", Value=2)]
    GRCGEARIDMISSING = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_INVALID_UNIT_ID", Value=3)]
    GRCINVALIDUNITID = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_INVALID_GEAR_SLOT", Value=4)]
    GRCINVALIDGEARSLOT = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_GEAR_CATEGORY_EXCLUSION", Value=5)]
    GRCGEARCATEGORYEXCLUSION = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_DUPLICATE_GEAR_NOT_ALLOWED", Value=6)]
    GRCDUPLICATEGEARNOTALLOWED = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"GRC_DEFENDER_AURAS_CAN_NOT_STACK", Value=7)]
    GRCDEFENDERAURASCANNOTSTACK = 7,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    Ok = GRCSUCCESS,
    /// <summary>
    /// A C# switch cannot list both an alias and its tagged member as separate case labels, such as
    /// Invalid and GRCGEARDEFINITIONNOTFOUND. Both are the constant 1, and the compiler rejects
    /// duplicate cases.
    /// </summary>
    Invalid = GRCGEARDEFINITIONNOTFOUND,
    NotEnoughSpace = GRCGEARIDMISSING,
    NotFound = GRCINVALIDUNITID,
    AlreadyExists = GRCINVALIDGEARSLOT,
    NotObtained = GRCGEARCATEGORYEXCLUSION,
    IsCompleted = GRCDUPLICATEGEARNOTALLOWED,
    NotAvailable = GRCDEFENDERAURASCANNOTSTACK
  }
  
  /// <summary>
  /// Three wire values carry twelve names in all.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GuildRank")]
  public enum GuildRank
  {
    [global::ProtoBuf.ProtoEnum(Name=@"MEMBER", Value=0)]
    MEMBER = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"OFFICER", Value=1)]
    OFFICER = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"LEADER", Value=2)]
    LEADER = 2,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    GuildMember = MEMBER,
    GuildOfficer = OFFICER,
    GuildLeader = LEADER,
    /// <summary>
    /// This alias group does not line up with the first. RankNone is 0, the same as MEMBER, while
    /// Member is 1, the same as OFFICER, so Member and MEMBER are different values.
    /// </summary>
    RankNone = MEMBER,
    Member = OFFICER,
    Leader = LEADER,
    /// <summary>
    /// The GUILD_RANK_ names map 0, 1 and 2 onto MEMBER, OFFICER and LEADER in order.
    /// </summary>
    GUILD_RANK_MEMBER = MEMBER,
    GUILD_RANK_OFFICER = OFFICER,
    GUILD_RANK_LEADER = LEADER
  }
  
  /// <summary>
  /// Has twenty-one wire values, 0 to 20, with 0 as the only success code. The aliases after them
  /// attach several extra names to each number.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GuildResponseCode")]
  public enum GuildResponseCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
    SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ALREADY_IN_GUILD", Value=1)]
    ALREADYINGUILD = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"NOT_IN_GUILD", Value=2)]
    NOTINGUILD = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"INSUFFICIENT_FUNDS", Value=3)]
    INSUFFICIENTFUNDS = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_NAME_NOT_UNIQUE", Value=4)]
    GUILDNAMENOTUNIQUE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"AGE_ALREADY_SET", Value=5)]
    AGEALREADYSET = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"NOT_FULL_MEMBER", Value=6)]
    NOTFULLMEMBER = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"INSUFFICIENT_RANK", Value=7)]
    INSUFFICIENTRANK = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_NOT_FOUND", Value=8)]
    GUILDNOTFOUND = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ALREADY_REQUESTED_JOIN", Value=9)]
    ALREADYREQUESTEDJOIN = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_NOT_FOUND", Value=10)]
    PLAYERNOTFOUND = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"LEADER_CANT_LEAVE_NON_EMPTY_GUILD", Value=11)]
    LEADERCANTLEAVENONEMPTYGUILD = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"LEADER_CANT_BE_DEMOTED", Value=12)]
    LEADERCANTBEDEMOTED = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_CLOSED", Value=13)]
    GUILDCLOSED = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"INVALID_ARGUMENT", Value=14)]
    INVALIDARGUMENT = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"FAILED_LEVEL_REQUIREMENT", Value=15)]
    FAILEDLEVELREQUIREMENT = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_FULL", Value=16)]
    GUILDFULL = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_APPLICATIONS_FULL", Value=17)]
    GUILDAPPLICATIONSFULL = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_CAN_NOT_CHANGE_STATUS_WITH_PENDING_APPLICATIONS", Value=18)]
    GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_NAME_CONTAINS_PROFANITY", Value=19)]
    GUILDNAMECONTAINSPROFANITY = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_MESSAGE_TOO_LONG", Value=20)]
    CHATMESSAGETOOLONG = 20,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    Ok = SUCCESS,
    RESPONSE_SUCCESS = SUCCESS,
    Success = SUCCESS,
    /// <summary>
    /// Aliases are matched by number, not by wording. NotInGuild is 4, the number tagged
    /// GUILD_NAME_NOT_UNIQUE, while NOTINGUILD is 2; likewise, AlreadyInGuild is 5 while
    /// ALREADYINGUILD is 1. Names that read alike can therefore compare unequal.
    /// </summary>
    Error = ALREADYINGUILD,
    InsufficientFundsToCreate = ALREADYINGUILD,
    NO_SUCH_PLAYER = ALREADYINGUILD,
    RESPONSE_FAILURE = ALREADYINGUILD,
    BadName = NOTINGUILD,
    NameTaken = NOTINGUILD,
    PLAYER_NOT_IN_YOUR_GUILD = NOTINGUILD,
    RESPONSE_NO_PERMISSION = NOTINGUILD,
    BadMotto = INSUFFICIENTFUNDS,
    NameInvalid = INSUFFICIENTFUNDS,
    PLAYER_IN_ANOTHER_GUILD = INSUFFICIENTFUNDS,
    RESPONSE_NO_GUILD = INSUFFICIENTFUNDS,
    NotInGuild = GUILDNAMENOTUNIQUE,
    RESPONSE_NO_PLAYERSTATS = GUILDNAMENOTUNIQUE,
    WRONG_GUILD_PASSCODE = GUILDNAMENOTUNIQUE,
    AlreadyInGuild = AGEALREADYSET,
    INSUFFICIENT_PERMISSIONS = AGEALREADYSET,
    InsufficientLevel = AGEALREADYSET,
    RESPONSE_EXCEPTION = AGEALREADYSET,
    GUILD_IS_FULL = NOTFULLMEMBER,
    GuildFull = NOTFULLMEMBER,
    InsufficientPower = NOTFULLMEMBER,
    RESPONSE_NO_GUILD_NAME = NOTFULLMEMBER,
    FACEBOOK_ACCOUNT_ALREADY_LINKED = INSUFFICIENTRANK,
    GuildNotFound = INSUFFICIENTRANK,
    RESPONSE_NO_MEMBERS = INSUFFICIENTRANK,
    UserHasGuild = INSUFFICIENTRANK,
    INVALID_GUILD_PASSCODE = GUILDNOTFOUND,
    InsufficientRank = GUILDNOTFOUND,
    RESPONSE_NO_MOTD = GUILDNOTFOUND,
    UserHasNoGuild = GUILDNOTFOUND,
    DISPLAY_NAME_REJECTED = ALREADYREQUESTEDJOIN,
    LevelTooLow = ALREADYREQUESTEDJOIN,
    RESPONSE_NO_PUBLIC = ALREADYREQUESTEDJOIN,
    GuildClosed = PLAYERNOTFOUND,
    PLAYER_ALREADY_EXISTS = PLAYERNOTFOUND,
    RESPONSE_NO_JOIN_PASSWORD = PLAYERNOTFOUND,
    UserNameNotFound = PLAYERNOTFOUND,
    /// <summary>
    /// GUILD_NOT_FOUND is 11, but the tagged GUILDNOTFOUND is 8, so the two spellings are distinct
    /// values.
    /// </summary>
    GUILD_NOT_FOUND = LEADERCANTLEAVENONEMPTYGUILD,
    InviteOnly = LEADERCANTLEAVENONEMPTYGUILD,
    RESPONSE_NO_APPLICATION_TEXT = LEADERCANTLEAVENONEMPTYGUILD,
    RankInsufficient = LEADERCANTLEAVENONEMPTYGUILD,
    AlreadyInvited = LEADERCANTBEDEMOTED,
    FACEBOOK_URL_REJECTED = LEADERCANTBEDEMOTED,
    RESPONSE_ALREADY_IN_GUILD = LEADERCANTBEDEMOTED,
    RankInvalid = LEADERCANTBEDEMOTED,
    CannotDemoteLeader = GUILDCLOSED,
    DEVICE_HASH_ALREADY_EXISTS = GUILDCLOSED,
    InviteNotFound = GUILDCLOSED,
    RESPONSE_NO_APPLICATION = GUILDCLOSED,
    CannotPromoteToLeader = INVALIDARGUMENT,
    GUILD_REPLACED = INVALIDARGUMENT,
    RESPONSE_TOO_MANY_APPLICATIONS = INVALIDARGUMENT,
    RequestNotFound = INVALIDARGUMENT,
    CannotPromoteExistingLeader = FAILEDLEVELREQUIREMENT,
    GUEST_ACCOUNTS_NOT_ENABLED = FAILEDLEVELREQUIREMENT,
    MemberNotFound = FAILEDLEVELREQUIREMENT,
    RESPONSE_INVALID_INVITE = FAILEDLEVELREQUIREMENT,
    CannotKickLeader = GUILDFULL,
    CooldownActive = GUILDFULL,
    GUILD_NAME_EXISTS = GUILDFULL,
    RESPONSE_NO_APPLICANT = GUILDFULL,
    CannotKickSelf = GUILDAPPLICATIONSFULL,
    GUILD_NAME_REJECTED = GUILDAPPLICATIONSFULL,
    InsufficientFunds = GUILDAPPLICATIONSFULL,
    RESPONSE_IN_STASH = GUILDAPPLICATIONSFULL,
    AUTHS_MISMATCH = GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS,
    DescriptionInvalid = GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS,
    LeaveLeaderCannotForce = GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS,
    RESPONSE_INVALID_PROMOTE = GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS,
    ConfigInvalid = GUILDNAMECONTAINSPROFANITY,
    INVALID_PLAYER_NAME = GUILDNAMECONTAINSPROFANITY,
    MessageInvalid = GUILDNAMECONTAINSPROFANITY,
    RESPONSE_SAVE_ERROR = GUILDNAMECONTAINSPROFANITY,
    Banned = CHATMESSAGETOOLONG,
    INVALID_GUILD_NAME = CHATMESSAGETOOLONG,
    OtherError = CHATMESSAGETOOLONG,
    RESPONSE_CHARACTER_OFFLINE = CHATMESSAGETOOLONG,
    /// <summary>
    /// OK, GG_OK and GUILD_RESPONSE_OK join Ok, RESPONSE_SUCCESS and Success as further names for
    /// 0, giving seven names for success in all.
    /// </summary>
    OK = SUCCESS,
    GG_OK = SUCCESS,
    GUILD_RESPONSE_OK = SUCCESS
  }
  
  /// <summary>
  /// Has four wire values. INVALID at 3 has no GUILD_STATUS_ alias of its own.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GuildStatus")]
  public enum GuildStatus
  {
    [global::ProtoBuf.ProtoEnum(Name=@"OPEN", Value=0)]
    OPEN = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"APPLICATION_ONLY", Value=1)]
    APPLICATIONONLY = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"CLOSED", Value=2)]
    CLOSED = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"INVALID", Value=3)]
    INVALID = 3,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    None = OPEN,
    /// <summary>
    /// Open is 1, the number tagged APPLICATION_ONLY, not 0 like OPEN. Likewise, Closed is 3
    /// (INVALID) while CLOSED is 2, so these spellings are not interchangeable.
    /// </summary>
    Open = APPLICATIONONLY,
    InviteOnly = CLOSED,
    Closed = INVALID,
    /// <summary>
    /// Each group of four aliases starts again at 0 and runs through 3, so Unknown, Idle and None
    /// all equal OPEN.
    /// </summary>
    Unknown = OPEN,
    Recruit = APPLICATIONONLY,
    Public = CLOSED,
    Private = INVALID,
    Idle = OPEN,
    BattleReady = APPLICATIONONLY,
    FightInProgress = CLOSED,
    Victory = INVALID,
    /// <summary>
    /// GUILD_STATUS_OPEN, GUILD_STATUS_APPLICATION_ONLY and GUILD_STATUS_CLOSED equal 0, 1 and 2,
    /// matching the tagged members one for one.
    /// </summary>
    GUILD_STATUS_OPEN = OPEN,
    GUILD_STATUS_APPLICATION_ONLY = APPLICATIONONLY,
    GUILD_STATUS_CLOSED = CLOSED
  }
  
  /// <summary>
  /// Three values carry three alias groups, each starting again at 0: Attack, Player and Slow are
  /// all SLOW.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Initiative")]
  public enum Initiative
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SLOW", Value=0)]
    SLOW = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"MEDIUM", Value=1)]
    MEDIUM = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FAST", Value=2)]
    FAST = 2,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    Attack = SLOW,
    Defend = MEDIUM,
    Support = FAST,
    Player = SLOW,
    Enemy = MEDIUM,
    PassiveMatch = FAST,
    Slow = SLOW,
    Normal = MEDIUM,
    Fast = FAST
  }
  
  /// <summary>
  /// Two alias groups of four each map 0 to 3 in order; for example, NoLink and IltSquad both equal
  /// MAINSCREEN, 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"InterstitialLinkTyped")]
  public enum InterstitialLinkTyped
  {
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_STORE", Value=0)]
    GEMSTORE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"UNIT_STORE", Value=1)]
    UNITSTORE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"MAIN_SCREEN", Value=2)]
    MAINSCREEN = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"PVE_MAP_SCREEN", Value=3)]
    PVEMAPSCREEN = 3,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    IltWeb = GEMSTORE,
    IltPerson = UNITSTORE,
    IltSquad = MAINSCREEN,
    IltDeck = PVEMAPSCREEN,
    Shop = GEMSTORE,
    Event = UNITSTORE,
    NoLink = MAINSCREEN,
    LoadingScreen = PVEMAPSCREEN
  }
  
  /// <summary>
  /// Has only two tagged members and no aliases. 0 is PVEMAPID, so an unset key reads back as that
  /// member.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"InterstitialParamKeyTyped")]
  public enum InterstitialParamKeyTyped
  {
    [global::ProtoBuf.ProtoEnum(Name=@"PVE_MAP_ID", Value=0)]
    PVEMAPID = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"PVE_MAP_NODE_ID", Value=1)]
    PVEMAPNODEID = 1
  }
  
  /// <summary>
  /// Unset or 0 means LOSS. Enemy, DEFEAT and Lose are 0, while Player, VICTORY, Win and SUCCESS
  /// are 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Outcome")]
  public enum Outcome
  {
    [global::ProtoBuf.ProtoEnum(Name=@"LOSS", Value=0)]
    LOSS = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=1)]
    WIN = 1,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    Enemy = LOSS,
    Player = WIN,
    DEFEAT = LOSS,
    VICTORY = WIN,
    Lose = LOSS,
    Win = WIN,
    SUCCESS = WIN
  }
  
  /// <summary>
  /// Unknown and True are 0 like DEATH, so a field left at its default compares equal to all three.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"OutcomeReason")]
  public enum OutcomeReason
  {
    [global::ProtoBuf.ProtoEnum(Name=@"DEATH", Value=0)]
    DEATH = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"MAX_ROUNDS", Value=1)]
    MAXROUNDS = 1,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    Normal = DEATH,
    Timeout = MAXROUNDS,
    True = DEATH,
    Rune = MAXROUNDS,
    Unknown = DEATH,
    Energy = MAXROUNDS
  }
  
  /// <summary>
  /// The default 0 is VIRAL, not NONE, which is 3. An unset field therefore reads as VIRAL and
  /// compares unequal to NONE.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RewardReason")]
  public enum RewardReason
  {
    [global::ProtoBuf.ProtoEnum(Name=@"VIRAL", Value=0)]
    VIRAL = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_AWARD", Value=1)]
    BATTLEAWARD = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"BURSTLY", Value=2)]
    BURSTLY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=3)]
    NONE = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT", Value=4)]
    ACHIEVEMENT = 4,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    Waypoint = VIRAL,
    Task = BATTLEAWARD,
    PvpKill = BURSTLY,
    Gift = NONE,
    Resource = ACHIEVEMENT
  }
  
  /// <summary>
  /// Values start at 1, so default(RuneCraftingMode) is 0, which no member names. Enum.IsDefined
  /// returns false for it, and ToString gives the digits "0".
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RuneCraftingMode")]
  public enum RuneCraftingMode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SINGLE", Value=1)]
    SINGLE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE", Value=2)]
    TYPE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RARITY", Value=3)]
    RARITY = 3,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    Buff = SINGLE,
    Debuff = TYPE,
    Tiered = RARITY,
    SINGLE_CRAFTING = SINGLE,
    CRAFT_ALL_TYPE = TYPE,
    CRAFT_ALL_RARITY = RARITY
  }
  
  /// <summary>
  /// Success is 0, under the names RCRCSUCCESS, Ok and OK. The other five aliases map 1 to 5 in
  /// order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RuneCraftingResponseCode")]
  public enum RuneCraftingResponseCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_SUCCESS", Value=0)]
    RCRCSUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_EXPIRED", Value=1)]
    RCRCEXPIRED = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_RUNES_NOT_FOUND", Value=2)]
    RCRCRUNESNOTFOUND = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_RUNE_MISMATCH", Value=3)]
    RCRCRUNEMISMATCH = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_NO_UPGRADE", Value=4)]
    RCRCNOUPGRADE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"RCRC_RUNE_ALREADY_ASSIGNED", Value=5)]
    RCRCRUNEALREADYASSIGNED = 5,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    Ok = RCRCSUCCESS,
    Failed = RCRCEXPIRED,
    AlreadyCreated = RCRCRUNESNOTFOUND,
    NotInited = RCRCRUNEMISMATCH,
    NotEnoughMaterial = RCRCNOUPGRADE,
    NotReadyToPublish = RCRCRUNEALREADYASSIGNED,
    OK = RCRCSUCCESS
  }
  
  /// <summary>
  /// Values start at 1, so an unset field is 0 and has no name. Value 4 has three names, value 3
  /// has only EMAIL, and values 1 and 2 each have one alias.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ShareType")]
  public enum ShareType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SMS", Value=1)]
    SMS = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FACEBOOK", Value=2)]
    FACEBOOK = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"EMAIL", Value=3)]
    EMAIL = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"NULL", Value=4)]
    NULL = 4,
    /// <summary>
    /// The same values under the names the serializer and the client use for them.
    /// </summary>
    LINE = SMS,
    COMMUNITY = FACEBOOK,
    TWITTER = NULL,
    OTHER = NULL
  }
  
  /// <summary>
  /// Tagged values come in odd/even pairs from 1 to 6. Two alias groups of six each map onto 1 to 6
  /// in order, so POISON and GROGGY are both 1, and STUN and SPORE_OVERDOSE are both 6.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"StatusAilments")]
  public enum StatusAilments
  {
    [global::ProtoBuf.ProtoEnum(Name=@"POISONED", Value=1)]
    POISONED = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"UNPOISONED", Value=2)]
    UNPOISONED = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"STUNNED", Value=3)]
    STUNNED = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"UNSTUNNED", Value=4)]
    UNSTUNNED = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"BURNING", Value=5)]
    BURNING = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"UNBURNING", Value=6)]
    UNBURNING = 6,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    POISON = POISONED,
    MISS = UNPOISONED,
    CONVICTION = STUNNED,
    UNDEAD = UNSTUNNED,
    DIVINITY = BURNING,
    STUN = UNBURNING,
    GROGGY = POISONED,
    EXHAUSTED = UNPOISONED,
    SLUMBER = STUNNED,
    AFFECTION_HIGH = UNSTUNNED,
    AFFECTION_LOW = BURNING,
    SPORE_OVERDOSE = UNBURNING
  }
  
  /// <summary>
  /// Values run from 1 to 6 with no 0, so an unset field holds a number no member names. Each of
  /// the six aliases maps one to one onto these values in order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"StorePlatform")]
  public enum StorePlatform
  {
    [global::ProtoBuf.ProtoEnum(Name=@"APPLE_NA", Value=1)]
    APPLENA = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"APPLE_ROW", Value=2)]
    APPLEROW = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"GOOGLE_NA", Value=3)]
    GOOGLENA = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"GOOGLE_ROW", Value=4)]
    GOOGLEROW = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"DEV", Value=5)]
    DEV = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"FB", Value=6)]
    FB = 6,
    /// <summary>
    /// The same values under the names the serializer uses for them.
    /// </summary>
    Android = APPLENA,
    Ios = APPLEROW,
    Windows = GOOGLENA,
    Mac = GOOGLEROW,
    Web = DEV,
    Sensibill = FB
  }
}
