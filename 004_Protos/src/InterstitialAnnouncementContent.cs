/*
 * Describes one element of an announcement interstitial as strings: a type, a single data value, a
 * list of data values and a modifier, as protobuf fields 1 to 4. Empty strings equal the defaults
 * and are left off the wire, so they read back as empty.
 */
namespace Protos
{
  /// <summary>
  /// One element of an announcement interstitial: its type, data and modifier.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InterstitialAnnouncementContent")]
  public class InterstitialAnnouncementContent : global::ProtoBuf.IExtensible
  {
    private string _type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Data holds one value and ListData holds several. Nothing here ties the two together, so both
    /// may be set at once.
    /// </summary>
    private string _data = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// This is repeated field 3. The list is created once and has no setter, so protobuf-net fills
    /// it by adding to it, and each entry is written as its own tagged string. Reading into an
    /// existing instance appends to the list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _listData = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"list_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> ListData
    {
      get { return _listData; }
    }
    private string _modifier = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Modifier
    {
      get { return _modifier; }
      set { _modifier = value; }
    }
    /// <summary>
    /// Keeps fields received under tags that no member here maps to, so they are written out again
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
