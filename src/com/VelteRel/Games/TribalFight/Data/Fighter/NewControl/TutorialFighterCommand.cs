/*
 * Gates the player's input during a tutorial. Commands raised by the fighter's impact, defence,
 * spell and feint components, and by any command source that has events, all go to
 * OnCommandHandler. There a command passes only if it matches the current step's scripted Player
 * command or that command is Any, and move commands are further filtered through FighterMove. The
 * passing command is executed, and the step is marked done once the scripted command reports
 * itself executed. The component subscriptions are made lazily from Update, fighter actions are
 * mirrored into FighterMove positions, and each release of the fighter may advance the tutorial.
 */
using com.VelteRel.Debug;
using System;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Command;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
	public class TutorialFighterCommand : AbstractFighterCommand
	{
		private FighterSpellImpact _fighterSpell;

		private FighterSimpleImpact _fighterSimpleImpact;

		private FighterDefence _fighterDefence;

		private FighterStrongImpact _fighterStrongImpact;

		private FighterMove _fighterMove;

		private FighterFeint _fighterFeint;

		private ICommandSourceHasEvents _commandSourceHasEvents;

		public TutorialFighterCommand(SendCommand sendCommand, BufferCommandOld buffer, IFighter childHandler) : base(sendCommand, buffer, childHandler)
		{
			base.OnAction += new Action<IFighter>(this.OnActionHandler);
			base.OnFreed += new Action<IFighter>(this.OnFeedHandler);
		}

		private void OnFeedHandler(IFighter fighter)
		{
			// A broken defence is answered with an immediate OutOfBalance command, and the
			// tutorial does not advance on that release.
			if (base.LastAction == ActionType.BreakDefence)
			{
				base.Execute(new CommandOld(CommandType.OutOfBalance));
			}
			else
			{
				// A done step advances after a hit, or after an action whose name contains Move or
				// Hit; failing that, it advances only if the step belongs to the Player.
				if (TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.IsDone && (ImpactsConfig.I.IsHit(base.LastAction) || base.LastAction.ToString().Contains("Move") || base.LastAction.ToString().Contains("Hit")))
				{
					TutorialsManager.I.CurrentlyTutorial.Next();

				}
				else if (TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.IsDone && TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings != null)
				{
					TutorialStepOwner tutorialStepOwner = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialStepOwner>();
					if (tutorialStepOwner != null && tutorialStepOwner.Owner == TutorialOwner.Player)
					{
						TutorialsManager.I.CurrentlyTutorial.Next();
					}
				}
			}
			// This runs whichever branch was taken above, and it uses the spell component cached
			// by Subcribe.
			if (base.LastAction == ActionType.FireBall)
			{
				this._fighterSpell.Battery = 1f;
			}
		}

		private void OnActionHandler(IFighter fighter)
		{		    
			if (base.Action.ToString().Contains("Move") || base.Action.ToString().Contains("FallDown"))
			{
				DebugManager.Log("Point 1 Player Action = " + base.Action +" DistanceAhead = "+this._fighterMove.DistanceAhead + " DistanceBehind = " +this._fighterMove.DistanceBehind);
			}
			// Mirrors the started action into the position model. A forward walk begins unless the
			// opponent is already close, and a backward walk begins only when a step back is
			// allowed.
			if (base.Action == ActionType.MoveForward && !this._fighterMove.IsOpponentClose)
			{
				DebugManager.Log("Player OnActionHandler MoveForward ");
				this._fighterMove.MoveToForwardBeging();

			}
			if (base.Action == ActionType.MoveBackward && this._fighterMove.CanMoveToBackward)
			{
				DebugManager.Log("Player OnActionHandler MoveBackward ");
				this._fighterMove.MoveToBackwardBeging();
			}
			// A fall moves the fighter one point back directly, without a moving flag, so no
			// Finish call or OnMoveFinish follows.
			if (base.Action == ActionType.FallDown && this._fighterMove != null && this._fighterMove.CanMoveToBackward)
			{
				this._fighterMove.MoveToBackward();
			}
			if (base.Action.ToString().Contains("Move") || base.Action.ToString().Contains("FallDown"))
			{
				DebugManager.Log("Point 2 Player Action = " + base.Action +" DistanceAhead = "+this._fighterMove.DistanceAhead + " DistanceBehind = " +this._fighterMove.DistanceBehind);
			}
		}

		public override void SetCommandSource(Commands.ICommandSource commandSource)
		{
			base.SetCommandSource(commandSource);
			// Only sources that raise events feed OnCommandHandler, and the reference is kept so
			// Destroy can unsubscribe.
			if (commandSource is ICommandSourceHasEvents)
			{
				this._commandSourceHasEvents = (commandSource as ICommandSourceHasEvents);
				this._commandSourceHasEvents.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
		}

		public override void Destroy()
		{
			DebugManager.Log("TutorialFighterCommand Destroy");
			base.OnAction -= new Action<IFighter>(this.OnActionHandler);
			base.OnFreed -= new Action<IFighter>(this.OnFeedHandler);
			if (this._commandSourceHasEvents != null)
			{
				this._commandSourceHasEvents.OnCommand -= new Action<CommandOld>(this.OnCommandHandler);
			}
			base.Destroy();
		}

		private void OnCommandHandler(CommandOld command)
		{
			// Input is ignored while the action is OutOfBalance or FallDown, or its name contains
			// FireBallHit.
			if (base.Action == ActionType.OutOfBalance || base.Action == ActionType.FallDown || base.Action.ToString().Contains("FireBallHit"))
			{
				return;
			}
			if (TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings != null)
			{
				TutorialScreenpaly tutorialScreenpaly = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get(TutorialStepSettingType.Screenplay) as TutorialScreenpaly;
				if (tutorialScreenpaly != null && tutorialScreenpaly != null)
				{
					if (tutorialScreenpaly.Has(TutorialScreenplayElementType.Commands))
					{
						TSECommands tSECommands = tutorialScreenpaly.Get(TutorialScreenplayElementType.Commands) as TSECommands;
						if (tSECommands.Has(TutorialOwner.Player))
						{
							Tutorials.Screenplay.Command.Command command2 = tSECommands.Get(TutorialOwner.Player);
							if (command2.Type != CommandType.Empty)
							{
								DebugManager.Log("sCommand.Type = "+ command2.Type + " command.Type = "+ command.Type);
								// A command that differs from the scripted one is dropped unless
								// the script says Any.
								if (command2.Type != command.Type && command2.Type != CommandType.Any)
								{
									return;
								}
								// The scripted command runs first and the player's command second,
								// after ProcessingCommand has filtered it. IsExecuted is read
								// afterwards to decide whether the step is done.
								command2.Execute();
							    this.Execute(this.ProcessingCommand(command));
								DebugManager.Log("sCommand.IsExecuted = "+ command2.IsExecuted + " step id = "+TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Id);
								if (command2.IsExecuted)
								{
									TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
								}
							}
						}
					}
				}
			}
		}

		private CommandOld ProcessingCommand(CommandOld command)
		{
			if (command != null)
			{
				// Move commands pass only when FighterMove is cached, the fighter is not busy and
				// the step is allowed. For example, MoveBackward at point 1 fails
				// CanMoveToBackward and yields null.
				if (this._fighterMove != null && (command.Type == CommandType.MoveBackward || command.Type == CommandType.MoveForward))
				{
					if (base.IsBusy)
					{
					    return null;
					}
					if (command.Type == CommandType.MoveBackward && !this._fighterMove.CanMoveToBackward)
					{
					    return null;
					}
					if (command.Type == CommandType.MoveForward && this._fighterMove.IsOpponentClose)
					{
					    return null;
					}
					return command;
				}
				// Until Subcribe has found FighterMove, move commands become Empty; other commands
				// pass unchanged, and null stays null.
				if (command.Type == CommandType.MoveBackward || command.Type == CommandType.MoveForward)
				{
					command = new CommandOld(CommandType.Empty);
				}
			}
			return command;
		}

		protected override CommandOld GetCommand()
		{
			// Player commands are pushed in through OnCommandHandler, so nothing is pulled here.
			return new CommandOld(CommandType.Empty);
		}

		public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
		{
			// The Attack phase takes Touch input, and every other phase takes Defence.
			if (phaseType != PhaseType.Attack)
			{
				return CommandSourceType.Defence;
			}
			return CommandSourceType.Touch;
		}

		public override void Update(float value)
		{
			base.Update(value);
			// This runs on every Update, and the null checks in Subcribe make each component
			// subscribe only once.
			this.Subcribe();
		}

		private void Subcribe()
		{
			if (this._fighterSimpleImpact == null)
			{
				this._fighterSimpleImpact = this.Root.GetComponent<FighterSimpleImpact>();
				this._fighterSimpleImpact.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
			if (this._fighterDefence == null)
			{
				this._fighterDefence = this.Root.GetComponent<FighterDefence>();
				this._fighterDefence.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
			if (this._fighterStrongImpact == null)
			{
				this._fighterStrongImpact = this.Root.GetComponent<FighterStrongImpact>();
				this._fighterStrongImpact.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
			if (this._fighterSpell == null)
			{
				this._fighterSpell = this.Root.GetComponent<FighterSpellImpact>();
				this._fighterSpell.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
			if (this._fighterMove == null)
			{
				this._fighterMove = this.Root.GetComponent<FighterMove>();
				this._fighterMove.OnMoveFinish += new Action(this.OnMoveFinishHandler);
			}
			if (this._fighterFeint == null)
			{
				this._fighterFeint = this.Root.GetComponent<FighterFeint>();
				this._fighterFeint.OnCommand += new Action<CommandOld>(this.OnCommandHandler);
			}
		}

		private void OnMoveFinishHandler()
		{
		}
	}
}
