/*
 * Reports the outcome of a claim as a protobuf-net message: a string id, an optional
 * InventoryDelta submessage and three 64-bit times. Every field is optional. The submessage
 * defaults to null and the longs to 0, and fields at those values are skipped when writing and
 * come back at the same values when reading.
 */
namespace Protos
{
  /// <summary>
  /// What a claimed news-feed item gave, with the server time and the refill times of stamina and
  /// energy.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimResponse")]
  public class ClaimResponse : global::ProtoBuf.IExtensible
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
    /// Stays null when the sender left it out, so readers must check it before use; when set, it is
    /// written as a length-prefixed nested message.
    /// </summary>
    private Protos.InventoryDelta _inventoryDelta = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inventory_delta", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta InventoryDelta
    {
      get { return _inventoryDelta; }
      set { _inventoryDelta = value; }
    }
    private long _currentServerTime = default(long);
    /// <summary>
    /// Written as a varint of the 64-bit value, 7 bits per byte, so any value below 2^42 fits in
    /// six bytes; 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CurrentServerTime
    {
      get { return _currentServerTime; }
      set { _currentServerTime = value; }
    }
    private long _staminaFullTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stamina_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StaminaFullTime
    {
      get { return _staminaFullTime; }
      set { _staminaFullTime = value; }
    }
    private long _energyFullTime = default(long);
    /// <summary>
    /// As with the other two times, 0 here means either sent as 0 or not sent, and the reader can't
    /// tell which.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"energy_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EnergyFullTime
    {
      get { return _energyFullTime; }
      set { _energyFullTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
