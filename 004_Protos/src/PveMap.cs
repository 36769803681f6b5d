/*
 * Describes one PVE map by a string id and prefab name, plus its nodes, each written as a nested
 * Node message under repeated tag 3.
 */
namespace Protos
{
  /// <summary>
  /// A PVE map definition and its nodes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PveMap")]
  public class PveMap : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty strings are the defaults and are skipped when writing, so an unset Id or Prefab costs
    /// no bytes and reads back as empty, not null.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    /// <summary>
    /// Nodes keep their list order on the wire; reading appends to this list, which is never
    /// replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Node> _node = new global::System.Collections.Generic.List<Protos.Node>();
    [global::ProtoBuf.ProtoMember(3, Name=@"node", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Node> Node
    {
      get { return _node; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
