namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Debug events always use the fixed id "debug".
    /// </summary>
    public class DebugNotificationEvent: NotificationEvent
    {
        public readonly string Message;

        public DebugNotificationEvent(string message)
            :base("debug", NotificationType.debug)
        {
            Message = message;
        }
    }
}
