/*
 * Global rating entry for one user and one character; RatingsList.GetGlobalFor looks entries up by
 * that pair.
 */
namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
    public class GlobalRating : Rating
    {
        public CharacterType Character { get; private set; }

        public GlobalRating(string userName, CharacterType character) : base(RatingType.Global, userName)
        {
            Character = character;
        }
    }
}
