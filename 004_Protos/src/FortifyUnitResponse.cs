/*
 * Returns the parent unit id with its slots as they are after fortifying; its tags mirror
 * FortifyUnitRequest, with tag 1 holding FortifySlot items that name unit definitions rather than
 * roster units.
 */
namespace Protos
{
  /// <summary>
  /// The fortify slots of the unit after fortifying.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifyUnitResponse")]
  public class FortifyUnitResponse : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.FortifySlot> _fortifySlot = new global::System.Collections.Generic.List<Protos.FortifySlot>();
    /// <summary>
    /// Get-only and never null: an empty reply leaves the list empty, and deserializing into an
    /// existing object appends to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"fortify_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.FortifySlot> FortifySlot
    {
      get { return _fortifySlot; }
    }
    private string _parentUnitId = "";
    /// <summary>
    /// Omitted when empty, like the parent id in the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"parent_unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ParentUnitId
    {
      get { return _parentUnitId; }
      set { _parentUnitId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
