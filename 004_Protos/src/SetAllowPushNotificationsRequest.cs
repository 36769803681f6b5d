/*
 * Sends one required flag saying whether push notifications are allowed.
 */
namespace Protos
{
  /// <summary>
  /// Allows or forbids push notifications.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetAllowPushNotificationsRequest")]
  public class SetAllowPushNotificationsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// IsRequired = true makes false get written too, so the receiver always sees the flag at tag
    /// 1; SetEarlyFeatureAccessRequest instead leaves false off the wire.
    /// </summary>
    private bool _allowPushNotifications;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allow_push_notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool AllowPushNotifications
    {
      get { return _allowPushNotifications; }
      set { _allowPushNotifications = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
