/*
 * Hypnosis boost settings: Duration 5, Size 1 and no attributes.
 */
namespace com.VelteRel.Games.TribalFight.Boosts.Data
{
	public class HypnosisBoostData : BoostData
	{
		private const int _DURATION = 5;
		private const int _SIZE = 1;

		public HypnosisBoostData() : base(BoostType.Hypnosis, _DURATION, _SIZE)
		{
		}
	}
}
