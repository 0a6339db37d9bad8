/*
 * Links handlers into a chain. Each wrapper runs its own OwnHandle and then passes the same event
 * to its child, so handlers run from the outermost one inwards. GetHandler<T> walks the same chain
 * and returns the first handler that is a T, or null when none is.
 */
using com.VelteRel.Notification.Data.Events;
using Privanor;

namespace com.VelteRel.Notification.Handler
{
    public abstract class NotificationEventHandlerWrapper : INotificationEventHandler
    {
        private readonly INotificationEventHandler _childHandler;
        protected abstract void OwnHandle(INotificationEvent notificationEvent);

        private Logger log = LogManager.GetLogger("NotificationEventHandlerWrapper");

        public NotificationEventHandlerWrapper (INotificationEventHandler childHandler)
        {
            _childHandler = childHandler;
        }

        public void Handle (INotificationEvent notificationEvent)
        {
            log.Debug("Handle" + notificationEvent);
            OwnHandle(notificationEvent);
            // A null child ends the chain.
            if (_childHandler != null)
            {
                _childHandler.Handle(notificationEvent);
            }
        }

        public INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler
        {
            if (this is T)
            {
                return this;
            }
            if (_childHandler != null)
            {
                return _childHandler.GetHandler<T>();
            }
            return null;
        }
    }
}
