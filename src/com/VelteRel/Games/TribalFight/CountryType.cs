/*
 * Enumerates twelve countries; members use default ordinal values starting at zero.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum CountryType
	{
		Russia,
		USA,
		Australia,
		Brazil,
		Japan,
		Tibet,
		Romania,
		China,
		Canada,
		Korea,
		France,
		Mexico,
	}
}
