/*
 * Carries a single squad index as a varint under tag 1. An index of 0 equals the default, so it is
 * left off the wire, and the receiver reads 0 from an empty message.
 */
namespace Protos
{
  /// <summary>
  /// Raises the maximum level of one squad.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SquadMaxLevelUpRequest")]
  public class SquadMaxLevelUpRequest : global::ProtoBuf.IExtensible
  {
    private int _squadIndex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"squad_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadIndex
    {
      get { return _squadIndex; }
      set { _squadIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
