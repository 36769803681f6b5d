/*
 * Records one reward as analytics data: who got it through a nested EventPlayer, how many of which
 * item type, and a RewardReason code.
 */
namespace Protos
{
  /// <summary>
  /// Analytics event: the player was rewarded items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardTransactionEvent")]
  public class RewardTransactionEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until set and omitted while null, so an event sent without a player carries no player
    /// data and reads back with null.
    /// </summary>
    private Protos.EventPlayer _player = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.EventPlayer Player
    {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// Quantity and ItemTypeId are 0 by default and skipped at 0; TwosComplement encoding makes a
    /// negative quantity cost ten bytes, while 1 to 127 costs one.
    /// </summary>
    private int _quantity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private int _itemTypeId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemTypeId
    {
      get { return _itemTypeId; }
      set { _itemTypeId = value; }
    }
    /// <summary>
    /// NONE is the initial value and is not written, so an event without a reason reads back as
    /// NONE.
    /// </summary>
    private Protos.RewardReason _rewardReason = Protos.RewardReason.NONE;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.RewardReason.NONE)]
    public Protos.RewardReason RewardReason
    {
      get { return _rewardReason; }
      set { _rewardReason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
