using System.Collections.Generic;

/// <summary>
/// Local notifications where there are none (the editor): nothing is queued or delivered.
/// </summary>
public class LocalNotificationNoOpPlugin : ILocalNotificationPlugin
{
	public void QueueNotification(Notification notification)
	{
	}

	public void ClearAllNotifications()
	{
	}

	public List<string> GetReceivedNotificationReasons()
	{
		return new List<string>();
	}
}
