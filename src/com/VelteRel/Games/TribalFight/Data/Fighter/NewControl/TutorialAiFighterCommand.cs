/*
 * Drives the tutorial opponent from the current tutorial step. A step's screenplay either names a
 * scripted command, kept in _command until Execute sends it, or an Any command that unlocks and
 * starts the regular AiFighterCommand, after which Execute simply forwards to that component. Each
 * time the fighter is freed, OnFreedHandler checks whether the action that just ended matches the
 * scripted one and, if so, marks the step done. It then advances the tutorial after a hit or an
 * AI-owned step. Step events are followed through TutorialsManager, including for a tutorial
 * already running at construction.
 */
using com.VelteRel.Debug;
using com.VelteRel.Utils;
using System;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Command;
using com.VelteRel.BattleServer.Model;
namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
    public class TutorialAiFighterCommand : AbstractFighterCommand
    {
        private CommandOld _command;
        private TutorialStep _tutorialStep;
        private FighterMove _fighterMove;
        private AiFighterCommand _aiFighter;
        /// <summary>
        /// The base gets a null buffer. If a tutorial is already set, both handlers run at once, so
        /// the current step is read without waiting for an event.
        /// </summary>
        public TutorialAiFighterCommand(IAIOpponent ai, SendEvent sendEvent, SendCommand sendCommand, IFighter childHandler) : base(sendCommand, null, childHandler)
        {
            this.OnFreed += this.OnFreedHandler;
            this.OnAction += this.OnActionHandler;
            TutorialsManager.I.OnSetTutorial += this.OnSetTutorialHandler;
            if (TutorialsManager.I.CurrentlyTutorial != null)
            {
                this.OnSetTutorialHandler();
                this.OnStepStartedHandler(TutorialsManager.I.CurrentlyTutorial.CurrentlyStep);
            }
        }

        public override void Destroy()
        {
            this.OnAction -= this.OnActionHandler;
            this.OnFreed -= this.OnFreedHandler;
            base.Destroy();
        }

        private void OnActionHandler(IFighter fighter)
        {
            if (this._fighterMove == null)
            {
                this._fighterMove = this.Root.GetComponent<FighterMove>();
            }
        }

        private void OnSetTutorialHandler()
        {
            // Subscribes to the step events of whichever tutorial is current when this runs.
            TutorialsManager.I.CurrentlyTutorial.OnStepStarted += this.OnStepStartedHandler;
        }

        private void ReadTutorialScreenplay(TutorialScreenpaly screenpaly)
        {
            if (screenpaly != null && screenpaly.Has(TutorialScreenplayElementType.Commands))
            {
                TSECommands tSECommands = screenpaly.Get<TSECommands>();
                if (tSECommands.Has(TutorialOwner.Ai))
                {
                    if (tSECommands.Get(TutorialOwner.Ai).Type == CommandType.Any)
                    {
                        // An Any command for the AI hands control to the regular AI component.
                        // The component is fetched here if Execute has not set _aiFighter yet.
                        if (this._aiFighter == null)
                        {
                            this._aiFighter = this.Root.GetComponent<AiFighterCommand>();
                        }
                        this._aiFighter.Unlock();
                        this._aiFighter.Start();
                    }
                    else
                    {
                        // Any other scripted type replaces the pending command, even one still
                        // waiting to be sent.
                        this._command = new CommandOld(tSECommands.Get(TutorialOwner.Ai).Type);
                    }
                }
            }
        }

        private void OnStepStartedHandler(TutorialStep step)
        {
            this._tutorialStep = step;
            if (this._tutorialStep != null && this._tutorialStep.Settings != null)
            {
                this.ReadTutorialScreenplay(this._tutorialStep.Settings.Get(TutorialStepSettingType.Screenplay) as TutorialScreenpaly);
            }
        }

        private void OnFreedHandler(IFighter fighter)
        {
            // While a scripted command is pending, the whole handler returns early, so the step
            // cannot complete or advance until Execute has sent that command.
            if (this._command != null)
            {
                return;
            }
            if (this.LastAction == ActionType.BreakDefence)
            {
                // The forced OutOfBalance command becomes pending, so later releases take the
                // early return until it has been sent.
                this._command = new CommandOld(CommandType.OutOfBalance);
            }
            else if (!TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.IsDone && this._tutorialStep != null && this._tutorialStep.Settings != null)
            {
                // Rereading the screenplay restores the scripted command. If the action that just
                // ended is that command's action, the AI has played it: the command is dropped and
                // the step is marked done.
                this.ReadTutorialScreenplay(this._tutorialStep.Settings.Get(TutorialStepSettingType.Screenplay) as TutorialScreenpaly);
                if (this._tutorialStep.Settings.Has(TutorialStepSettingType.Owner))
                {
                    TutorialStepOwner tutorialStepOwner = this._tutorialStep.Settings.Get<TutorialStepOwner>();
                    if (tutorialStepOwner.Owner == TutorialOwner.Ai && this._command != null && this.LastAction == CommandConverter.I.ConvertToAction(this._command.Type))
                    {
                        this._command = null;
                        if (this.LastAction == ActionType.FireBall)
                        {
                            // After a scripted fire ball, the AI's spell battery is set back to 1.
                            this.Root.GetComponent<FighterSpellImpact>().Battery = 1f;
                        }
                        TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                    }
                }
            }
            // A done step advances right after a hit action; otherwise it advances only when the
            // step's owner is the AI.
            if (TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.IsDone && ImpactsConfig.I.IsHit(this.LastAction))
            {
                TutorialsManager.I.CurrentlyTutorial.Next();
                return;
            }
            if (TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.IsDone && TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings != null)
            {
                TutorialStepOwner tutorialStepOwner = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialStepOwner>();
                if (tutorialStepOwner != null && tutorialStepOwner.Owner == TutorialOwner.Ai)
                {
                    TutorialsManager.I.CurrentlyTutorial.Next();
                }
            }
        }

        public override void Execute()
        {
            if (this._aiFighter == null)
            {
                this._aiFighter = this.Root.GetComponent<AiFighterCommand>();
            }
            // Once the regular AI component is unlocked it takes over completely, and no scripted
            // command is sent.
            if (!this._aiFighter.IsLocked)
            {
                this._aiFighter.Execute();
                return;
            }
            CommandOld command = this.GetCommand();
            if (command != null && command.Type != CommandType.Empty)
            {
                command.Execute(this.ID, this.SendCommand);
            }
        }

        protected override CommandOld GetCommand()
        {
            // A pending command is handed out once and then cleared, and only while the fighter is
            // not busy. Otherwise Empty is returned, and Execute sends nothing.
            if (!base.IsBusy && this._command != null)
            {
                CommandOld result = this._command;
                this._command = null;
                return result;
            }
            return new CommandOld(CommandType.Empty);
        }

        public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
        {
            // The Attack phase maps to AIAttack, and every other phase to AIDefence.
            if (phaseType != PhaseType.Attack)
            {
                return CommandSourceType.AIDefence;
            }
            return CommandSourceType.AIAttack;
        }
    }
}
