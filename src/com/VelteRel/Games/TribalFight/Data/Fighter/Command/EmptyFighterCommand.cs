/*
 * Command source built with no send callbacks, whose Execute does nothing; it reports Touch as the
 * source in the attack phase and AIDefence in any other phase.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
	public class EmptyFighterCommand : AbstractFighterCommand
	{
		public EmptyFighterCommand ( IFighter childHandler )
			: base ( null, null, childHandler )
		{}
		
		public override void Execute ()
		{}

		public override CommandSourceType GetCommandSourceTypeByPhaseType ( PhaseType phaseType )
		{
			if ( phaseType == PhaseType.Attack )
				return CommandSourceType.Touch;
			return CommandSourceType.AIDefence;
		}
	}
}
