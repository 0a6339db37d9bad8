/*
 * Produces a spell command when activated: GetCommand calls Deactive and returns Spell or Spell2,
 * according to the type last passed to SetCommandType, which defaults to Spell.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Net.Parse;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
	public class FighterSpell : AbstractFighterActiveComponent
	{
		private CourseScreenplayStepType _commandType = CourseScreenplayStepType.Spell;

		public FighterSpell ( IFighter childHandler ) : base ( childHandler ) { }
		internal override CommandOld GetCommand ()
		{
			if ( IsActivated ) {
				Deactive ();
				switch ( _commandType )
				{
				case CourseScreenplayStepType.Spell:
					return new CommandOld ( CommandType.Spell );
				case CourseScreenplayStepType.Spell2:
					return new CommandOld ( CommandType.Spell2 );
				// Any step type other than Spell2 falls back to a Spell command.
				default:
					return new CommandOld ( CommandType.Spell );
				}
			} 
			// Returned whenever the component is not activated.
			return new EmptyCommandOld ();
		}

		public override void CreateCommand ()
		{
			Command = GetCommand ();
		}

		protected override void StartTimeoutToUnlock ()
		{}

		public void SetCommandType ( CourseScreenplayStepType type ) {
			_commandType = type;
		}
	}
}
