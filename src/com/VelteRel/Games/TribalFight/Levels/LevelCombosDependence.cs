/*
 * Pairs a level with its combos; the array is stored by reference, so readonly fixes only the
 * field.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight.Levels
{
    public class LevelCombosDependence
    {
        public readonly LevelType Level;
        public readonly Combo[] Combos;

        public LevelCombosDependence(LevelType level, Combo[] combos)
        {
            Level = level;
            Combos = combos;
        }
    }
}
