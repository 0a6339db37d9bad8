/*
 * Two-value enum for character speed: Faster or Slower.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum CharacterSpeedType
	{
		Faster,
		Slower,
	}
}
