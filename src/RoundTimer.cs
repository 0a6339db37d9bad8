/// <summary>
/// Singleton countdown of the round; a round pause stops it.
/// </summary>
public class RoundTimer : Timer
{
    public static RoundTimer I { get; private set; }

    private void Awake()
    {
        // The last instance to wake becomes I.
        I = this;
    }
}
