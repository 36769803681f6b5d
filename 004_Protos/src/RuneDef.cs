/*
 * Holds one rune definition as twelve optional fields: strings for ids, types and art, ints for
 * duration and rarity, and signed buff and debuff values. Each member is skipped on the wire while
 * at its default, so a definition only pays for what it sets. Readers get empty strings and zeros
 * for anything left out.
 */
namespace Protos
{
  /// <summary>
  /// A rune definition: its buffs, debuffs, look and rarity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RuneDef")]
  public class RuneDef : global::ProtoBuf.IExtensible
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
    /// Tag 2; tags 3 and 5 are not used by any member, so DebuffType sits at 4 and ThumbImage at 6,
    /// and a new member must pick a tag not already taken here.
    /// </summary>
    private string _buffType = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BuffType
    {
      get { return _buffType; }
      set { _buffType = value; }
    }
    private string _debuffType = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"debuff_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DebuffType
    {
      get { return _debuffType; }
      set { _debuffType = value; }
    }
    private string _thumbImage = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"thumb_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ThumbImage
    {
      get { return _thumbImage; }
      set { _thumbImage = value; }
    }
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    /// <summary>
    /// Plain TwosComplement int, 0 by default and then omitted; this class does not fix its unit.
    /// </summary>
    private int _duration = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Kept as a plain int rather than the Rarity enum, so any number round-trips; its default 0
    /// matches no Rarity member and is not written.
    /// </summary>
    private int _rarity = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    private string _buffTypeIcon = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"buff_type_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BuffTypeIcon
    {
      get { return _buffTypeIcon; }
      set { _buffTypeIcon = value; }
    }
    /// <summary>
    /// ZigZag encoding keeps small negatives short: -5 maps to 9 and 5 to 10, each one byte, where
    /// TwosComplement would spend ten bytes on -5; DebuffValue uses the same format.
    /// </summary>
    private int _buffValue = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"buff_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int BuffValue
    {
      get { return _buffValue; }
      set { _buffValue = value; }
    }
    private int _debuffValue = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"debuff_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DebuffValue
    {
      get { return _debuffValue; }
      set { _debuffValue = value; }
    }
    /// <summary>
    /// Empty by default and skipped when empty, so a definition that leaves it unset sends nothing
    /// at tag 14.
    /// </summary>
    private string _craftToId = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"craft_to_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string CraftToId
    {
      get { return _craftToId; }
      set { _craftToId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
