/*
 * Treatment boost settings: Duration 0, Size 3 and a Treatment attribute of 1.25, which
 * TreatmentBoost multiplies by HealthMax when healing.
 */
namespace com.VelteRel.Games.TribalFight.Boosts.Data
{
	public class TreatmentBoostData : BoostData
	{
		private const int _DURATION = 0;
		private const int _SIZE = 3;

		public TreatmentBoostData() : base(BoostType.Treatment, _DURATION, _SIZE)
		{
			Attributes.Add(BoostAttributesType.Treatment.ToString(), 1.25f);
		}
	}
}
