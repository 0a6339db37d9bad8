/*
 * Runs the fight phase of a two-fighter match in two variants that share the same round and finish
 * logic. Start pulls the players, referee data and command queue from the game data, then opens
 * the first round. Each round's started and finished handlers chain into the next round until the
 * static Round.TotalRounds equals twice the course count. Update decides the end each frame: a
 * forced victory, a fighter at or below 0.1 health, or, after the last round, the higher
 * checkpoint. Each ending sets RefereeData.IsFinished and sends a BattleFinishedEvent.
 */
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Referee;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.ScreenplayCore;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Steps
{

	/// <summary>
	/// Battle step driven by Referee, which works on the CommandQueueData. Fighters are read at
	/// index 0 and 1 throughout, so Players must hold at least two.
	/// </summary>
	public class BattleStep : GameStep
	{

		// data.
		private IFighter[] _fighters;
		private RefereeData _refereeData;
		private CommandQueueData _eventQueueData;
		
		
		// other.
		private Referee.Referee _referee;
		private SendEvent _sendEvent;
		private Round _round;
		/// <summary>
		/// Created in Start and counted down by value in every Update call, outside the null-field
		/// guard.
		/// </summary>
		private Extrapolator.Extrapolator _timeOfRoundPause;
		
		public BattleStep( IGameData gameData ) : base( gameData ){ }

		/// <summary>
		/// The data is fetched before the referee is built from it, and StartNewRound runs last
		/// because its handlers use _sendEvent and _fighters.
		/// </summary>
		public override void Start( SendEvent sendEvent )
		{
			_sendEvent = sendEvent;
			_fighters = ((Players) (GameData.GetData<Players>())).ToArray<IFighter>();
			_refereeData = (RefereeData) (GameData.GetData<RefereeData>());
			_eventQueueData = (CommandQueueData) (GameData.GetData<CommandQueueData>());
			_referee = new Referee.Referee( sendEvent,_refereeData, _fighters, _eventQueueData );
			_timeOfRoundPause = new Extrapolator.Extrapolator(0f,0f);
			StartNewRound();
		}

		/// <summary>
		/// Each round gets a fresh Round built from both fighters' FighterPhase components. The
		/// started handler is attached before Start, so it is in place whenever Start raises the
		/// event.
		/// </summary>
		private void StartNewRound()
		{
			_round = new Round(20000, new FighterPhase[]{_fighters[0].GetComponent<FighterPhase>(), _fighters[1].GetComponent<FighterPhase>()});
			_round.OnStarted+=OnRoundStartedHandler;
			_round.Start();
		}

		private void OnRoundStartedHandler()
		{
			// Clears commands left over from before the round, so the new round starts with an
			// empty queue.
			_eventQueueData.Clear();
			// The started handler removes itself and only now attaches the finished handler. This
			// way each Round object leads to at most one next round.
			_round.OnStarted -= OnRoundStartedHandler;
			_round.OnFinished += OnRoundFinishedHandler;
			
			// Tells clients the round index, each fighter's id with its current phase type, and
			// the round time.
			_sendEvent.Invoke( new RoundEvent( _round.Index,
			                                   new []
			                                   {
				                                   new RoundEvent.FighterPhase( _fighters[0].ID, _fighters[0].GetComponent<FighterPhase>().PhaseType ),
				                                   new RoundEvent.FighterPhase( _fighters[1].ID, _fighters[1].GetComponent<FighterPhase>().PhaseType ),
			                                   },
			                                   _round.Time ) );
		}


		private void OnRoundFinishedHandler()
		{
			_round.OnFinished -= OnRoundFinishedHandler;
			_eventQueueData.Clear();

			// The leg count comes from the first fighter's FighterCourse when present, and
			// otherwise from the number of configured courses.
			var leg = _fighters[0] != null && _fighters[0].HasComponent<FighterCourse>() ? _fighters[0].GetComponent<FighterCourse>().Count: CourseConfig.I.GetCourses().Length;

			// The match ends when the static counter equals twice the leg count; with 3 legs that
			// is when TotalRounds reads 6, and any other value starts a new round. The counter is
			// reset to 0 first, so the next battle counts from zero.
			if(Round.TotalRounds == leg * 2)
			{
				Round.TotalRounds = 0;
				CheckDamage();
			}
			else
			{
				StartNewRound();
			}
		}

		private void SendBreakUp()
		{
			var _1 = new Dictionary<AttributesType, object>();
			_1.Add( AttributesType.Health, _fighters[0].Data.Health );
			_1.Add( AttributesType.Rage, _fighters[0].GetComponent<FighterRage>().Rage );
			_1.Add( AttributesType.CheckPoint, _fighters[0].GetComponent<FighterCheckPoint>().CheckPoint );

			var _2 = new Dictionary<AttributesType, object>();
			_2.Add( AttributesType.Health, _fighters[1].Data.Health );
			_2.Add( AttributesType.Rage, _fighters[1].GetComponent<FighterRage>().Rage );
			_2.Add( AttributesType.CheckPoint, _fighters[1].GetComponent<FighterCheckPoint>().CheckPoint );
		}

		/// <summary>
		/// value is added to the freezer and timer clocks and subtracted from the round and pause
		/// countdowns. Nothing but the pause countdown runs until Start has set the fields.
		/// </summary>
		public override void Update( float value = 0 )
		{
			if ( _fighters != null
			     && _eventQueueData != null
			     && _refereeData != null
			     && _referee != null )
			{
				// A forced victory set on RefereeData ends the battle with the ids already stored
				// there. IsFinished is set first, so this event goes out only once.
				if( _refereeData.IsForcedVictory && !_refereeData.IsFinished )
				{
					_refereeData.IsFinished = true;
					_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
				}
				
				// Health at or below 0.1 counts as a loss. Fighter 0 is checked first, so if both
				// are at 0.05, fighter 0 loses.
				if( !_refereeData.IsFinished )
					CheckHealth( _fighters[0].Data.Health <= 0.1 ? _fighters[0] :
					             _fighters[1].Data.Health <= 0.1 ? _fighters[1] : null );
				
				// Once finished, OnFinished runs on every later call, and the referee, round,
				// freezers and timers stop advancing.
				if( _refereeData.IsFinished ) OnFinished();
				else
				{
					_referee.Update( value );
					
					// update round time.
					_round.UpdateTime( -value );

					// update freezers time.
					FreezersManager.UpdateFreezeTime( value );
				
					// update timers time.
					TimerManager.UpdateTime(value);
				}

				// Fighters keep updating even after the battle is finished.
				foreach (var fighter in _fighters ) fighter.Update( value );
			}

			if (_timeOfRoundPause != null)
			{
				_timeOfRoundPause.Update(-value);
			}
		}

		/// <summary>
		/// Null means nobody is out. Otherwise the given fighter loses and the other of the two
		/// wins.
		/// </summary>
		private void CheckHealth(IFighter fighter)
		{
			if (fighter != null)
			{
				// looser.
				_refereeData.LosserId = fighter.ID;
				
				// winner.
				_refereeData.WinnerId = 
					_fighters[0].ID == fighter.ID ? _fighters[1].ID : _fighters[0].ID;
				// Resets the static round counter, since this ending skips the reset in
				// OnRoundFinishedHandler.
				Round.TotalRounds = 0;
				_refereeData.IsFinished = true;

				// When a tutorial is active, the current tutorial is played and advanced before
				// the finish event goes out.
				if (TutorialsManager.I.IsActivated)
				{
					TutorialsManager.I.CurrentlyTutorial.Play();
					TutorialsManager.I.CurrentlyTutorial.Next();
				}
				_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
			}
		}

		/// <summary>
		/// Judges a match that ran all its rounds by checkpoint count: 5 against 3 makes fighter 0
		/// the winner. On a tie neither id is written, so WinnerId and LosserId keep whatever
		/// values they held. The method returns false in every case.
		/// </summary>
		private bool CheckDamage()
		{
			var checkPointFirstFighter = _fighters[0].GetComponent<FighterCheckPoint>();
			var checkPointSecondFighter = _fighters[1].GetComponent<FighterCheckPoint>();
			
			if (checkPointFirstFighter.CheckPoint > checkPointSecondFighter.CheckPoint)
			{
				_refereeData.WinnerId = _fighters[0].ID;
				_refereeData.LosserId = _fighters[1].ID;
			}
			else if (checkPointSecondFighter.CheckPoint > checkPointFirstFighter.CheckPoint)
			{
				_refereeData.WinnerId = _fighters[1].ID;
				_refereeData.LosserId = _fighters[0].ID;
			}
			
			if (TutorialsManager.I.IsActivated)
			{
				TutorialsManager.I.CurrentlyTutorial.Play();
				TutorialsManager.I.CurrentlyTutorial.Next();
			}
			
			_refereeData.IsFinished = true;
			_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
			
			return false;
		}
		
		/// <summary>
		/// NewControlBattleStep returns this same id.
		/// </summary>
		public override string StepId
		{
			get { return "BattleStep"; }
		}
	}

	/// <summary>
	/// Same round and finish flow as BattleStep, built on NCCommandQueueData and
	/// NewControllReferee. Each frame it asks ScreenplayManager to build the screenplay where
	/// BattleStep updates the referee. Its round handlers do not clear the command queue.
	/// </summary>
	public class NewControlBattleStep : GameStep
	{
		// data.
		private IFighter[] _fighters;
		private RefereeData _refereeData;
		private NCCommandQueueData _eventQueueData;
		
		
		// other.
		private NewControllReferee _referee;
		private SendEvent _sendEvent;
		private Round _round;
		private Extrapolator.Extrapolator _timeOfRoundPause;
		
		public NewControlBattleStep( IGameData gameData ) : base( gameData ){ }

		public override void Start( SendEvent sendEvent )
		{
			_sendEvent = sendEvent;
			_fighters = ((Players) (GameData.GetData<Players>())).ToArray<IFighter>();
			_refereeData = (RefereeData) (GameData.GetData<RefereeData>());
			_eventQueueData = (NCCommandQueueData) (GameData.GetData<NCCommandQueueData>());
			_referee = new NewControllReferee( sendEvent,_refereeData, _fighters, _eventQueueData );
			
			// The shared ScreenplayManager is initialised with this battle's fighters and queue
			// before the first round starts.
			ScreenplayManager.I.Init(sendEvent, new ScreenplayBuilder(), _fighters, _eventQueueData);
			
			_timeOfRoundPause = new Extrapolator.Extrapolator(0f,0f);

			// If the second fighter's root carries an AiFighterCommand, it is started here, before
			// the first round.
			if (_fighters[1].Root.HasComponent<AiFighterCommand>())
			{
				_fighters[1].Root.GetComponent<AiFighterCommand>().Start();
			}
			
			StartNewRound();
		}

		private void StartNewRound()
		{
			_round = new Round(20000, new FighterPhase[]{_fighters[0].GetComponent<FighterPhase>(), _fighters[1].GetComponent<FighterPhase>()});
			_round.OnStarted+=OnRoundStartedHandler;
			_round.Start();
		}

		private void OnRoundStartedHandler()
		{
			_round.OnStarted -= OnRoundStartedHandler;
			_round.OnFinished += OnRoundFinishedHandler;
			
			_sendEvent.Invoke( new RoundEvent( _round.Index,
			                                   new []
			                                   {
				                                   new RoundEvent.FighterPhase( _fighters[0].ID, _fighters[0].GetComponent<FighterPhase>().PhaseType ),
				                                   new RoundEvent.FighterPhase( _fighters[1].ID, _fighters[1].GetComponent<FighterPhase>().PhaseType ),
			                                   },
			                                   _round.Time ) );
		}


		private void OnRoundFinishedHandler()
		{
			_round.OnFinished -= OnRoundFinishedHandler;
			
			// Same end test as BattleStep: the match ends at twice the leg count of rounds, and
			// then the checkpoints decide it.
			var leg = _fighters[0] != null && _fighters[0].HasComponent<FighterCourse>() ? _fighters[0].GetComponent<FighterCourse>().Count: CourseConfig.I.GetCourses().Length;

			if(Round.TotalRounds == leg * 2)
			{
				Round.TotalRounds = 0;
				CheckDamage();
			}
			else
			{
				StartNewRound();
			}
		}

		private void SendBreakUp()
		{
			var _1 = new Dictionary<AttributesType, object>();
			_1.Add( AttributesType.Health, _fighters[0].Data.Health );
			_1.Add( AttributesType.Rage, _fighters[0].GetComponent<FighterRage>().Rage );
			_1.Add( AttributesType.CheckPoint, _fighters[0].GetComponent<FighterCheckPoint>().CheckPoint );

			var _2 = new Dictionary<AttributesType, object>();
			_2.Add( AttributesType.Health, _fighters[1].Data.Health );
			_2.Add( AttributesType.Rage, _fighters[1].GetComponent<FighterRage>().Rage );
			_2.Add( AttributesType.CheckPoint, _fighters[1].GetComponent<FighterCheckPoint>().CheckPoint );
		}

		public override void Update( float value = 0 )
		{
			if ( _fighters != null
			     && _eventQueueData != null
			     && _refereeData != null
			     && _referee != null )
			{
				if( _refereeData.IsForcedVictory && !_refereeData.IsFinished )
				{
					_refereeData.IsFinished = true;
					_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
				}
				
				if( !_refereeData.IsFinished )
					CheckHealth( _fighters[0].Data.Health <= 0.1 ? _fighters[0] :
					             _fighters[1].Data.Health <= 0.1 ? _fighters[1] : null );
				
				if( _refereeData.IsFinished ) OnFinished();
				else
				{
					// Builds the screenplay on each frame while the battle is running.
					ScreenplayManager.I.BuildScreenplay();
					
					// update round time.
					_round.UpdateTime( -value );

					// update freezers time.
					FreezersManager.UpdateFreezeTime( value );
				
					// update timers time.
					TimerManager.UpdateTime(value);
				}

				foreach (var fighter in _fighters ) fighter.Update( value );
			}

			if (_timeOfRoundPause != null)
			{
				_timeOfRoundPause.Update(-value);
			}
		}

		private void CheckHealth(IFighter fighter)
		{
			if (fighter != null)
			{
				// looser.
				_refereeData.LosserId = fighter.ID;
				
				// winner.
				_refereeData.WinnerId = 
					_fighters[0].ID == fighter.ID ? _fighters[1].ID : _fighters[0].ID;
				Round.TotalRounds = 0;
				_refereeData.IsFinished = true;

				if (TutorialsManager.I.IsActivated)
				{
					TutorialsManager.I.CurrentlyTutorial.Play();
					TutorialsManager.I.CurrentlyTutorial.Next();
				}
				_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
			}
		}

		private bool CheckDamage()
		{
			var checkPointFirstFighter = _fighters[0].GetComponent<FighterCheckPoint>();
			var checkPointSecondFighter = _fighters[1].GetComponent<FighterCheckPoint>();
			
			if (checkPointFirstFighter.CheckPoint > checkPointSecondFighter.CheckPoint)
			{
				_refereeData.WinnerId = _fighters[0].ID;
				_refereeData.LosserId = _fighters[1].ID;
			}
			else if (checkPointSecondFighter.CheckPoint > checkPointFirstFighter.CheckPoint)
			{
				_refereeData.WinnerId = _fighters[1].ID;
				_refereeData.LosserId = _fighters[0].ID;
			}
			
			if (TutorialsManager.I.IsActivated)
			{
				TutorialsManager.I.CurrentlyTutorial.Play();
				TutorialsManager.I.CurrentlyTutorial.Next();
			}
			
			_refereeData.IsFinished = true;
			_sendEvent.Invoke( new BattleFinishedEvent( _refereeData.WinnerId, _refereeData.LosserId ) );
			
			return false;
		}
		
		public override string StepId
		{
			get { return "BattleStep"; }
		}
	}
}
