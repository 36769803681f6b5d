/*
 * Returns the evolved unit together with the achievement and gallery changes as a protobuf-net
 * message; the unit is optional and null by default, while the two lists are repeated fields that
 * start empty.
 */
namespace Protos
{
  /// <summary>
  /// The evolved unit, with the achievements and gallery entries that changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvoUpgradeUnitResponse")]
  public class EvoUpgradeUnitResponse : global::ProtoBuf.IExtensible
  {
    private Protos.Unit _unit = null;
    /// <summary>
    /// Left out of the output while null, so a reader must check for null before using the unit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Unit Unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    /// <summary>
    /// Get-only and created with the object, so the list is never null; deserializing adds to this
    /// same list instead of assigning a new one, and callers fill it with Add.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private readonly global::System.Collections.Generic.List<Protos.GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
    [global::ProtoBuf.ProtoMember(3, Name=@"gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GalleryEntry> GalleryEntry
    {
      get { return _galleryEntry; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
