namespace Protos
{
  /// <summary>
  /// Names the ally (by ally id or ally code) that a request, approval or removal is about.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllyChangeRequest")]
  public class AllyChangeRequest : global::ProtoBuf.IExtensible
  {
    private string _allyId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ally_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AllyId
    {
      get { return _allyId; }
      set { _allyId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
