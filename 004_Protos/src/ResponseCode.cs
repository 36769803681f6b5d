namespace Protos
{
  /// <summary>
  /// Result code of a server call: success, a failure of the call itself, or a failure that needs
  /// the player (sign-in refused, maintenance, an upgrade or a restart).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseCode")]
  public enum ResponseCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
    SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_APPLICATION", Value=1)]
    ERROR_APPLICATION = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_AUTHENTICATION", Value=2)]
    ERROR_AUTHENTICATION = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_SERVER_MAINTENANCE", Value=3)]
    ERROR_SERVER_MAINTENANCE = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_CLIENT_UPGRADE", Value=4)]
    ERROR_CLIENT_UPGRADE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_CLIENT_RESTART", Value=5)]
    ERROR_CLIENT_RESTART = 5
  }
}
