/*
 * Lazily created singleton that computes fight experience from damage dealt and the level gap.
 */
namespace com.VelteRel.Games.TribalFight
{
    public class ExperienceManager
    {
        private static ExperienceManager _instance;

        public static ExperienceManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ExperienceManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Damage is scaled against 500, and the level gap shifts the factor around 8.1/8. For
        /// example, 250 damage, 100 max and equal levels give 0.5·100·8.1/8 = 50.625.
        /// </summary>
        public float CalculateExperience( float pointsDamage, float maxExperince, int youLevel, int opponentLevel )
        {
            return ( pointsDamage / 500f ) * maxExperince * ( 8.1f + opponentLevel - youLevel ) / 8f;
        }
    }
}
