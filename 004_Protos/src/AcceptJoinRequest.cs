namespace Protos
{
  /// <summary>
  /// Asks to accept the pending join request of one player into the caller's guild.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AcceptJoinRequest")]
  public class AcceptJoinRequest : global::ProtoBuf.IExtensible
  {
    private string _playerId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlayerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
