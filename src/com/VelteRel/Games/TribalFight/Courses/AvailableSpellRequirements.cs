/*
 * Holds a minimum aura level and checks a fighter's AuraId against it, inclusive; the
 * parameterless constructor sets the minimum to 0.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight.Courses
{
    public class AvailableSpellRequirements
    {
        public readonly int AuraLevel;

        public AvailableSpellRequirements()
        {
            AuraLevel = 0;
        }

        public AvailableSpellRequirements(int auraLevel)
        {
            AuraLevel = auraLevel;
        }

        /// <summary>
        /// Inclusive comparison: an AuraId of 5 passes a level of 5.
        /// </summary>
        public bool IsAvailable(FighterData fighter)
        {
            return fighter.AuraId >= AuraLevel;
        }
    }
}
