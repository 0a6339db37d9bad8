/*
 * Six statuses from zero; Complite shares Done's value, so they compare equal.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum ComboStatus
	{
		None,
		Possible,
		Done,
		Start,
		Process,
		Next,
		Complite = Done,
	}
}
