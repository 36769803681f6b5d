/*
 * Describes one battle node on a map as a protobuf-net message: its step, environment, win and
 * loss counts, wins needed for mastery, five optional PVEAward slots, grind, boss and event flags,
 * a 3D position, a prefab name and energy and potion costs. Properties are plain accessors, so the
 * class keeps no rule linking wins to WinsToMaster or choosing which award applies. Optional
 * members at their default are not written, and ChargeOnRetry, the one member with a non-zero
 * default, behaves differently from the rest.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Node")]
  public class Node : global::ProtoBuf.IExtensible
  {
    private int _step;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Step
    {
      get { return _step; }
      set { _step = value; }
    }
    private string _battleEnvironment = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battle_environment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BattleEnvironment
    {
      get { return _battleEnvironment; }
      set { _battleEnvironment = value; }
    }
    private int _wins;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Wins
    {
      get { return _wins; }
      set { _wins = value; }
    }
    /// <summary>
    /// WinsToMaster and Wins are independent numbers; with Wins 3 and WinsToMaster 5 both are
    /// simply stored, and the class neither computes remaining wins nor flags mastery.
    /// </summary>
    private int _winsToMaster;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wins_to_master", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int WinsToMaster
    {
      get { return _winsToMaster; }
      set { _winsToMaster = value; }
    }
    /// <summary>
    /// Each of the five award slots starts null and is written only when set, so a null slot reads
    /// back as null and any combination of slots may be present.
    /// </summary>
    private global::Protos.PVEAward _nodeMasteryAward = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"node_mastery_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.PVEAward NodeMasteryAward
    {
      get { return _nodeMasteryAward; }
      set { _nodeMasteryAward = value; }
    }
    private global::Protos.PVEAward _firstWinAward = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"first_win_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.PVEAward FirstWinAward
    {
      get { return _firstWinAward; }
      set { _firstWinAward = value; }
    }
    private global::Protos.PVEAward _defaultAward = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"default_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.PVEAward DefaultAward
    {
      get { return _defaultAward; }
      set { _defaultAward = value; }
    }
    private global::Protos.PVEAward _challengeAward = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"challenge_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.PVEAward ChallengeAward
    {
      get { return _challengeAward; }
      set { _challengeAward = value; }
    }
    private global::Protos.PVEAward _grindAward = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"grind_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.PVEAward GrindAward
    {
      get { return _grindAward; }
      set { _grindAward = value; }
    }
    /// <summary>
    /// Grind and Boss are independent flags written only when true; both, either or neither may be
    /// set.
    /// </summary>
    private bool _grind;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"grind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Grind
    {
      get { return _grind; }
      set { _grind = value; }
    }
    private bool _boss;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Boss
    {
      get { return _boss; }
      set { _boss = value; }
    }
    private int _losses;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"losses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Losses
    {
      get { return _losses; }
      set { _losses = value; }
    }
    private bool _onEvent;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"on_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool OnEvent
    {
      get { return _onEvent; }
      set { _onEvent = value; }
    }
    /// <summary>
    /// A long varint like the other time values; it is stored whether or not OnEvent is true, and 0
    /// is skipped on the wire.
    /// </summary>
    private long _eventEndTime;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"event_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EventEndTime
    {
      get { return _eventEndTime; }
      set { _eventEndTime = value; }
    }
    /// <summary>
    /// Position is a nested NodePosition that stays null unless sent or set, so reading X, Y or Z
    /// needs a null check first.
    /// </summary>
    private global::Protos.NodePosition _position = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.NodePosition Position
    {
      get { return _position; }
      set { _position = value; }
    }
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    /// <summary>
    /// EnergyCost and PotionCost default to 0 and are omitted at 0, so a free node and a node whose
    /// cost was never sent look the same after a read.
    /// </summary>
    private int _energyCost;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"energy_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnergyCost
    {
      get { return _energyCost; }
      set { _energyCost = value; }
    }
    /// <summary>
    /// Both the initializer and the DefaultValue are true, so true is never written and only false
    /// goes on the wire; a message without tag 18 reads back as true. Changing only one of the two
    /// would make either a sent true or an absent field read back as false.
    /// </summary>
    private bool _chargeOnRetry = true;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"charge_on_retry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(true)]
    public bool ChargeOnRetry
    {
      get { return _chargeOnRetry; }
      set { _chargeOnRetry = value; }
    }
    private int _potionCost;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"potion_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PotionCost
    {
      get { return _potionCost; }
      set { _potionCost = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags, created only on request, so they are written back out
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
