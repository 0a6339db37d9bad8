/*
 * Holds the combo timeout as a float that is fixed at construction and cannot change afterwards.
 */
namespace com.VelteRel.Games.TribalFight.Ladder
{
    public class LadderSettings
    {
        public readonly float TimeOutCombo;

        public LadderSettings(float timeOutCombo)
        {
            TimeOutCombo = timeOutCombo;
        }
    }
}
