/*
 * Drives an AI-controlled fighter from its course screenplay. Update lazily finds the phase,
 * course and serial-combo components on Root, subscribes to their events and ticks the attack and
 * defence strategies. GetCommand then yields commands only in the attack phase while the fighter
 * is not busy, playing combo steps through the attack strategy and spell steps through the defence
 * strategy, and advancing the screenplay when each is done. Execute is empty, so commands flow
 * through base.Execute only when the fighter is freed during attack or the screenplay step
 * changes.
 */
using System;

using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.AI.Settings;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
	public class AiFighterCommand : AbstractFighterCommand
	{
		private FighterPhase _phase;
		private FighterCourse _course;
		private FighterSerialComboClient _serialCombo;
		
		private IAiAttackCommand AiAttack;
		internal readonly IAiDefenceCommand AiDefense;


		private SendEvent SendEvent;

		private bool _isSend;
		private bool _isTryGetCommand;
		private bool _isSubscribed;
		
		/// <summary>
		/// Picks attack and defence strategies that match the concrete AI type; for any other
		/// IAIOpponent type both strategies stay null.
		/// </summary>
		public AiFighterCommand ( IAIOpponent ai,
		                         SendEvent sendEvent,
		                         SendCommand sendCommand, IFighter childHandler )
			: base ( sendCommand, null, childHandler )
		{
			if ( ai is AIOpponent ) {
				AiAttack = new AIAttack ( ai as AIOpponent, Data.CharacterType );
				AiDefense = new AIDefense ( ai as AIOpponent );
			} else if (ai is AIOpponentProbability ) {
				AiAttack = new AIAttackProbability ( ai as AIOpponentProbability, Data.CharacterType );
				AiDefense = new AIDefenseProbability ( ai as AIOpponentProbability );
			}

			SendEvent = sendEvent;

			_isTryGetCommand = false;
			_isSubscribed = false;
		}
		
		private void OnFreedHandler ( IFighter fighter )
		{
			base.Execute ();
		}

		public override void Execute ()
		{}

		/// <summary>
		/// Each phase change resets the combo counter and the round-finished and spell-attempt
		/// flags. The freed handler is added once on entering Attack and removed on entering
		/// Defense, and _isSubscribed keeps it from being added twice.
		/// </summary>
		private void OnPhaseHandler ()
		{
			AiAttack.Count = 0;
			_isSend = false;
			_isTryGetCommand = false;
			if ( _phase.PhaseType == PhaseType.Attack && !_isSubscribed ) {
				_isSubscribed = true;
				OnFreed += OnFreedHandler;
			} else if ( _phase.PhaseType == PhaseType.Defense && _isSubscribed ) {
				_isSubscribed = false;
				OnFreed -= OnFreedHandler;
			}
		}

		private void OnFinishedScreenplayHandler ()
		{
			SendFinishRoundEvent ();
		}
		
		private void OnChangedScreenplayStepHandler ( CourseScreenplayStep step )
		{
			base.Execute ();
		}
		
		protected override CommandOld GetCommand ()
		{
			if ( _phase != null 
			    && _phase.PhaseType == PhaseType.Attack 
			    && !IsBusy 
			    && _course != null && _course.CurrentlyCourse != null )
			{
				if ( _course.CurrentlyCourse.Screenplay.CurrentlyStep.Type == CourseScreenplayStepType.Combo ) {
					CommandOld result = TryGetComboCommand ();
					return result;

				} else if ( _course.CurrentlyCourse.Screenplay.CurrentlyStep.Type == CourseScreenplayStepType.Spell
				    || _course.CurrentlyCourse.Screenplay.CurrentlyStep.Type == CourseScreenplayStepType.Spell2) {
					// The spell is requested only once per phase. An empty result skips the step
					// at once; otherwise the spell is returned, and the next call reaches the
					// advance below.
					if ( !_isTryGetCommand ) {
						_isTryGetCommand = true;
						CommandOld result = AiDefense.TryGetSpellCommand ();
						if ( result.Type == CommandType.Empty ) {
							_course.CurrentlyCourse.Screenplay.Next ();
							return new EmptyCommandOld ();
						} else
							return result;
					} 
					_course.CurrentlyCourse.Screenplay.Next ();
				}
			}

			return new EmptyCommandOld ();
		}

		/// <summary>
		/// _isSend makes the event fire only once per phase, because OnPhaseHandler is the only
		/// place that clears it.
		/// </summary>
		private void SendFinishRoundEvent ()
		{
			if ( !_isSend ) {
				_isSend = true;
				SendEvent.Invoke ( new RoundFinishedEvent () );
			}
		}

		/// <summary>
		/// Each Done combo marks the step done and bumps successfulSeriesCount. Once AiAttack.Count
		/// equals the step's CountOfCombo, the screenplay advances, passing success only if every
		/// counted combo succeeded and the child action is available, and both counters reset. For
		/// example, with CountOfCombo 3, Count 3, 3 successes and no child step, Next(true) is
		/// called.
		/// </summary>
		private CommandOld TryGetComboCommand ()
		{
			if ( AiAttack.CalcIndexOfCombo () == ComboStatus.Done ) {
				_course.CurrentlyCourse.Screenplay.CurrentlyStep.Done ();
				successfulSeriesCount++;
			}
			
			if ( AiAttack.Count == ( _course.CurrentlyCourse.Screenplay.CurrentlyStep as CSComboStep ).CountOfCombo ) {
				_course.CurrentlyCourse.Screenplay.Next ( successfulSeriesCount == AiAttack.Count && isChildActionAvailable () );
				AiAttack.Count = 0;
				successfulSeriesCount = 0;
			} else {
				return AiAttack.GetCommand ();
			}
			return new EmptyCommandOld ();
		}

		private int successfulSeriesCount = 0;
		
		public override CommandSourceType GetCommandSourceTypeByPhaseType ( PhaseType phaseType )
		{
			if ( phaseType == PhaseType.Attack )
				return CommandSourceType.AIAttack;
			return CommandSourceType.AIDefence;
		}

		/// <summary>
		/// Resolves and subscribes to each component the first time through, and hands combos to
		/// the attack strategy only if the serial-combo component exists. Before the first Update,
		/// GetCommand returns only empty commands because _phase is null.
		/// </summary>
		public override void Update ( float value )
		{
			base.Update ( value );
			if ( _phase == null ) {
				_phase = Root.GetComponent<FighterPhase> ();
				_phase.OnPhase += OnPhaseHandler;
			}
			if ( _course == null ) {
				_course = Root.GetComponent<FighterCourse> ();
				_course.OnFinishedScreenplay += OnFinishedScreenplayHandler;
				_course.OnChangedScreenplayStep += OnChangedScreenplayStepHandler;
			}
			if ( _serialCombo == null ) {
				_serialCombo = Root.GetComponent<FighterSerialComboClient> ();
				if ( _serialCombo != null )
					AiAttack.SetCombos ( _serialCombo.Combos );
			}

			AiAttack.Update ( value );
			AiDefense.Update ( value );
		}

		/// <summary>
		/// True when the current step has no child, or when the child's spell can be cast with this
		/// fighter's data.
		/// </summary>
		private bool isChildActionAvailable () {
			return _course.CurrentlyCourse.Screenplay.CurrentlyStep.Child == null || AvailableSpellChecker.I.IsCanCast ( Data, _course.CurrentlyCourse.Screenplay.CurrentlyStep.Child.Type );
		}
	}
}
