/*
 * Groups the achievements and gallery entries returned together in one protobuf-net message as two
 * repeated fields, each kept in a list created with the object.
 */
namespace Protos
{
  /// <summary>
  /// Reply to claiming an achievement: the achievements that changed and the gallery entries the
  /// award unlocked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementResponse")]
  public class AchievementResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly with a getter only: deserialization and callers add items to this list rather than
    /// replacing it, so it is never null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private readonly global::System.Collections.Generic.List<Protos.GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
    /// <summary>
    /// Each gallery entry is written as its own length-delimited item under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GalleryEntry> GalleryEntry
    {
      get { return _galleryEntry; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
