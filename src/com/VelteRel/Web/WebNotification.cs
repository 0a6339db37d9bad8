/*
 * Notifications that arrive with server responses, and a static store for them. WebNotification
 * maps a notification's id, domain, name and payload dictionary from JSON. WebNotifications keeps
 * them in one static list in arrival order, filled through Add. Entries stay until they are
 * removed by instance, by name or by Clear, so readers must remove what they handle.
 */
#region Using Directives

using System.Collections.Generic;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

#endregion

namespace com.VelteRel.Web
{
	public class WebNotification : IWebNotification
	{
		#region IWebNotification members

		[JsonName("id")]
		public string ID { get; internal set; }

		[JsonName("domain")]
		public string Domain { get; internal set; }

		[JsonName("name")]
		public string Name { get; internal set; }

		[JsonName("payload")]
		public IDictionary<string, object> Data { get; internal set; }

		#endregion
	}

	public static class WebNotifications
	{
		private static readonly List<IWebNotification> __notifications = new List<IWebNotification>();

		[NotNull]
		public static IEnumerable<IWebNotification> All
		{
			// Returns the live list itself, so calling Remove or Clear while enumerating All
			// throws.
			get { return __notifications; }
		}

		[NotNull]
		public static List<IWebNotification> GetWithName([NotNull] string name)
		{
			if (name == null) 
				throw new System.ArgumentNullException("name");

			if (name.Length == 0)
				throw new System.ArgumentException("Name can not be empty.", "name");

			// Builds a fresh list, so callers can remove its items from the store while looping
			// over it; an unknown name gives an empty list.
			var notifications = new List<IWebNotification>();

			foreach (var notification in __notifications)
			{
				if (notification.Name == name)
					notifications.Add(notification);
			}

			return notifications;
		}

		public static void Remove([NotNull] IWebNotification notification)
		{
			if (notification == null) 
				throw new System.ArgumentNullException("notification");

			// Removes only the first matching entry; a notification added twice still stays once.
			__notifications.Remove(notification);
		}

		public static void Remove([NotNull] string name)
		{
			if (name == null) 
				throw new System.ArgumentNullException("name");

			if (name.Length == 0)
				throw new System.ArgumentException("Notification name can not be empty.", "name");

			__notifications.RemoveAll(n => n.Name == name);
		}

		public static void Clear()
		{
			__notifications.Clear();
		}

		internal static void Add([NotNull] IWebNotification notification)
		{
			if (notification == null) 
				throw new System.ArgumentNullException("notification");

			__notifications.Add(notification);
		}
	}
}
