/*
 * Vampirism boost settings: Duration 10, Size 3 and a Vampirism attribute of 0.2.
 */
namespace com.VelteRel.Games.TribalFight.Boosts.Data
{
	public class VampirismBoostData : BoostData
	{
		private const int _DURATION = 10;
		private const int _SIZE = 3;

		public VampirismBoostData() : base(BoostType.Vampirism, _DURATION, _SIZE)
		{
			Attributes.Add(BoostAttributesType.Vampirism.ToString(), 0.2f);
		}
	}
}
