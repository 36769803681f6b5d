/*
 * Describes an opponent found by matchmaking, nested as MatchMakingResponse.Player. It carries
 * profile values (id, name, xp, level, squad xp, avatar), the squad and its units, runes, guild
 * info, a guaranteed award and trophy values. The messages Squad, GuaranteedAward and GuildInfo
 * default to null and stay null when absent. The SquadUnit and Rune lists are never null but may
 * be empty. Scalar fields at their defaults are not written, so a zero xp or trophy count reads
 * back the same as one never sent.
 */
namespace Protos
{
  /// <summary>
  /// An opponent: its profile, squad, units, runes, guild and the award for beating it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchedPlayer")]
  public class MatchedPlayer : global::ProtoBuf.IExtensible
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _fullName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"full_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FullName
    {
      get { return _fullName; }
      set { _fullName = value; }
    }
    /// <summary>
    /// Xp, Level and SquadXp are stored separately. Nothing here derives the level from the xp.
    /// </summary>
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _squadXp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"squad_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadXp
    {
      get { return _squadXp; }
      set { _squadXp = value; }
    }
    private string _avatarRef = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AvatarRef
    {
      get { return _avatarRef; }
      set { _avatarRef = value; }
    }
    /// <summary>
    /// Squad and SquadUnit are separate fields, and nothing ties the squad's contents to the
    /// entries of the SquadUnit list.
    /// </summary>
    private Protos.Squad _squad = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Squad Squad
    {
      get { return _squad; }
      set { _squad = value; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Unit> _squadUnit = new global::System.Collections.Generic.List<Protos.Unit>();
    [global::ProtoBuf.ProtoMember(8, Name=@"squad_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Unit> SquadUnit
    {
      get { return _squadUnit; }
    }
    /// <summary>
    /// Reuses InventoryDelta, so the award can carry items, units, runes, gear and rarity previews.
    /// It is null when the reply omits field 9.
    /// </summary>
    private Protos.InventoryDelta _guaranteedAward = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guaranteed_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta GuaranteedAward
    {
      get { return _guaranteedAward; }
      set { _guaranteedAward = value; }
    }
    /// <summary>
    /// TrophiesGain and TrophiesLoss are sent as given, with no sign rule applied. A loss sent as
    /// 15 costs one byte as a varint, while -15 would cost ten.
    /// </summary>
    private int _trophiesGain = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"trophies_gain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophiesGain
    {
      get { return _trophiesGain; }
      set { _trophiesGain = value; }
    }
    private int _trophiesLoss = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"trophies_loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophiesLoss
    {
      get { return _trophiesLoss; }
      set { _trophiesLoss = value; }
    }
    /// <summary>
    /// Trophies is a third value that the code does not link to the gain and loss values. A value
    /// of 0 is not written.
    /// </summary>
    private int _trophies = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"trophies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Trophies
    {
      get { return _trophies; }
      set { _trophies = value; }
    }
    /// <summary>
    /// Tag 13 has no member here, so a field 13 from a peer lands in the extension object. Runes
    /// use tag 14 and keep their order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(14, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }
    /// <summary>
    /// Null when the reply carries no guild info, so callers must check it before reading.
    /// </summary>
    private Protos.ObservedGuildInfo _guildInfo = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.ObservedGuildInfo GuildInfo
    {
      get { return _guildInfo; }
      set { _guildInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
