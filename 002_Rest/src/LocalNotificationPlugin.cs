using System;
using System.Collections.Generic;

/// <summary>
/// A device's local notifications: queued notifications are delivered when their time comes, and
/// the reasons of those delivered are read when the game comes back.
/// </summary>
public abstract class LocalNotificationPlugin : ILocalNotificationPlugin, ILoggable
{
	private readonly List<Notification> _notifications = new List<Notification>();

	public void QueueNotification(Notification notification)
	{
		this.Log("Queued notification: " + notification);
		_notifications.Add(notification);
	}

	public void ClearAllNotifications()
	{
		_notifications.Clear();
	}

	public List<string> GetReceivedNotificationReasons()
	{
		return _notifications.FindAll(notification => notification.FireDate <= DateTime.Now).ConvertAll(notification => notification.Reason);
	}
}
