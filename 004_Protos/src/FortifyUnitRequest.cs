/*
 * Names a parent unit and lists the units to put into its slots; the slot list is get-only and
 * starts empty, so a caller adds FortifySlotInput items to it before serializing.
 */
namespace Protos
{
  /// <summary>
  /// Fortifies a unit with the units given per slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifyUnitRequest")]
  public class FortifyUnitRequest : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.FortifySlotInput> _slot = new global::System.Collections.Generic.List<Protos.FortifySlotInput>();
    /// <summary>
    /// Each item carries its own index; the message does not reject two items with the same index.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.FortifySlotInput> Slot
    {
      get { return _slot; }
    }
    private string _parentUnitId = "";
    /// <summary>
    /// The empty string is the default and is not written.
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
