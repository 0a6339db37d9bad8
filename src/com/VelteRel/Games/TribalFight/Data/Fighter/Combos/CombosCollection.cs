using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Tutorials;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Combos
{
    /// <summary>
    /// The combos each character can fight with. They are the table TutorialsManager builds, handed
    /// out as fresh copies. Every fighter there gets the same twelve combos at the same positions,
    /// and the others repeat TigerBlue's pattern, so a character with no combos of its own gets
    /// copies of TigerBlue's.
    /// </summary>
    public class CombosCollection
    {
        private static CombosCollection _instance;

        public static CombosCollection I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CombosCollection();
                }
                return _instance;
            }
        }

        private CombosCollection()
        {
        }

        /// <summary>
        /// All the character's combos, or only those at the given positions (positions past the
        /// end are skipped).
        /// </summary>
        public Combo[] GetCombos(CharacterType characterType, params int[] indexes)
        {
            Combo[] combos = TutorialsManager.I.GetCombos(characterType)
                               ?? TutorialsManager.I.GetCombos(CharacterType.TigerBlue);
            if (indexes == null || indexes.Length == 0)
            {
                return combos;
            }

            List<Combo> result = new List<Combo>();
            foreach (int index in indexes)
            {
                if (index >= 0 && index < combos.Length)
                {
                    result.Add(combos[index]);
                }
            }
            return result.ToArray();
        }
    }
}
