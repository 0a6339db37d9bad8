/*
 * Takes notification events; GetHandler<T> returns a handler for the handler type T.
 */
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
    public interface INotificationEventHandler
    {
        void Handle(INotificationEvent notificationEvent);

        INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler;
    }
}
