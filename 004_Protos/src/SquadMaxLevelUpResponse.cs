/*
 * Wraps a GetRosterResponse as its only field, nested as a length-prefixed sub-message under tag
 * 1. It starts null and a null roster is not written, so readers must check for null before using
 * it.
 */
namespace Protos
{
  /// <summary>
  /// The roster after raising the squad's maximum level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SquadMaxLevelUpResponse")]
  public class SquadMaxLevelUpResponse : global::ProtoBuf.IExtensible
  {
    private Protos.GetRosterResponse _roster = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.GetRosterResponse Roster
    {
      get { return _roster; }
      set { _roster = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
