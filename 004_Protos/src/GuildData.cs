/*
 * Describes one guild as a protobuf-net message that mixes optional strings, required numbers and
 * two repeated lists. The string fields have no initializer and no DefaultValue, so they start
 * null and are written only when set. The six required fields (icon, status, level, creation date,
 * member cap, last message time) are always written, even at zero, and the member and request
 * lists start empty and are filled in place.
 */
namespace Protos
{
  /// <summary>
  /// A guild: its settings, members and pending join requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildData")]
  public class GuildData : global::ProtoBuf.IExtensible
  {
    private string _id;
    /// <summary>
    /// Null until set; a null id is skipped on write, and a reader that received none sees null,
    /// not an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _description;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }
    private string _messageOfTheDay;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message_of_the_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MessageOfTheDay
    {
      get { return _messageOfTheDay; }
      set { _messageOfTheDay = value; }
    }
    private string _language;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Language
    {
      get { return _language; }
      set { _language = value; }
    }
    private int _icon;
    /// <summary>
    /// Required, so 0 is still written; a value of 3 takes one varint byte after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private Protos.GuildStatus _status;
    /// <summary>
    /// An enum sent as a required varint, so its zero value is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GuildStatus Status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _requiredPlayerLevel;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"required_player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RequiredPlayerLevel
    {
      get { return _requiredPlayerLevel; }
      set { _requiredPlayerLevel = value; }
    }
    private long _creationDate;
    /// <summary>
    /// Written as a varint of the long, so its byte size grows with the value, up to ten bytes; a
    /// negative value always takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"creation_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CreationDate
    {
      get { return _creationDate; }
      set { _creationDate = value; }
    }
    private readonly global::System.Collections.Generic.List<Protos.GuildMember> _members = new global::System.Collections.Generic.List<Protos.GuildMember>();
    /// <summary>
    /// Get-only, so deserializing appends members to this list; nothing here keeps its count at or
    /// below MaxMembers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GuildMember> Members
    {
      get { return _members; }
    }
    private readonly global::System.Collections.Generic.List<Protos.GuildPendingJoinRequest> _pendingRequests = new global::System.Collections.Generic.List<Protos.GuildPendingJoinRequest>();
    /// <summary>
    /// Kept apart from Members and filled the same way, by appending while deserializing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"pending_requests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GuildPendingJoinRequest> PendingRequests
    {
      get { return _pendingRequests; }
    }
    private int _maxMembers;
    /// <summary>
    /// Required and always written; the message holds the cap but does not enforce it against the
    /// count of Members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"max_members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxMembers
    {
      get { return _maxMembers; }
      set { _maxMembers = value; }
    }
    private long _lastMessageTime;
    /// <summary>
    /// Same varint encoding as CreationDate, and required, so it is written even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"last_message_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LastMessageTime
    {
      get { return _lastMessageTime; }
      set { _lastMessageTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
