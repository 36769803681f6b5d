/*
 * Describes one game event as four strings: player id, app version, the event name and an original
 * name, at tags 1 to 4. Each defaults to an empty string and is omitted when empty, so a message
 * with only Name set encodes just that one field.
 */
namespace Protos
{
  /// <summary>
  /// Analytics event: a named game event of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerGameEvent")]
  public class PlayerGameEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Key byte 0x0A for this field: tag 1 shifted left three bits, plus wire type 2 for strings.
    /// </summary>
    private string _playerId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlayerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _appVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppVersion
    {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Kept apart from Name under its own tag, so both values travel side by side; the class does
    /// not derive one from the other.
    /// </summary>
    private string _originalName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"original_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string OriginalName
    {
      get { return _originalName; }
      set { _originalName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
