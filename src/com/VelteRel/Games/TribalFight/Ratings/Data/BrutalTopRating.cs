/*
 * Brutal-top rating entry; the ratings reader fills WinSreak and WinStrike from separate JSON
 * fields.
 */
namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
    public class BrutalTopRating : Rating
    {
        public int WinSreak { get; internal set; }

        public int WinStrike { get; internal set; }

        public BrutalTopRating(string userName) : base(RatingType.BrutalTop, userName)
        {
        }
    }
}
