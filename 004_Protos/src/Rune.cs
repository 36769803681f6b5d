/*
 * Holds one rune instance as five optional fields: two string ids, two long expiry times and a
 * NewlyOwned flag. Each field is skipped on the wire while at its default.
 */
namespace Protos
{
  /// <summary>
  /// A rune the player owns.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rune")]
  public class Rune : global::ProtoBuf.IExtensible
  {
    private string _runeDefId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rune_def_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string RuneDefId
    {
      get { return _runeDefId; }
      set { _runeDefId = value; }
    }
    /// <summary>
    /// ExpireTime and InventoryExpireTime are separate longs, each 0 by default and not written at
    /// 0, so a rune sent without one reads back with 0 there.
    /// </summary>
    private long _expireTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ExpireTime
    {
      get { return _expireTime; }
      set { _expireTime = value; }
    }
    /// <summary>
    /// Default is the empty string; an unset id is skipped on write and reads back as empty, not
    /// null.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _inventoryExpireTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inventory_expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long InventoryExpireTime
    {
      get { return _inventoryExpireTime; }
      set { _inventoryExpireTime = value; }
    }
    /// <summary>
    /// False by default and omitted when false, so only runes with the flag set spend bytes on it.
    /// </summary>
    private bool _newlyOwned = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newly_owned", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool NewlyOwned
    {
      get { return _newlyOwned; }
      set { _newlyOwned = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
