/*
 * Pairs an empty request with a response carrying an optional Inventory message and three long
 * values, exchanged as protobuf-net contracts. The response's longs default to 0, so a 0 is not
 * written and an absent tag reads as 0. No time unit is fixed by this code.
 */
#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshTransactionRequest")]
  public partial class RefreshTransactionRequest : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no declared members, a fresh request serializes to zero bytes. Anything received on
    /// input is kept only in extensionObject as unknown fields.
    /// </summary>
    public RefreshTransactionRequest() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshTransactionResponse")]
  public partial class RefreshTransactionResponse : global::ProtoBuf.IExtensible {
    public RefreshTransactionResponse() {}
    
    /// <summary>
    /// Null unless set, and omitted while null, so readers must handle a response with no
    /// inventory.
    /// </summary>
    private global::Protos.Inventory _inventory = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.Inventory Inventory {
      get { return _inventory; }
      set { _inventory = value; }
    }

    /// <summary>
    /// CurrentServerTime, StaminaFullTime and EnergyFullTime (tags 2 to 4) are TwosComplement
    /// longs: 0 is skipped, and a negative value would take ten bytes.
    /// </summary>
    private long _current_server_time = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CurrentServerTime {
      get { return _current_server_time; }
      set { _current_server_time = value; }
    }

    private long _stamina_full_time = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stamina_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StaminaFullTime {
      get { return _stamina_full_time; }
      set { _stamina_full_time = value; }
    }

    private long _energy_full_time = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"energy_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EnergyFullTime {
      get { return _energy_full_time; }
      set { _energy_full_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
}

#pragma warning restore 1591, 0612, 3021
