/*
 * Web controller decorator that appends a handler to each request's Completed delegate. On
 * completion, that handler copies any notifications in the response into the static
 * WebNotifications store, and then the request is passed on.
 */
namespace com.VelteRel.Web
{
	public class NotificationFilter : IWebController
	{
		private readonly IWebController _next;

		public NotificationFilter(IWebController next)
		{
			_next = next;
		}

		public void SendRequest(RequestBase request)
		{
			request.Completed += () =>
			{
				ReadNotifications(request);
			};

			_next.SendRequest(request);
		}

		private static void ReadNotifications(RequestBase request)
		{
			var notifications = request.Response.Notifications;

			if(notifications != null)
			{
				for (int i = 0; i < notifications.Length; i++) 
				{
					WebNotifications.Add(notifications[i]);
				}
			}
		}
	}
}
