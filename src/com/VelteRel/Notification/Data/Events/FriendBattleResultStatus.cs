namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// How the battle a contact returned from ended for that contact; read from the event's
    /// "status".
    /// </summary>
    public enum FriendBattleResultStatus
    {
        win,
        lose,
        draw
    }
}
