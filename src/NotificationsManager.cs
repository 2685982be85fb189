using System;
using EasyMobile;

/// <summary>
/// Local notifications, one per id: scheduling an id again replaces its pending one.
/// </summary>
public static class NotificationsManager {

	public static void CreateNotification (string id, string title, string text, int delay) {
		CancelNotification (id);
		NotificationContent content = new NotificationContent { title = title, body = text };
		SerializationManager.SaveFile ("notification_" + id, Notifications.ScheduleLocalNotification (TimeSpan.FromSeconds (delay), content));
	}

	public static void CancelNotification (string id) {
		Notifications.CancelPendingLocalNotification (SerializationManager.ReadFileString ("notification_" + id, string.Empty));
	}
}
