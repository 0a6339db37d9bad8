/*
 * Eleven attribute keys numbered from zero; DAMAGE shares Health's value, and CHECK_POINT shares
 * CheckPoint's.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum AttributesType
	{
		Health,
		MoveDistance,
		Distance,
		Rage,
		RageSpend,
		CheckPoint,
		ComboId,
		ComboSequenceIndex,
		F_Distance,
		SetStep,
		TutorialStep,
		DAMAGE = Health,
		CHECK_POINT = CheckPoint,
	}
}
