/*
 * Enumerates the kinds of action an AI step can produce, with None and Empty first.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum AiActionType
	{
		None,
		Empty,
		Impact,
		StrongImpact,
		Back,
		Forward,
		Spell,
		Defence,
		DefenceDeactive,
		Fient,
	}
}
