/*
 * Nine boost kinds, numbered zero to eight in declared order.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum BoostType
	{
		Vampirism,
		Treatment,
		Power,
		Defense,
		Hypnosis,
		Health,
		Attack,
		Speed,
		TimeToFly,
	}
}
