/*
 * Frames every client call: Payload holds the bytes of the request message, and the other fields
 * are metadata written beside it. Every member has a default that protobuf-net leaves off the
 * wire, so a call that sets no auth fields sends none. Likewise, a call without tutorial state or
 * startup time sends neither.
 */
namespace Protos
{
  /// <summary>
  /// One call to the game server, posted to the endpoint under the service and method names: the
  /// serialized request, a correlation id, the encodings the client accepts, the session once
  /// signed in, and the tutorial state and startup time when the call sends them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestEnvelope")]
  public class RequestEnvelope : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and skipped when null; this envelope does not record which message type the
    /// bytes hold.
    /// </summary>
    private byte[] _payload = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    /// <summary>
    /// ResponseEnvelope.CorrelationId names the call it answers, so the two values pair a reply
    /// with its call; 0 is the default and is not written, so a call numbered 0 sends no id.
    /// </summary>
    private int _correlationId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"correlation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CorrelationId
    {
      get { return _correlationId; }
      set { _correlationId = value; }
    }
    /// <summary>
    /// Left at DEFAULTACCEPTENCODING it is omitted, and a reader that finds no tag 3 falls back to
    /// that same default.
    /// </summary>
    private Protos.AcceptEncoding _acceptEncoding = Protos.AcceptEncoding.DEFAULTACCEPTENCODING;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"accept_encoding", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.AcceptEncoding.DEFAULTACCEPTENCODING)]
    public Protos.AcceptEncoding AcceptEncoding
    {
      get { return _acceptEncoding; }
      set { _acceptEncoding = value; }
    }
    /// <summary>
    /// AuthId and AuthToken both default to empty and are skipped while empty, so before sign-in
    /// the envelope carries neither.
    /// </summary>
    private string _authId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"auth_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthId
    {
      get { return _authId; }
      set { _authId = value; }
    }
    private string _authToken = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"auth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthToken
    {
      get { return _authToken; }
      set { _authToken = value; }
    }
    /// <summary>
    /// TwosComplement int: states from 0 to 127 take one byte and up to 16383 take two, while a
    /// negative value would take ten.
    /// </summary>
    private int _ftueState = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ftue_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FtueState
    {
      get { return _ftueState; }
      set { _ftueState = value; }
    }
    /// <summary>
    /// A long that is 0 by default and then omitted, so a reader sees 0 when the call did not send
    /// it.
    /// </summary>
    private long _clientStartupTimestamp = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"client_startup_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ClientStartupTimestamp
    {
      get { return _clientStartupTimestamp; }
      set { _clientStartupTimestamp = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that this contract has no member for, so they are written
    /// back when the envelope is serialized again; protobuf-net creates it only when asked with
    /// createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
