using System.Collections.Generic;

/// <summary>
/// Defines the client-facing interface for the local notification plugin.  This currently only
/// includes what is needed for push notification enablement
/// </summary>
public interface ILocalNotificationPlugin
{
    /// <summary>
    /// Local notifications used to enable push notifications.
    /// </summary>
    void QueueNotification(Notification notification);

    void ClearAllNotifications();

    /// <summary>
    /// Returns the reasons carried by notifications that have been received.
    /// </summary>
    List<string> GetReceivedNotificationReasons();
}
