/*
 * A BestGears rating for one user name, carrying a Power value.
 */
namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
    public class BestGearsRating : Rating
    {
        /// <summary>
        /// Only code in the same assembly can set this.
        /// </summary>
        public int Power { get; internal set; }

        public BestGearsRating(string userName)
            : base(RatingType.BestGears, userName)
        {
        }
    }
}
