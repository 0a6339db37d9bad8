/*
 * An immutable pairing of a country with the character type assigned to it, set once by the
 * constructor.
 */
namespace com.VelteRel.Games.TribalFight.Countries
{
   public class Country
    {
        public readonly CountryType Type;
        public readonly CharacterType Character;

        public Country(CountryType type, CharacterType characterType)
        {
            Type = type;
            Character = characterType;
        }
    }
}
