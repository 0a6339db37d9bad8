/*
 * Fixed description of a boost: type, size, duration and attribute values via HasAttributes. A
 * negative duration such as -3 is stored as 0.
 */
namespace com.VelteRel.Games.TribalFight.Boosts
{
	public abstract class BoostData : HasAttributes
	{
		public readonly BoostType Type;
		public readonly int Size;
		public readonly int Duration;

		public BoostData(BoostType type, int duration, int size)
		{
			Type = type;
			Duration = duration > 0 ? duration : 0;
			Size = size;
		}
	}
}
