/*
 * Passes a player's commands to the fighter as they arrive instead of queuing them. GetCommand
 * always returns Empty. Commands arrive through OnCommand events from the command source and from
 * the fighter's impact, defence, spell and feint components. Update looks up those components on
 * demand and subscribes to each once, so their events are not heard before the first Update.
 * OnCommandHandler checks each command against the fighter's state before executing it, and
 * leaving BreakDefence forces OutOfBalance.
 */
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using System;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl {
    public class FighterCommand : AbstractFighterCommand
    {

        private FighterSpellImpact _fighterSpell;
        private FighterSimpleImpact _fighterSimpleImpact;
        private FighterDefence _fighterDefence;
        private FighterStrongImpact _fighterStrongImpact;
        private FighterMove _fighterMove;
        private FighterFeint _fighterFeint;
        private ICommandSourceHasEvents _commandSourceHasEvents;
        public FighterCommand(SendCommand sendCommand, BufferCommandOld buffer, IFighter childHandler) : base(sendCommand, buffer, childHandler)
        {
            OnAction += OnActionHandler;
            OnFreed += OnFeedHandler;
        }

        /// <summary>
        /// Leaving a BreakDefence action always executes OutOfBalance, whatever the player sent.
        /// </summary>
        private void OnFeedHandler(IFighter fighter)
        {

            if (LastAction == ActionType.BreakDefence) {
                Execute(new CommandOld(CommandType.OutOfBalance));
            }
        }

        /// <summary>
        /// Unhooks the fighter events and the command-source subscription that SetCommandSource
        /// added.
        /// </summary>
        public override void Destroy() {
            DebugManager.Log("FighterCommand Destroy");
            OnAction -= OnActionHandler;
            OnFreed -= OnFeedHandler;
            if(_commandSourceHasEvents != null) {
                _commandSourceHasEvents.OnCommand -= OnCommandHandler;
            }
            base.Destroy();
        }

        private void OnActionHandler(IFighter fighter)
        {
            if ((Action == ActionType.MoveForward) && _fighterMove.IsOpponentClose == false)
            {
                _fighterMove.MoveToForwardBeging();
            }
            if (Action == ActionType.MoveBackward)
            {
                if (_fighterMove.CanMoveToBackward)
                {
                    _fighterMove.MoveToBackwardBeging();
                }
            }
            if (Action == ActionType.FallDown)
            {
                if ((_fighterMove != null) && _fighterMove.CanMoveToBackward)
                {
                    _fighterMove.MoveToBackward();
                }
            }
        }
        
        /// <summary>
        /// Only a source that raises events is subscribed. The field keeps the most recent such
        /// source, which Destroy unsubscribes.
        /// </summary>
        public override void SetCommandSource(ICommandSource commandSource) {
            base.SetCommandSource(commandSource);
            if (commandSource is ICommandSourceHasEvents) {
                _commandSourceHasEvents = commandSource as ICommandSourceHasEvents;
                _commandSourceHasEvents.OnCommand += OnCommandHandler;
            }
        }

        /// <summary>
        /// Drops every command while the fighter is off balance, fallen or hit by a fireball. Moves
        /// are also dropped while the fighter is busy, when moving backward without room, and when
        /// moving forward with the opponent close. Before the move component is found, moves become
        /// Empty while other commands still run. A null command is ignored.
        /// </summary>
        private void OnCommandHandler(CommandOld command)
        {
            if (Action == ActionType.OutOfBalance || Action == ActionType.FallDown || Action.ToString().Contains(ActionType.FireBallHit.ToString())) {
                return;
            }
            if (command != null)
            {
                if (_fighterMove != null)
                {
                    if (command.Type == CommandType.MoveBackward || command.Type == CommandType.MoveForward)
                    {
                        if (IsBusy)
                        {
                            return;
                        }
                        if (command.Type == CommandType.MoveBackward && !_fighterMove.CanMoveToBackward)
                        {
                            return;
                        }
                        if (command.Type == CommandType.MoveForward && _fighterMove.IsOpponentClose)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if (command.Type == CommandType.MoveBackward || command.Type == CommandType.MoveForward)
                    {
                        command = new CommandOld(CommandType.Empty);
                    }
                }
                Execute(command);
            }
        }

        /// <summary>
        /// Always returns Empty, because this fighter has nothing to poll: commands are executed
        /// from events.
        /// </summary>
        protected override CommandOld GetCommand()
        {
            return new CommandOld(CommandType.Empty);
        } 

        public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
        {
            if (phaseType == PhaseType.Attack)
            {
                return CommandSourceType.Touch;
            }
            return CommandSourceType.Defence;
        }

        #region Command

        public override void Update(float value)
        {
            base.Update(value);
            Subcribe();
        }

        /// <summary>
        /// The null checks make each lookup and subscription happen once, so calling this on every
        /// Update adds no duplicate handlers.
        /// </summary>
        private void Subcribe()
        {
            if (_fighterSimpleImpact == null)
            {
                _fighterSimpleImpact = Root.GetComponent<FighterSimpleImpact>();
                _fighterSimpleImpact.OnCommand += OnCommandHandler;
            }
            if (_fighterDefence == null)
            {
                _fighterDefence = Root.GetComponent<FighterDefence>();
                _fighterDefence.OnCommand += OnCommandHandler;
            }
            if (_fighterStrongImpact == null)
            {
                _fighterStrongImpact = Root.GetComponent<FighterStrongImpact>();
                _fighterStrongImpact.OnCommand += OnCommandHandler;
            }
            if (_fighterSpell == null)
            {
                _fighterSpell = Root.GetComponent<FighterSpellImpact>();
                _fighterSpell.OnCommand += OnCommandHandler;
            }
            if (_fighterMove == null)
            {
                _fighterMove = Root.GetComponent<FighterMove>();
                _fighterMove.OnMoveFinish += OnMoveFinishHandler;
            }
            if (_fighterFeint == null)
            {
                _fighterFeint = Root.GetComponent<FighterFeint>();
                _fighterFeint.OnCommand += OnCommandHandler;
            }
        }
        #endregion

        private void OnMoveFinishHandler()
        {
            
        }
    }

}
