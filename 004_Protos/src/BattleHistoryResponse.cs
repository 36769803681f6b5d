/*
 * Wraps a list of BattleRecord messages under field 1, each written as its own length-prefixed
 * entry in list order.
 */
namespace Protos
{
  /// <summary>
  /// The player's past battles.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleHistoryResponse")]
  public class BattleHistoryResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and getter-only: callers fill it with Add, and deserialization appends to it, so an
    /// empty list means no records were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.BattleRecord> _battle = new global::System.Collections.Generic.List<Protos.BattleRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.BattleRecord> Battle
    {
      get { return _battle; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
