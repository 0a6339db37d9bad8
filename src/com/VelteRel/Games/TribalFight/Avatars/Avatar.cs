/*
 * Holds one avatar's number together with its bonuses and requirements; the single-argument
 * constructor starts both containers empty so a config reader can fill them in place.
 */
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Requirements;

namespace com.VelteRel.Games.TribalFight.Avatars
{
   public class Avatar : IHasRequirements
    {
        public readonly int Number;

        /// <summary>
        /// Readonly fixes only which Bonuses object is held, and its contents can still be added to
        /// after construction.
        /// </summary>
        public readonly Bonuses.Bonuses Bonuses;
        public Requirements.Requirements Requirements { get; private set; }

        public Avatar(int number)
        {
            Number = number;
            Requirements = new Requirements.Requirements();
            Bonuses = new Bonuses.Bonuses();
        }

        public Avatar(int number, Requirements.Requirements requirements, Bonuses.Bonuses bonuses)
        {
            Number = number;
            Requirements = requirements;
            Bonuses = bonuses;
        }
    }
}
