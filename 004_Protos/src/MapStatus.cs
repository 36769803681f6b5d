/*
 * Describes the player's state on one map: its id, step counters, a completed flag, a prefab name,
 * a list of Node entries and an event id, as protobuf fields 1 to 8. Zero, false and empty values
 * are left off the wire and read back as those same defaults. Nothing here relates the counters to
 * each other or to the node list. Any agreement between CurrentStep, TotalSteps, Step and
 * Completed depends on the sender.
 */
namespace Protos
{
  /// <summary>
  /// The player's progress on one PVE map: steps done, nodes and whether it is completed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapStatus")]
  public class MapStatus : global::ProtoBuf.IExtensible
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// CurrentStep and TotalSteps are independent ints. A map at 3 of 10 steps sends both values,
    /// while a count of 0 is omitted.
    /// </summary>
    private int _currentStep = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurrentStep
    {
      get { return _currentStep; }
      set { _currentStep = value; }
    }
    private int _totalSteps = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_steps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TotalSteps
    {
      get { return _totalSteps; }
      set { _totalSteps = value; }
    }
    /// <summary>
    /// False is the default, so only true is written, as key 0x20 followed by 0x01.
    /// </summary>
    private bool _completed = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"completed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Completed
    {
      get { return _completed; }
      set { _completed = value; }
    }
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    /// <summary>
    /// Nodes keep the order in which they were sent. Reading into an instance that already holds
    /// nodes appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Node> _node = new global::System.Collections.Generic.List<Protos.Node>();
    [global::ProtoBuf.ProtoMember(6, Name=@"node", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Node> Node
    {
      get { return _node; }
    }
    /// <summary>
    /// Step is stored apart from CurrentStep (tag 7 versus tag 2), and nothing here keeps the two
    /// equal.
    /// </summary>
    private int _step = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Step
    {
      get { return _step; }
      set { _step = value; }
    }
    /// <summary>
    /// EventId is kept exactly as given. An empty value is not sent and reads back as empty.
    /// </summary>
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
