/*
 * Names a target unit id in field 1 and a list of seed unit ids in repeated field 2.
 */
namespace Protos
{
  /// <summary>
  /// Feeds the seed units to the target unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsumeUnitsRequest")]
  public class ConsumeUnitsRequest : global::ProtoBuf.IExtensible
  {
    private string _targetId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
    /// <summary>
    /// Each id is written as its own tagged, length-prefixed string in list order; the list is
    /// never null, nothing here removes duplicates, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _seedId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"seed_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> SeedId
    {
      get { return _seedId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
