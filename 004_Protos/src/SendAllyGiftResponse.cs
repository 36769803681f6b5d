/*
 * Returns a single long, NextEligibleGiftTime, under tag 1.
 */
namespace Protos
{
  /// <summary>
  /// When the player may send the next gift.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendAllyGiftResponse")]
  public class SendAllyGiftResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// 0 by default and not written at 0, so a reply that omits it reads back as 0; this class does
    /// not fix its unit or epoch.
    /// </summary>
    private long _nextEligibleGiftTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"next_eligible_gift_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long NextEligibleGiftTime
    {
      get { return _nextEligibleGiftTime; }
      set { _nextEligibleGiftTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
