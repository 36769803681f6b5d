namespace Protos
{
  /// <summary>
  /// Inventory ids of the currencies that a claim names by type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CurrencyType")]
  public enum CurrencyType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"NEXUSKEY", Value=26)]
    NEXUSKEY = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"PACKVOUCHER", Value=27)]
    PACKVOUCHER = 27
  }
}
