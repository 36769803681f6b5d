/*
 * Names, by string id, the interstitial to show as an offer. This id is the message's only field,
 * field 1.
 */
namespace Protos
{
  /// <summary>
  /// An offer shown after a lost battle, naming the interstitial to show.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LossOffer")]
  public class LossOffer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty id is not written and reads back as empty. Callers therefore cannot tell a missing
    /// id from an empty one.
    /// </summary>
    private string _interstitialId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"interstitial_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string InterstitialId
    {
      get { return _interstitialId; }
      set { _interstitialId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
