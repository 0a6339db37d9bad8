/*
 * Immutable pair of experience amounts granted for winning and for losing.
 */
namespace com.VelteRel.Games.TribalFight.Ladder
{
    public class AwardExperience
    {
        public readonly float Win;
        public readonly float Lose;

        public AwardExperience(float win, float lose)
        {
            Win = win;
            Lose = lose;
        }
    }
}
