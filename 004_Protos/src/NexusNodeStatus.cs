/*
 * Records one node's step, wins, losses and a previous win count as a small protobuf-net message
 * held in the map status list. All four ints are optional varints that default to 0, so a node
 * with no results writes only its nonzero members, possibly none.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NexusNodeStatus")]
  public class NexusNodeStatus : global::ProtoBuf.IExtensible
  {
    private int _nodeStep;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"node_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NodeStep
    {
      get { return _nodeStep; }
      set { _nodeStep = value; }
    }
    private int _wins;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Wins
    {
      get { return _wins; }
      set { _wins = value; }
    }
    private int _losses;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"losses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Losses
    {
      get { return _losses; }
      set { _losses = value; }
    }
    /// <summary>
    /// PreviousWins is a separate member from Wins; nothing here derives one from the other or
    /// updates it when Wins changes.
    /// </summary>
    private int _previousWins;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"previous_wins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PreviousWins
    {
      get { return _previousWins; }
      set { _previousWins = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
