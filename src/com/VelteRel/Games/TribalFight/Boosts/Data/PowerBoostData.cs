/*
 * Power boost settings: Duration 5, Size 1 and a Power attribute of 0.25, which PowerBoost
 * multiplies into the fighter's impact force.
 */
namespace com.VelteRel.Games.TribalFight.Boosts.Data
{
	public class PowerBoostData : BoostData
	{
		private const int _DURATION = 5;
		private const int _SIZE = 1;

		public PowerBoostData() : base(BoostType.Power, _DURATION, _SIZE)
		{
			Attributes.Add(BoostAttributesType.Power.ToString(), 0.25f);
		}
	}
}
