// Stand-in for DoozyUI's UIManager (not its code): a notification is logged by its title and
// stays among the visible ones for its time.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DoozyUI
{
	public class Notification
	{
		public string name, title, message;
		public Sprite icon;
		public float hideAt;
	}

	public static class UIManager
	{
		static readonly List<Notification> shown = new List<Notification> ();

		static UIManager () => Host.Resetting += shown.Clear;

		public static IEnumerable<Notification> VisibleNotifications => shown.Where (n => n.hideAt > Time.time);

		public static void ShowNotification (string notificationName, float lifetime, bool addToNotificationQueue, string title, string message, Sprite icon, string[] buttonNames = null)
		{
			Debug.Log (title);
			shown.Add (new Notification { name = notificationName, title = title, message = message, icon = icon, hideAt = Time.time + lifetime });
		}
	}
}
