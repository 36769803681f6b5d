/*
 * Carries the result of an ally change as a protobuf-net message with one ally entry, an optional
 * inventory delta and a repeated list of gallery entries, under tags 1, 2 and 3. Fields read from
 * the wire that this class does not declare are held in the extension object, so a message passed
 * on unchanged still carries them.
 */
namespace Protos
{
  /// <summary>
  /// The ally entry after the change, and any award and gallery entries it brought.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllyChangeResponse")]
  public class AllyChangeResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until set or read, and a null ally matches the DefaultValue, so it is left out
    /// when writing.
    /// </summary>
    private Protos.Ally _ally = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ally", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Ally Ally
    {
      get { return _ally; }
      set { _ally = value; }
    }
    private Protos.InventoryDelta _award = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta Award
    {
      get { return _award; }
      set { _award = value; }
    }
    /// <summary>
    /// This list is readonly and created empty, so it is never null. Callers add to it instead of
    /// replacing it, and deserializing appends entries in wire order.
    /// </summary>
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
