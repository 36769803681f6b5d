/*
 * A request carrying a single required player id string, and a response carrying a required
 * GuildResponseCode plus an optional GuildData message, as protobuf-net contracts. The response
 * has the same tags, types and formats as RankChangeResponse, so bytes written by either decode
 * the same way as the other.
 */
#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RemovePlayerRequest")]
  public partial class RemovePlayerRequest : global::ProtoBuf.IExtensible {
    public RemovePlayerRequest() {}

    /// <summary>
    /// Starts null because it has no initializer; being required, it is written out whenever it
    /// holds a value.
    /// </summary>
    private string _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerId {
      get { return _player_id; }
      set { _player_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RemovePlayerResponse")]
  public partial class RemovePlayerResponse : global::ProtoBuf.IExtensible {
    public RemovePlayerResponse() {}

    /// <summary>
    /// Required enum, written as its int varint even at the zero value, which is what a new
    /// response holds.
    /// </summary>
    private global::Protos.GuildResponseCode _response_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Protos.GuildResponseCode ResponseCode {
      get { return _response_code; }
      set { _response_code = value; }
    }

    /// <summary>
    /// Omitted while null, so a response may carry only the code.
    /// </summary>
    private global::Protos.GuildData _guild_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.GuildData GuildData {
      get { return _guild_data; }
      set { _guild_data = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
}

#pragma warning restore 1591, 0612, 3021
