/*
 * Base for handlers that end a chain: GetHandler<T> returns this handler if it is a T and
 * otherwise null, without looking any further.
 */
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
    public abstract class NotificationEventHandlerCore : INotificationEventHandler
    {
        public INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler
        {
            if(this is T)
            {
                return this;
            }
            return null;
        }

        public abstract void Handle (INotificationEvent notificationEvent);
    }
}
