/*
 * Maps an icon index to a texture name as a protobuf-net message; the index is required and always
 * written, and the name is optional and skipped while null.
 */
namespace Protos
{
  /// <summary>
  /// One guild emblem: its index and texture.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildIcon")]
  public class GuildIcon : global::ProtoBuf.IExtensible
  {
    private int _index;
    /// <summary>
    /// Index 0 is still sent because the field is required; 12 takes one varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }
    private string _textureName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"texture_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TextureName
    {
      get { return _textureName; }
      set { _textureName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
