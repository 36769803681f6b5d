/*
 * Wraps one ally list under tag 1 as a protobuf-net message; the list stays null until assigned,
 * and a null list is left out of the output.
 */
namespace Protos
{
  /// <summary>
  /// The player's ally list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllyListResponse")]
  public class AllyListResponse : global::ProtoBuf.IExtensible
  {
    private Protos.AllyList _allyList = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ally_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.AllyList AllyList
    {
      get { return _allyList; }
      set { _allyList = value; }
    }
    /// <summary>
    /// protobuf-net creates this lazily to keep fields the class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
