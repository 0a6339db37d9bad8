/*
 * Defense boost settings: Duration 5, Size 1 and no attributes.
 */
namespace com.VelteRel.Games.TribalFight.Boosts.Data
{
	public class DefenseBoostData : BoostData
	{
		private const int _DURATION = 5;
		private const int _SIZE = 1;

		public DefenseBoostData() : base(BoostType.Defense, _DURATION, _SIZE)
		{
		}
	}
}
