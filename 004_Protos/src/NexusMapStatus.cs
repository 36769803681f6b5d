/*
 * Holds one map's progress within a nexus event as a protobuf-net message: identifiers and
 * localization keys, a step and completion count, a sort order, committed and reset flags,
 * optional delayed rewards, chaser unit keys, game changer keys and a list of per-node
 * NexusNodeStatus entries. Each property only reads or writes its backing field, so values are
 * carried as sent with no checks between them. Members equal to their defaults are left off the
 * wire, and unknown tags are kept in the extension object.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NexusMapStatus")]
  public class NexusMapStatus : global::ProtoBuf.IExtensible
  {
    private string _mapId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private string _mapDescKey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_desc_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MapDescKey
    {
      get { return _mapDescKey; }
      set { _mapDescKey = value; }
    }
    /// <summary>
    /// MapStep and Completions are varint ints defaulting to 0, so a map at step 0 with no
    /// completions writes neither member.
    /// </summary>
    private int _mapStep;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MapStep
    {
      get { return _mapStep; }
      set { _mapStep = value; }
    }
    private int _completions;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"completions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Completions
    {
      get { return _completions; }
      set { _completions = value; }
    }
    private string _mapTitleKey = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"map_title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MapTitleKey
    {
      get { return _mapTitleKey; }
      set { _mapTitleKey = value; }
    }
    /// <summary>
    /// SortOrder is only a carried number; nothing in this class orders maps or the node list by
    /// it.
    /// </summary>
    private int _sortOrder;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sort_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SortOrder
    {
      get { return _sortOrder; }
      set { _sortOrder = value; }
    }
    /// <summary>
    /// Bool members default to false and are written only when true, so a false flag and an absent
    /// flag read back the same.
    /// </summary>
    private bool _committed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"committed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Committed
    {
      get { return _committed; }
      set { _committed = value; }
    }
    /// <summary>
    /// Starts null and writes nothing for tag 8 while null, so an absent value reads back as null,
    /// whereas an empty InventoryDelta is written as a zero-length message and reads back as a
    /// non-null object; callers must check for null before use.
    /// </summary>
    private global::Protos.InventoryDelta _delayedRewards = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"delayed_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.InventoryDelta DelayedRewards
    {
      get { return _delayedRewards; }
      set { _delayedRewards = value; }
    }
    private bool _reset;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Reset
    {
      get { return _reset; }
      set { _reset = value; }
    }
    /// <summary>
    /// Three chaser unit strings sit side by side, ChaserUnit at tag 10 and the not-acquired and
    /// acquired variants at 14 and 15; the class does not choose among them.
    /// </summary>
    private string _chaserUnit = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chaser_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ChaserUnit
    {
      get { return _chaserUnit; }
      set { _chaserUnit = value; }
    }
    private string _gameChangerDescKey = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"game_changer_desc_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GameChangerDescKey
    {
      get { return _gameChangerDescKey; }
      set { _gameChangerDescKey = value; }
    }
    private string _gameChangerTextureKey = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"game_changer_texture_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GameChangerTextureKey
    {
      get { return _gameChangerTextureKey; }
      set { _gameChangerTextureKey = value; }
    }
    /// <summary>
    /// Same pattern as the event's status list: created once, filled in place by the serializer,
    /// never null, and an empty list adds nothing to the message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.NexusNodeStatus> _nexusNodeStatus = new global::System.Collections.Generic.List<global::Protos.NexusNodeStatus>();
    [global::ProtoBuf.ProtoMember(13, Name=@"nexus_node_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.NexusNodeStatus> NexusNodeStatus
    {
      get { return _nexusNodeStatus; }
    }
    
    private string _chaserUnitNotAcquired = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"chaser_unit_not_acquired", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ChaserUnitNotAcquired
    {
      get { return _chaserUnitNotAcquired; }
      set { _chaserUnitNotAcquired = value; }
    }
    private string _chaserUnitAcquired = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"chaser_unit_acquired", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ChaserUnitAcquired
    {
      get { return _chaserUnitAcquired; }
      set { _chaserUnitAcquired = value; }
    }
    /// <summary>
    /// Extension storage for unknown tags, created on demand through GetExtensionObject and written
    /// back on serialization so fields this contract lacks survive a pass through this type.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
