/*
 * Describes a store item's visibility limits as optional protobuf-net fields in four min and max
 * pairs: player level, player spend, and a PVE map paired with a node on it. Each field is left
 * off the wire when it holds its default of zero or the empty string. The message only carries the
 * values; nothing in it compares a player against them or checks that a minimum is not above its
 * maximum.
 */
namespace Protos
{
  /// <summary>
  /// Limits that decide which players see a store item: level, money spent and PVE map progress.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Filter")]
  public class Filter : global::ProtoBuf.IExtensible
  {
    private int _minPlayerLevel = default(int);
    /// <summary>
    /// Level limits go out as plain varints: a level of 30 takes one byte after the tag, while a
    /// negative level would take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"min_player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MinPlayerLevel
    {
      get { return _minPlayerLevel; }
      set { _minPlayerLevel = value; }
    }
    private int _maxPlayerLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxPlayerLevel
    {
      get { return _maxPlayerLevel; }
      set { _maxPlayerLevel = value; }
    }
    private double _minPlayerSpend = default(double);
    /// <summary>
    /// Spend limits use FixedSize, so each nonzero value, say 4.99, costs eight bytes as an IEEE
    /// double; 0.0 equals the DefaultValue and is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_player_spend", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double MinPlayerSpend
    {
      get { return _minPlayerSpend; }
      set { _minPlayerSpend = value; }
    }
    private double _maxPlayerSpend = default(double);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_player_spend", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double MaxPlayerSpend
    {
      get { return _maxPlayerSpend; }
      set { _maxPlayerSpend = value; }
    }
    private string _minPveMapUnlocked = "";
    /// <summary>
    /// The map id and the node field under tag 6 form one pair; a receiver gets an empty string
    /// when the map was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"min_pve_map_unlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MinPveMapUnlocked
    {
      get { return _minPveMapUnlocked; }
      set { _minPveMapUnlocked = value; }
    }
    private int _minPveMapNodeUnlocked = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"min_pve_map_node_unlocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MinPveMapNodeUnlocked
    {
      get { return _minPveMapNodeUnlocked; }
      set { _minPveMapNodeUnlocked = value; }
    }
    private string _maxPveMapUnlocked = "";
    /// <summary>
    /// Same shape as the minimum pair, under tags 7 and 8, so the two pairs can be set
    /// independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_pve_map_unlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MaxPveMapUnlocked
    {
      get { return _maxPveMapUnlocked; }
      set { _maxPveMapUnlocked = value; }
    }
    private int _maxPveMapNodeUnlocked = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"max_pve_map_node_unlocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxPveMapNodeUnlocked
    {
      get { return _maxPveMapNodeUnlocked; }
      set { _maxPveMapNodeUnlocked = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
