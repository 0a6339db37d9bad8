/*
 * Lists the AI case kinds with None as zero; the Is-prefixed values come before the
 * Oponent-prefixed ones, so numeric order groups them.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum AiCaseType
	{
		None,
		IsBeginToFireball,
		IsBeginToFient,
		IsBeginToStrongImpact,
		IsBeginToCombo,
		IsFar,
		IsOponentSpellAvailable,
		IsFarOponentDefence,
		IsFarOponentNotDefence,
		IsCloseOponentDefence,
		IsCombo,
		IsStill,
		OponentAttck,
		OponentDefenced,
		OponentFinted,
		OponentCasted,
		OponentCasting,
		OponentEmpty,
		OponentStrongCasting,
		OponentStrongImpact,
		OponentStrongExit,
		OponentImpacted,
	}
}
