namespace com.VelteRel.Rating
{
    /// <summary>
    /// The span a rating covers; the name is sent as "period".
    /// </summary>
    public enum Period
    {
        day,
        week,
        month
    }
}
