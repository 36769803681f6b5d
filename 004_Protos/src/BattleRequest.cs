/*
 * Names the battle a player wants to fight: a target id, a PvE node step, which squad to use, and
 * an event id. Tags 3 and 4 are not declared, so data arriving under them goes to the extension
 * holder rather than to any property.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleRequest")]
  public class BattleRequest : global::ProtoBuf.IExtensible
  {
    private int _pveNodeStep;
    private int _squadIndex;
    private string _targetId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }

    /// <summary>
    /// A step of 0 is not written, so on the wire a request for step 0 is identical to one with no
    /// step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pve_node_step", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PveNodeStep
    {
      get { return _pveNodeStep; }
      set { _pveNodeStep = value; }
    }

    /// <summary>
    /// Tag 5 follows tag 2 directly. An index of 0 and an omitted index decode to the same value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"squad_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadIndex
    {
      get { return _squadIndex; }
      set { _squadIndex = value; }
    }

    /// <summary>
    /// The event id defaults to an empty string and is sent only when non-empty.
    /// </summary>
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }

    /// <summary>
    /// Fields under undeclared tags, such as 3 and 4, land here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
