/*
 * Holds one bundle of rewards (silver, gold, scrolls, experience, a character and items), whose
 * values can be set only from within the same assembly.
 */
namespace com.VelteRel.Games.TribalFight.Awards.Data
{
    using Items = com.VelteRel.Games.TribalFight.Items.Data;

    public class Award : IData
    {
        public int Silver { get; internal set; }
        public int Gold { get; internal set; }
        public int Scrolls { get; internal set; }
        public int Experience { get; internal set; }
        public CharacterType Character { get; internal set; }
        public Items.Item[] Items { get; internal set; }

        /// <summary>
        /// Starts every amount at zero and the character at CharacterType.None, while Items is left
        /// null.
        /// </summary>
        public Award()
        {
            Init();
        }

        /// <summary>
        /// Skips Init, and Items also stays null here.
        /// </summary>
        public Award(int silver, int gold, int scrolls, int experience, CharacterType character)
        {
            Silver = silver;
            Gold = gold;
            Scrolls = scrolls;
            Experience = experience;
            Character = character;
        }

        private void Init()
        {
            Silver = Gold = Scrolls = Experience = 0;
            Character = CharacterType.None;
        }
    }
}
