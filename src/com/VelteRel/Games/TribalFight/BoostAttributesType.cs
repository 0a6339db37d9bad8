/*
 * Lists the five attribute kinds a boost can target.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum BoostAttributesType
	{
		Vampirism,
		Treatment,
		Power,
		Defense,
		Hypnosis,
	}
}
