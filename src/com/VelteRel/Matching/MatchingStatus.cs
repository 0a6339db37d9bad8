namespace com.VelteRel.Matching
{
    /// <summary>
    /// The first four names are the status strings of a matching result; the others are set by
    /// the game's own windows.
    /// </summary>
    public enum MatchingStatus
    {
        none,
        matching,
        starting,
        started,
        StartEmulationBot,
        WaitEmulationBot,
        Canceled,
        Failed
    }
}
