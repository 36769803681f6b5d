/*
 * Describes a timed map event as a protobuf-net message: localization keys for title, subtitle and
 * descriptions, a start and end time, a priority, an event type and highlight color, an unlock
 * item id and quantity, run limits and a list of per-map NexusMapStatus entries. Most scalars are
 * optional members whose field initializer matches their DefaultValue, so a member still at its
 * default is left out when written and comes back as that default when absent on read. The status
 * list fills in place during deserialization, and unknown tags are held in the extension object.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NexusMapEvent")]
  public class NexusMapEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Strings start as the empty string rather than null, matching their DefaultValue, so a reader
    /// gets an empty string for any key the sender left out, and setting one to empty makes the
    /// serializer omit it.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _titleKey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TitleKey
    {
      get { return _titleKey; }
      set { _titleKey = value; }
    }
    private string _descriptionKey = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DescriptionKey
    {
      get { return _descriptionKey; }
      set { _descriptionKey = value; }
    }
    /// <summary>
    /// StartTime and EndTime are TwosComplement varints: 0 is skipped as the default, a value below
    /// 128 takes one byte, 300 takes two, and any negative value takes ten.
    /// </summary>
    private long _startTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StartTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EndTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// Read-only list exposed only through a getter: the serializer appends each decoded
    /// NexusMapStatus to this instance, so the property is never null, an empty list writes nothing
    /// for tag 6, and entries keep the order they had on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.NexusMapStatus> _nexusMapStatus = new global::System.Collections.Generic.List<global::Protos.NexusMapStatus>();
    [global::ProtoBuf.ProtoMember(6, Name=@"nexus_map_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.NexusMapStatus> NexusMapStatus
    {
      get { return _nexusMapStatus; }
    }
    
    private string _descriptionLongKey = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"description_long_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DescriptionLongKey
    {
      get { return _descriptionLongKey; }
      set { _descriptionLongKey = value; }
    }
    private string _descriptionImage = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"description_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DescriptionImage
    {
      get { return _descriptionImage; }
      set { _descriptionImage = value; }
    }
    /// <summary>
    /// No member of this class uses tag 9; tags, not names or declaration order, identify members
    /// on the wire, so renumbering a member sends data written with the old number into the
    /// extension object instead.
    /// </summary>
    private int _priority;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    private string _eventType = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    private HighlightColor _highlightColor = default(HighlightColor);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"highlight_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HighlightColor HighlightColor
    {
      get { return _highlightColor; }
      set { _highlightColor = value; }
    }
    private string _eventSubtitle = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"event_subtitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventSubtitle
    {
      get { return _eventSubtitle; }
      set { _eventSubtitle = value; }
    }
    private string _tutorialMessageId = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"tutorial_message_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TutorialMessageId
    {
      get { return _tutorialMessageId; }
      set { _tutorialMessageId = value; }
    }
    /// <summary>
    /// UnlockInvItemId and UnlockInvItemQty are independent members: each is omitted when 0, and
    /// nothing here ties the quantity to the id or checks either for a range.
    /// </summary>
    private int _unlockInvItemId;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"unlock_inv_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int UnlockInvItemId
    {
      get { return _unlockInvItemId; }
      set { _unlockInvItemId = value; }
    }
    private int _unlockInvItemQty;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"unlock_inv_item_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int UnlockInvItemQty
    {
      get { return _unlockInvItemQty; }
      set { _unlockInvItemQty = value; }
    }
    /// <summary>
    /// MaximumRuns, TimeLimit and RemainingAvailableRuns are carried as given; the class neither
    /// counts runs down nor compares remaining runs against the maximum.
    /// </summary>
    private int _maximumRuns;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"maximum_runs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaximumRuns
    {
      get { return _maximumRuns; }
      set { _maximumRuns = value; }
    }
    private int _timeLimit;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"time_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TimeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    /// <summary>
    /// A long like the start and end times, so it holds values beyond the int range; 0 is its
    /// default and is not written.
    /// </summary>
    private long _lastUnlockedUnixTimestamp;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"last_unlocked_unix_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long LastUnlockedUnixTimestamp
    {
      get { return _lastUnlockedUnixTimestamp; }
      set { _lastUnlockedUnixTimestamp = value; }
    }
    private int _remainingAvailableRuns;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"remaining_available_runs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RemainingAvailableRuns
    {
      get { return _remainingAvailableRuns; }
      set { _remainingAvailableRuns = value; }
    }
    /// <summary>
    /// Holds fields from the wire whose tags this contract does not define; GetExtensionObject
    /// creates it only when called with createIfMissing true, and the serializer writes those
    /// fields back out so they round-trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
