/*
 * An immutable rating value paired with an up or down direction; the finish reader builds one for
 * each side.
 */
namespace com.VelteRel.Games.TribalFight.AsynchPvP.Data
{
	public class AsynchPvPRating
	{
		public enum AsynchPvPRatingDirection
		{
			up,
			down,
		}

		public readonly AsynchPvPRatingDirection Direction;
		public readonly int Value;

		public AsynchPvPRating(int value, AsynchPvPRatingDirection direction)
		{
			Value = value;
			Direction = direction;
		}
	}
}
