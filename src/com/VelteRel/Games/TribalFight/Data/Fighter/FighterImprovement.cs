/*
 * Wraps another fighter handler and adds a fixed avatar number and an aura that can be replaced
 * later.
 */
using com.VelteRel.Games.TribalFight.Data.Aura;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    public class FighterImprovement : FighterWrapper
    {
        public readonly int Avatar;
        public Aura.Aura Aura;

        public FighterImprovement(IFighter childHandler, int avatar, Aura.Aura aura) : base(childHandler)
        {
            Avatar = avatar;
            Aura = aura;
        }
    }
}
