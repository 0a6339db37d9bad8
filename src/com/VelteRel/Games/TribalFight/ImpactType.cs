/*
 * Classifies an impact as simple, rage, combo or bonus, with None first.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum ImpactType
	{
		None,
		Simple,
		Rage,
		Combo,
		Bonus,
	}
}
