/*
 * Immutable award for a ladder: experience, an optional money amount defaulting to 0, and a
 * character to open, defaulting to CharacterType.None.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Ladder
{
    public class AwardSettings
    {
        public readonly AwardExperience Experience;

        public readonly Int32 Money;

        public readonly CharacterType OpenCharacter;

        public AwardSettings(AwardExperience experience, Int32 money = 0, CharacterType openCharacter = CharacterType.None)
        {
            Experience = experience;
            Money = money;
            OpenCharacter = openCharacter;
        }
    }
}
