/*
 * Numbers rarity tiers from COMMON = 1 up to MYTHIC = 6; no member has 0, so a zero-initialized
 * value of this type holds no named tier.
 */
namespace Protos
{
  /// <summary>
  /// Rarity codes of units and runes; higher is rarer.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Rarity")]
  public enum Rarity
  {
    [global::ProtoBuf.ProtoEnum(Name=@"COMMON", Value=1)]
    COMMON = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"UNCOMMON", Value=2)]
    UNCOMMON = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RARE", Value=3)]
    RARE = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"EPIC", Value=4)]
    EPIC = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"LEGENDARY", Value=5)]
    LEGENDARY = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"MYTHIC", Value=6)]
    MYTHIC = 6
  }
}
