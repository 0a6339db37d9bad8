/*
 * Names the resources and progress values that a requirement can check.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum RequirementType
	{
		Gold,
		Silver,
		Experience,
		AvatarLevel,
		Chapter,
		Level,
		DragonRed,
	}
}
