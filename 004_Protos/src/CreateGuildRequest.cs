/*
 * Collects the options for a new guild: four strings, two ints and a GuildStatus enum under fields
 * 1 to 7. Every field is optional, with a DefaultValue of "", 0 or OPEN that matches its
 * initializer. A field at its default is not sent, and a receiver reading a message without it
 * sees that same default. A bare new CreateGuildRequest() therefore encodes to zero bytes.
 */
namespace Protos
{
  /// <summary>
  /// The settings of a new guild.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGuildRequest")]
  public class CreateGuildRequest : global::ProtoBuf.IExtensible
  {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _description = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }
    private string _messageOfTheDay = "";
    /// <summary>
    /// Strings go out as UTF-8, so the length prefix counts bytes, not characters; a non-ASCII text
    /// uses more bytes than it has characters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message_of_the_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MessageOfTheDay
    {
      get { return _messageOfTheDay; }
      set { _messageOfTheDay = value; }
    }
    private string _language = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Language
    {
      get { return _language; }
      set { _language = value; }
    }
    private int _icon = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _requiredLevel = default(int);
    /// <summary>
    /// Written as a varint after the key (6 &lt;&lt; 3) | 0 = 48: a value of 50 takes one byte, 200
    /// takes two, and a negative value takes ten because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"required_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RequiredLevel
    {
      get { return _requiredLevel; }
      set { _requiredLevel = value; }
    }
    /// <summary>
    /// OPEN is both the initializer and the DefaultValue, so it is never written; a request that
    /// leaves Status alone, or sets it to OPEN, decodes as OPEN.
    /// </summary>
    private Protos.GuildStatus _status = Protos.GuildStatus.OPEN;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.GuildStatus.OPEN)]
    public Protos.GuildStatus Status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
