/*
 * Fighter modifier values; each instance starts with ImpactForce set to 10.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers
{
	public class FighterModifiersData : IData
	{
		public float ImpactForce = 10;
	}
}
