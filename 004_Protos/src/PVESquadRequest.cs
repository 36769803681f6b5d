/*
 * Carries the three values that pick a PVE node when asking for its squad: a map id string, an int
 * step and an event id string, each a private field behind a plain get/set property. protobuf-net
 * reads and writes the properties by their tag numbers 1 to 3. Fields it does not recognise are
 * kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the enemy squad of one node of a PVE map.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVESquadRequest")]
  public class PVESquadRequest : global::ProtoBuf.IExtensible
  {
    private string _mapId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    /// <summary>
    /// Step 0 is the default and is not written; a Step of 3 goes out as the bytes 0x10 0x03 (key
    /// 2&lt;&lt;3 = 16, then the varint 3).
    /// </summary>
    private int _step = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Step
    {
      get { return _step; }
      set { _step = value; }
    }
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
