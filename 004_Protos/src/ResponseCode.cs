namespace Protos
{
  /// <summary>
  /// Result code of a server call.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseCode")]
  public enum ResponseCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
    OK = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_APPLICATION", Value=1)]
    ERROR_APPLICATION = 1
  }
}
