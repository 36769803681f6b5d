/*
 * Carries an InventoryDelta for the incentive under tag 20 and Achievement messages as a repeated
 * tag 21; no tags below 20 are used.
 */
namespace Protos
{
  /// <summary>
  /// The incentive given for sharing and the achievements that changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShareIncentiveResponse")]
  public class ShareIncentiveResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tags 20 and 21 need two-byte keys on the wire, since only tags 1 to 15 fit in one; null by
    /// default and omitted while null.
    /// </summary>
    private Protos.InventoryDelta _shareIncentive = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"share_incentive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta ShareIncentive
    {
      get { return _shareIncentive; }
      set { _shareIncentive = value; }
    }
    /// <summary>
    /// Read-only list that deserialization appends to, one entry per tag-21 achievement; an empty
    /// list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    [global::ProtoBuf.ProtoMember(21, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
