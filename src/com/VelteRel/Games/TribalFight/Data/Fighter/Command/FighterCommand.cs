
/*
 * Picks the command a fighter issues: the base command, replaced by the first activated component
 * among spell, defence and rage, checked in that order. It also maps each phase to a command
 * source.
 */
using Privanor;

using com.VelteRel;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
	public class FighterCommand : AbstractFighterCommand
	{
		private FighterSpell _fighterSpell;
		private FighterDefence _fighterDefence;
		private Rage.FighterRage _fighterRage;
		
		public FighterCommand(SendCommand sendCommand,
		                               BufferCommandOld buffer,
		                               IFighter childHandler)
			:base(sendCommand, buffer, childHandler)
		{

		}
		/// <summary>
		/// Components are fetched from Root on every call, so the fields hold the latest lookup,
		/// and a missing component is simply skipped.
		/// </summary>
		protected override CommandOld GetCommand ()
		{
			_fighterSpell = Root.GetComponent<FighterSpell> ();
			_fighterDefence = Root.GetComponent<FighterDefence> ();
			_fighterRage = Root.GetComponent<FighterRage> ();
			
			CommandOld command = base.GetCommand();
			
			if(_fighterSpell != null && _fighterSpell.IsActivated)
			{
				command = _fighterSpell.GetCommand();
			}
			else if(_fighterDefence != null && _fighterDefence.IsActivated)
			{
				command = _fighterDefence.GetCommand();
			}
			else if(_fighterRage != null && _fighterRage.IsActivated)
			{
				command = _fighterRage.GetCommand();
			}
			
			return command;
		}
		
		public override CommandSourceType GetCommandSourceTypeByPhaseType (PhaseType phaseType)
		{
			// Attack maps to Touch, and any other phase maps to Defence.
			return phaseType != PhaseType.Attack ? CommandSourceType.Defence : CommandSourceType.Touch;
		}
	}
}
