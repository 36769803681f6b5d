/*
 * A protobuf-net message holding two repeated lists, achievements at tag 1 and gallery entries at
 * tag 3, and an optional inventory-delta reward at tag 2. The lists are created once with the
 * object and exposed without setters.
 */
namespace Protos
{
  /// <summary>
  /// The achievements the tutorial step changed, the reward for finishing it and new gallery
  /// entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateFtueStateResponse")]
  public class UpdateFtueStateResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and getter-only, so protobuf-net adds decoded items to this existing list.
    /// Deserializing into a reused instance therefore appends to what is already there rather than
    /// replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private Protos.InventoryDelta _ftueCompleteReward = null;
    /// <summary>
    /// Null by default and omitted on the wire when null, so readers must check for null before
    /// using the reward.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ftue_complete_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta FtueCompleteReward
    {
      get { return _ftueCompleteReward; }
      set { _ftueCompleteReward = value; }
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
