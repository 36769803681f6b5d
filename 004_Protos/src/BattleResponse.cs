/*
 * Carries the BattleResult of a fought battle as its only field. Result is null unless tag 1 was
 * present, so a reader cannot assume a result exists.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleResponse")]
  public class BattleResponse : global::ProtoBuf.IExtensible
  {
    private BattleResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleResult))]
    public BattleResult Result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Keeps undeclared fields through a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
