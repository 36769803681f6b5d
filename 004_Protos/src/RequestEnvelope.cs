namespace Protos
{
  /// <summary>
  /// One call to the game server: the service and method it goes to, the serialized request, and
  /// the session it runs in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestEnvelope")]
  public class RequestEnvelope : global::ProtoBuf.IExtensible
  {
    private string _serviceName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"service_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ServiceName
    {
      get { return _serviceName; }
      set { _serviceName = value; }
    }
    private string _methodName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"method_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MethodName
    {
      get { return _methodName; }
      set { _methodName = value; }
    }
    private byte[] _payload = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    private int _correlationId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"correlation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CorrelationId
    {
      get { return _correlationId; }
      set { _correlationId = value; }
    }
    private Protos.AcceptEncoding _acceptEncoding = Protos.AcceptEncoding.DEFAULTACCEPTENCODING;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"accept_encoding", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.AcceptEncoding.DEFAULTACCEPTENCODING)]
    public Protos.AcceptEncoding AcceptEncoding
    {
      get { return _acceptEncoding; }
      set { _acceptEncoding = value; }
    }
    private string _authId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"auth_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthId
    {
      get { return _authId; }
      set { _authId = value; }
    }
    private string _authToken = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"auth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AuthToken
    {
      get { return _authToken; }
      set { _authToken = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
