// Stand-in for the Android local-notification plug-in (HomeInit's daily reminders): nothing is
// posted; each notification it would schedule is logged and kept in `scheduled`.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidLocalNotification
{
	// delay and repeat in seconds, as the caller passes them.
	public record Notification(int id, long delay, long repeat, string title, string message);

	// The notifications scheduled since the last CancelAllNotifications.
	public static List<Notification> scheduled = new List<Notification>();

	public static void CancelAllNotifications()
	{
		Debug.Log("AndroidLocalNotification.CancelAllNotifications");
		scheduled.Clear();
	}

	public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Debug.Log("AndroidLocalNotification.SendRepeatingNotification id=" + id + " delay=" + delay + " repeat=" + repeat + " title=" + title + " message=" + message);
		scheduled.Add(new Notification(id, delay, repeat, title, message));
	}
}
