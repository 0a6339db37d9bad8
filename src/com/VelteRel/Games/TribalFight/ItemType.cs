/*
 * Five item kinds numbered zero to four in declared order.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum ItemType
	{
		Hat,
		Glass,
		Glove,
		Skin,
		Aura,
	}
}
