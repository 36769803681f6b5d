/*
 * A request naming a unit id string and an int index, and a response embedding a GetRosterResponse
 * message and a signed int, as protobuf-net contracts. Every member is required and has no
 * DefaultValue, so the int members are written on serialize even when they are 0.
 */
#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RemoveFortifyRequest")]
  public partial class RemoveFortifyRequest : global::ProtoBuf.IExtensible {
    public RemoveFortifyRequest() {}

    private string _unit_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UnitId {
      get { return _unit_id; }
      set { _unit_id = value; }
    }

    /// <summary>
    /// Because the member is required, index 0 is sent explicitly rather than skipped. No range
    /// check on the index happens here.
    /// </summary>
    private int _fortify_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fortify_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FortifyIndex {
      get { return _fortify_index; }
      set { _fortify_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RemoveFortifyResponse")]
  public partial class RemoveFortifyResponse : global::ProtoBuf.IExtensible {
    public RemoveFortifyResponse() {}

    /// <summary>
    /// Required nested message with no initializer, so it starts null until assigned.
    /// </summary>
    private global::Protos.GetRosterResponse _response;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Protos.GetRosterResponse Response {
      get { return _response; }
      set { _response = value; }
    }

    /// <summary>
    /// Signed int on tag 2. A negative change such as -50 is sign-extended and takes ten bytes
    /// under TwosComplement.
    /// </summary>
    private int _gems_change;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gems_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemsChange {
      get { return _gems_change; }
      set { _gems_change = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
}

#pragma warning restore 1591, 0612, 3021
