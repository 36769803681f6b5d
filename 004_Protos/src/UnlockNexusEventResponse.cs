/*
 * A protobuf-net message returning the nexus event id together with a 64-bit unlock timestamp and
 * an inventory item id and quantity at tags 1 to 4. Its item fields sit at tags 3 and 4, while the
 * request's are at 2 and 3, so neither type can be read as the other.
 */
namespace Protos
{
  /// <summary>
  /// The unlocked event, when it was unlocked and how many of the item the player has left.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockNexusEventResponse")]
  public class UnlockNexusEventResponse : global::ProtoBuf.IExtensible
  {
    private string _nexusEventId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nexus_event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string NexusEventId
    {
      get { return _nexusEventId; }
      set { _nexusEventId = value; }
    }
    private long _timeUnlockedUnixTime = default(long);
    /// <summary>
    /// Held as a long so that values beyond the int range fit. It is encoded as a varint, and a
    /// value of 0 is omitted on the wire and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_unlocked_unix_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long TimeUnlockedUnixTime
    {
      get { return _timeUnlockedUnixTime; }
      set { _timeUnlockedUnixTime = value; }
    }
    private int _invItemId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inv_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InvItemId
    {
      get { return _invItemId; }
      set { _invItemId = value; }
    }
    private int _invItemQty = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inv_item_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InvItemQty
    {
      get { return _invItemQty; }
      set { _invItemQty = value; }
    }
    /// <summary>
    /// Extension store for fields this class lacks, created only when asked for with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
