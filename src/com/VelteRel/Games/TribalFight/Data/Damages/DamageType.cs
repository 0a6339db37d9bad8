/*
 * Separates base damage from damage that comes from a combo.
 */
namespace com.VelteRel.Games.TribalFight.Data.Damages
{
	public enum DamageType
	{
		Base,
		Combo,
	}
}
