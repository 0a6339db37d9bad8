/*
 * Describes one aura level of a character with its bonuses and requirements; the level-only
 * constructor starts both empty so AuraConfig can fill them after the aura joins a sequence.
 */
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Requirements;


namespace com.VelteRel.Games.TribalFight.Data.Aura
{
    public class Aura : IHasRequirements
    {
        /// <summary>
        /// AuraSequence treats two auras with the same Level as the same aura.
        /// </summary>
        public readonly int Level;
        public Bonuses.Bonuses Bonuses { get; private set; }
        public Requirements.Requirements Requirements { get; private set; }

        public Aura(int level)
        {
            Level = level;
            Bonuses = new Bonuses.Bonuses();
            Requirements = new Requirements.Requirements();
        }

        public Aura(int level, Bonuses.Bonuses bonuses, Requirements.Requirements requirements)
        {
            Level = level;
            Bonuses = bonuses;
            Requirements = requirements;
        }
    }
}
