/*
 * Holds a request with a player id string and a target GuildRank value, and a reply with a
 * GuildResponseCode and an optional GuildData message, each on tags 1 and 2 as protobuf-net
 * contracts. The required members have no initializer and no DefaultValue, so protobuf-net writes
 * them even when they hold the enum's zero value. GuildData is left out whenever it is null.
 */
#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankChangeRequest")]
  public partial class RankChangeRequest : global::ProtoBuf.IExtensible {
    public RankChangeRequest() {}

    /// <summary>
    /// There is no initializer, so PlayerId starts null rather than "" until a value is assigned.
    /// </summary>
    private string _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerId {
      get { return _player_id; }
      set { _player_id = value; }
    }

    /// <summary>
    /// The enum is sent as its underlying int varint. A new request holds the enum's zero value
    /// until set.
    /// </summary>
    private global::Protos.GuildRank _target_rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Protos.GuildRank TargetRank {
      get { return _target_rank; }
      set { _target_rank = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankChangeResponse")]
  public partial class RankChangeResponse : global::ProtoBuf.IExtensible {
    public RankChangeResponse() {}

    private global::Protos.GuildResponseCode _response_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Protos.GuildResponseCode ResponseCode {
      get { return _response_code; }
      set { _response_code = value; }
    }

    /// <summary>
    /// Null by default and omitted while null, so a reply may carry a response code with no
    /// GuildData; check for null before use.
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
