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
	}
}
