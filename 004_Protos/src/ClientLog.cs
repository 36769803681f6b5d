/*
 * Holds a single client log entry as three optional strings numbered 1 to 3; each starts as "" and
 * stays out of the encoding while it is empty.
 */
namespace Protos
{
  /// <summary>
  /// One client log line: its level, text and stack trace.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientLog")]
  public class ClientLog : global::ProtoBuf.IExtensible
  {
    private string _level = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _message = "";
    /// <summary>
    /// Strings are written as UTF-8 with a varint length prefix, so a 200-byte message needs a
    /// two-byte prefix after its one-byte key (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Message
    {
      get { return _message; }
      set { _message = value; }
    }
    private string _stackTrace = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stack_trace", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StackTrace
    {
      get { return _stackTrace; }
      set { _stackTrace = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
