/*
 * Pairs a string with a flag that decides how the string is read; the flag is required, so false
 * is still written as a one-byte varint after its tag.
 */
namespace Protos
{
  /// <summary>
  /// One parameter of a guild event text: plain text, or a key to localize.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEventMessageParam")]
  public class GuildEventMessageParam : global::ProtoBuf.IExtensible
  {
    private string _text;
    /// <summary>
    /// Null by default and left out when null, so a reader may see a null text with LocKey still
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Text
    {
      get { return _text; }
      set { _text = value; }
    }
    private bool _locKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loc_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool LocKey
    {
      get { return _locKey; }
      set { _locKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
