/*
 * Holds one guild event line as a protobuf-net message: optional title and text strings, a
 * required time, and a repeated list of GuildEventMessageParam items that fill in the text. The
 * strings start null and are skipped when null; the time is always written.
 */
namespace Protos
{
  /// <summary>
  /// A guild event shown in the guild chat, with the parameters of its text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEventMessage")]
  public class GuildEventMessage : global::ProtoBuf.IExtensible
  {
    private string _title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _text;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Text
    {
      get { return _text; }
      set { _text = value; }
    }
    private long _time;
    /// <summary>
    /// A required long varint, written even at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Time
    {
      get { return _time; }
      set { _time = value; }
    }
    private readonly global::System.Collections.Generic.List<Protos.GuildEventMessageParam> _params = new global::System.Collections.Generic.List<Protos.GuildEventMessageParam>();
    /// <summary>
    /// Kept in the order written, which is the only link between a parameter and its place in the
    /// text; the list is get-only and never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GuildEventMessageParam> Params
    {
      get { return _params; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
