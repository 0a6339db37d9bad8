/*
 * A fighter wrapper that passes its child handler on to FighterWrapper and keeps a readonly
 * reference to the opposing fighter.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    public class FighterOpponent : FighterWrapper
    {
        public readonly IFighter Opponent;

        public  FighterOpponent(IFighter opponent, IFighter childHandler)
            : base(childHandler)
        {
            Opponent = opponent;
        }
    }
}
