/*
 * Carries a support request as a protobuf-net message of three optional strings and one optional
 * nested ClientSpecs. Each string starts empty and is not written while empty, and the specs
 * object starts null and is not written while null, so an empty request serializes to zero bytes.
 */
namespace Protos
{
  /// <summary>
  /// A support request: the player's email, the issue and the client's specs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HelpRequest")]
  public class HelpRequest : global::ProtoBuf.IExtensible
  {
    private string _email = "";
    /// <summary>
    /// Stored as given; nothing here checks its format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Email
    {
      get { return _email; }
      set { _email = value; }
    }
    private string _description = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }
    private Protos.ClientSpecs _clientSpecs = null;
    /// <summary>
    /// A nested message written under tag 3 with a length prefix; leave it null to send no specs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"client_specs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.ClientSpecs ClientSpecs
    {
      get { return _clientSpecs; }
      set { _clientSpecs = value; }
    }
    private string _issueType = "";
    /// <summary>
    /// A free string, read back as the empty string when not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"issue_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string IssueType
    {
      get { return _issueType; }
      set { _issueType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
