/*
 * Has no fields, so the reply serializes to an empty body; fields it does not know are kept in the
 * extension object when read.
 */
namespace Protos
{
  /// <summary>
  /// Reply to setting push notifications.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetAllowPushNotificationsResponse")]
  public class SetAllowPushNotificationsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
