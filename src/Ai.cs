/*
 * Wraps a fighter to tag it with an AI level, which is fixed once constructed.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class Ai: FighterWrapper
{
    public readonly AiLevel Level;
    public Ai(AiLevel level, IFighter childHandler)
        : base(childHandler)
    {
        Level = level;
    }
}
