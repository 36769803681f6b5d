/*
 * Answers one RequestEnvelope: CorrelationId pairs it with the call, Code says whether the call
 * worked, and Payload holds the reply bytes, with ContentEncoding and Message beside them.
 */
namespace Protos
{
  /// <summary>
  /// The server's answer to one call: the result code, the serialized reply and the id of the call
  /// it answers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseEnvelope")]
  public class ResponseEnvelope : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and skipped when null, so a reply can carry only a code and no body.
    /// </summary>
    private byte[] _payload = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    private int _correlationId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"correlation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CorrelationId
    {
      get { return _correlationId; }
      set { _correlationId = value; }
    }
    /// <summary>
    /// DEFAULTCONTENTENCODING is the initial value and is not written, so a reader that finds no
    /// tag 3 sees that same default.
    /// </summary>
    private Protos.ContentEncoding _contentEncoding = Protos.ContentEncoding.DEFAULTCONTENTENCODING;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content_encoding", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.ContentEncoding.DEFAULTCONTENTENCODING)]
    public Protos.ContentEncoding ContentEncoding
    {
      get { return _contentEncoding; }
      set { _contentEncoding = value; }
    }
    /// <summary>
    /// SUCCESS is the default and is omitted when it is the value, so a reply with no code field
    /// reads as SUCCESS; only the failure codes appear on the wire.
    /// </summary>
    private Protos.ResponseCode _code = Protos.ResponseCode.SUCCESS;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.ResponseCode.SUCCESS)]
    public Protos.ResponseCode Code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Empty by default and omitted while empty; reading a reply without it gives an empty string,
    /// not null.
    /// </summary>
    private string _message = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Message
    {
      get { return _message; }
      set { _message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
