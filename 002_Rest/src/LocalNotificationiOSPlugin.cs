/// <summary>
/// Stands in for the device's local notifications (iOS): the plugin keeps the queued notifications
/// and counts as delivered those whose time has come.
/// </summary>
public class LocalNotificationiOSPlugin : LocalNotificationPlugin
{
}
