/*
 * A server event as handlers see it, exposing only its NotificationType.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public interface INotificationEvent
    {
        NotificationType Type { get; }
    }
}
