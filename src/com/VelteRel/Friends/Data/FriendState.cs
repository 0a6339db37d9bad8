namespace com.VelteRel.Friends.Data
{
    /// <summary>
    /// The names are the friendship "state" strings on the wire; waiting marks a request the
    /// player has yet to answer.
    /// </summary>
    public enum FriendState
    {
        approved,
        pending,
        waiting
    }
}
