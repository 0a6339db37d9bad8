/*
 * Holds one level's LevelType, its experience ceiling and its bonuses, all fixed once constructed.
 */
using com.VelteRel.Games.TribalFight.Bonuses;

namespace com.VelteRel.Games.TribalFight.Levels
{
    public class Level
    {
        public readonly LevelType Number;
        public readonly float ExperienceMax;
        public Bonuses.Bonuses Bonuses { get; private set; }

        /// <summary>
        /// This form creates an empty Bonuses so the property is non-null; the other constructor
        /// stores its argument as given.
        /// </summary>
        public Level(LevelType number, float experienceMax)
        {
            Number = number;
            ExperienceMax = experienceMax;
            Bonuses = new Bonuses.Bonuses();
        }

        public Level(LevelType number, float experienceMax, Bonuses.Bonuses bonuses)
        {
            Number = number;
            ExperienceMax = experienceMax;
            Bonuses = bonuses;
        }
    }
}
