/*
 * A protobuf-net message carrying one integer tutorial state and three completion flags, each a
 * bare property over a private field. All four are optional on the wire and fall back to 0 or
 * false when absent.
 */
namespace Protos
{
  /// <summary>
  /// Saves the player's tutorial state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateFtueStateRequest")]
  public class UpdateFtueStateRequest : global::ProtoBuf.IExtensible
  {
    private int _ftueState = default(int);
    /// <summary>
    /// Varint-encoded: a negative state costs ten bytes, and 0 is omitted because it equals
    /// DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ftue_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FtueState
    {
      get { return _ftueState; }
      set { _ftueState = value; }
    }
    private bool _ftueComplete = default(bool);
    /// <summary>
    /// A false flag equals its DefaultValue and is not written, so sending false cannot be told
    /// apart from not sending the flag at all. Only true values reach the wire, and the same holds
    /// for the two flags below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ftue_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool FtueComplete
    {
      get { return _ftueComplete; }
      set { _ftueComplete = value; }
    }
    private bool _ftueCompleteFortify = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ftue_complete_fortify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool FtueCompleteFortify
    {
      get { return _ftueCompleteFortify; }
      set { _ftueCompleteFortify = value; }
    }
    private bool _ftueCompleteConsume = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ftue_complete_consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool FtueCompleteConsume
    {
      get { return _ftueCompleteConsume; }
      set { _ftueCompleteConsume = value; }
    }
    /// <summary>
    /// Keeps any unknown fields seen on read so they are written back out on the next
    /// serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
