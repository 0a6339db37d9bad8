/*
 * Holds the characters that the customisation response readers act on: Character for level, avatar
 * and aura results, and BuyCharacter for a character purchase.
 */
using com.VelteRel.Games.TribalFight.Data.Characters;

namespace com.VelteRel.Games.TribalFight.Customisation.Data
{
	public class CustomisationData : IData
	{
        public Character Character { get; internal set; }
        internal Character BuyCharacter { get; set; }
    }
}
