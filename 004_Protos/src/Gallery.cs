/*
 * Wraps one repeated list of gallery entries as a protobuf-net message; the list has no setter and
 * is never null, so entries are added to it, and an empty gallery sends no field.
 */
namespace Protos
{
  /// <summary>
  /// The gallery entries (unit codex) of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gallery")]
  public class Gallery : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
    /// <summary>
    /// Same element type as the gallery list in EvoUpgradeUnitResponse, though there it sits under
    /// tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GalleryEntry> GalleryEntry
    {
      get { return _galleryEntry; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
