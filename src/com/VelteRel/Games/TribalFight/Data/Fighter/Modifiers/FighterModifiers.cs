/*
 * Wraps a fighter so it carries its FighterModifiersData; the readonly field fixes that reference
 * after construction.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers
{
	public class FighterModifiers : FighterWrapper
	{
		public readonly FighterModifiersData ModifiersData;

		public FighterModifiers ( FighterModifiersData modifiersData, IFighter childHandler )
			: base ( childHandler )
		{
			ModifiersData = modifiersData;
		}
	}
}
