/*
 * Carries one string, SynergySellId, at tag 1, with the field-plus-property layout used across
 * these messages.
 */
namespace Protos
{
  /// <summary>
  /// Updates the player's Synergy sell id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerUpdateRequest")]
  public class PlayerUpdateRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty string is the default and is not sent, so clearing the value cannot be told apart
    /// from never setting it.
    /// </summary>
    private string _synergySellId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"synergy_sell_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SynergySellId
    {
      get { return _synergySellId; }
      set { _synergySellId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
