/*
 * Fighter wrapper counting wins and losses; each Won or Lost call adds one, and only these methods
 * change the counts.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class Statistics : FighterWrapper
{
    public Statistics(IFighter childHandler) : base(childHandler)
    {
    }

    public int Wins { get; private set; }
    public int Losses { get; private set; }

    public void Won()
    {
        Wins++;
    }

    public void Lost()
    {
        Losses++;
    }
}
