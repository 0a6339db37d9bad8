/*
 * Drives a computer-controlled fighter by keeping at most one queued command in _command and
 * handing it out through Execute when the fighter is neither busy nor locked. Start caches the
 * fighter's components from Root and queues the first choice. After that, OnFreed and the
 * move-finish event refill the queue through SelectAction. SelectAction classifies the situation
 * with DetermineCase, lets the probability generator pick an action type, replaces unavailable
 * types in CheckAiAction, and turns the type into a command through the matching Do method.
 * Defence is released by a five-second timer, and the release is deferred while the fighter is off
 * balance.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using System;
using System.Linq;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Actions;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
    public class AiFighterCommand : AbstractFighterCommand
    {
        private FighterSpellImpact _fighterSpell;
        private FighterSimpleImpact _fighterSimpleImpact;
        private FighterDefence _fighterDefence;
        private FighterStrongImpact _fighterStrongImpact;
        private FighterMove _fighterMove;
        private FighterFeint _fighterFeint;
        private FighterOpponent _fighterOpponent;
        private IAiAttackCommand AiAttack;
        private AIGeneratorCommnadProbability _generatorCommnadProbability;

        internal readonly IAiDefenceCommand AiDefense;

        /// <summary>
        /// The single queued command, where null means nothing is pending. The refill handlers
        /// leave a non-null value in place.
        /// </summary>
        private CommandOld _command;
        private AiActionType _aiActionType;
        /// <summary>
        /// Set when the timed defence release falls on an off-balance moment, so the next OnFreed
        /// retries the release before it chooses a new action.
        /// </summary>
        private bool _defenceReleasePending;

        public AiFighterCommand(IAIOpponent ai, SendEvent sendEvent, SendCommand sendCommand, IFighter childHandler) : base(sendCommand, null, childHandler)
        {
            if (ai is AIOpponent)
            {
                // The attack and defence helpers depend on the concrete opponent type. For any
                // other type both stay null, and Update skips them.
                AiAttack = new AIAttack((AIOpponent)ai, Data.CharacterType);
                AiDefense = new AIDefense((AIOpponent)ai);
            }
            else if (ai is AIOpponentProbability)
            {
                AiAttack = new AIAttackProbability((AIOpponentProbability)ai, Data.CharacterType);
                AiDefense = new AIDefenseProbability((AIOpponentProbability)ai);
            }

            // The action generator exists only for AIOpponent. Without it, SelectAction switches
            // on _aiActionType unchanged, because nothing else here assigns it.
            if (ai is AIOpponent)
            {
                _generatorCommnadProbability = new AIGeneratorCommnadProbability((AIOpponent)ai);
            }

            OnFreed += OnFreedHandler;
            OnAction += OnActionHandler;
        }

        /// <summary>
        /// Removes the two fighter event handlers added in the constructor before the base cleanup
        /// runs.
        /// </summary>
        public override void Destroy()
        {
            OnAction -= OnActionHandler;
            OnFreed -= OnFreedHandler;
            base.Destroy();
        }

        /// <summary>
        /// Must run before the handlers fire, because SelectAction and OnActionHandler read
        /// _fighterMove and _fighterDefence without null checks. Each lookup happens once, so a
        /// second call only re-selects an action, and the move-finish subscription is added only
        /// the first time.
        /// </summary>
        public void Start()
        {
            if (_fighterSimpleImpact == null)
            {
                _fighterSimpleImpact = Root.GetComponent<FighterSimpleImpact>();
            }
            if (_fighterDefence == null)
            {
                _fighterDefence = Root.GetComponent<FighterDefence>();
            }
            if (_fighterStrongImpact == null)
            {
                _fighterStrongImpact = Root.GetComponent<FighterStrongImpact>();
            }
            if (_fighterSpell == null)
            {
                _fighterSpell = Root.GetComponent<FighterSpellImpact>();
            }
            if (_fighterMove == null)
            {
                _fighterMove = Root.GetComponent<FighterMove>();
                _fighterMove.OnMoveFinish += OnMoveFinishHandler;
            }
            if (_fighterFeint == null)
            {
                _fighterFeint = Root.GetComponent<FighterFeint>();
            }

            if (_fighterOpponent == null)
            {
                _fighterOpponent = Root.GetComponent<FighterOpponent>();
            }

            // Overwrites any queued command with a fresh choice, which is null if the fighter is
            // not ready.
            _command = SelectAction();
        }

        /// <summary>
        /// Takes the queued command through GetCommand, which clears it, and sends it under this
        /// fighter's ID. Empty results are not sent.
        /// </summary>
        public override void Execute()
        {
            var command = GetCommand();
            if ((command != null) && (command.Type != CommandType.Empty))
            {
                command.Execute(ID, SendCommand);
            }
        }

        public override void Update(float value)
        {
            base.Update(value);
            if (AiAttack != null)
            {
                AiAttack.Update(value);
            }
            if (AiDefense != null)
            {
                AiDefense.Update(value);
            }
        }

        /// <summary>
        /// The attack phase maps to AIAttack, and every other phase maps to AIDefence.
        /// </summary>
        public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
        {
            if (phaseType == PhaseType.Attack)
            {
                return CommandSourceType.AIAttack;
            }
            return CommandSourceType.AIDefence;
        }

        #region GetCommand
        /// <summary>
        /// While the fighter holds defence or is off balance this yields Empty, which SelectAction
        /// turns into no queued command. Otherwise it yields WatingLong, which is queued like any
        /// other command. The same guard opens every Do method except DoDefenceDeactive.
        /// </summary>
        private CommandOld DoEmpty()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            return new CommandOld(CommandType.WatingLong);
        }

        private CommandOld DoImpact()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if (_fighterSimpleImpact != null)
            {
                if (_fighterSimpleImpact.IsActivated == false)
                {
                    _fighterSimpleImpact.Active();
                }
                // The second IsActivated check is needed because Active can refuse:
                // FighterSimpleImpact refuses while the fighter is being hit.
                if (_fighterSimpleImpact.IsActivated == true)
                {
                    var command = _fighterSimpleImpact.GetCommand();
                    return command;
                }
            }
            return new CommandOld(CommandType.Empty);
        }

        private CommandOld DoStrongImpact()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if (_fighterStrongImpact != null)
            {
                if (_fighterStrongImpact.IsActivated == false)
                {
                    _fighterStrongImpact.Active();
                }
                if (_fighterStrongImpact.IsActivated == true)
                {
                    var command = _fighterStrongImpact.GetCommand();
                    return command;
                }
            }
            return new CommandOld(CommandType.Empty);
        }

        private CommandOld DoBack()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if ((_fighterMove != null) && _fighterMove.CanMoveToBackward)
            {
                return new CommandOld(CommandType.MoveBackward);
            }
            return new CommandOld(CommandType.Empty);
        }
        
        private CommandOld DoForward()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if ((_fighterMove != null) && _fighterMove.CanMoveToForward)
            {
                return new CommandOld(CommandType.MoveForward);
            }
            return new CommandOld(CommandType.Empty);
        }
        
        private CommandOld DoSpell()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if (_fighterSpell != null)
            {
                // Active is called every time. FighterSpellImpact activates only when it is
                // unlocked, which means a full battery, and the fighter is not out of balance. Its
                // GetCommand then drains the battery.
                _fighterSpell.Active();
                if (_fighterSpell.IsActivated)
                {
                    return _fighterSpell.GetCommand();
                }
            }
            return new CommandOld(CommandType.Empty);
        }
        
        private CommandOld DoDefence()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if (_fighterDefence != null)
            {
                if (_fighterDefence.IsActivated == false)
                {
                    _fighterDefence.Active();
                }
                // Use and the release timer happen only when defence is not already held, so
                // repeated calls do not start more timers.
                if ((_fighterDefence.IsUse == false) && (_fighterDefence.IsActivated == true))
                {
                    _fighterDefence.Use();
                    // The timer id combines the character type and ID, so each fighter gets its
                    // own key.
                    var id = "AiFighterCommand" + Data.CharacterType + ID + "_DefenceAtivated";
                    var time = 5f;
                    // After five seconds the callback replaces whatever is queued with the release
                    // command, or with null if the release had to be deferred.
                    TimerManager.Run(id, time, () => { _command = DoDefenceDeactive(); }, null);
                }
                var command = _fighterDefence.GetCommand();
                return command;
            }
            return new CommandOld(CommandType.Empty);
        }

        /// <summary>
        /// Releases a held defence. When the fighter is off balance, it postpones the release by
        /// setting _defenceReleasePending and returning null. Otherwise it clears the flag and
        /// returns the command that follows Unuse, or null if defence was not held.
        /// </summary>
        private CommandOld DoDefenceDeactive()
        {
            if (CheckForOutOfBalance())
            {
                _defenceReleasePending = true;
                return null;
            }
            _defenceReleasePending = false;
            if (_fighterDefence != null)
            {
                if (_fighterDefence.IsActivated == false)
                {
                    _fighterDefence.Active();
                }
                if ((_fighterDefence.IsUse == true) && (_fighterDefence.IsActivated == true))
                {
                    _fighterDefence.Unuse();
                    return _fighterDefence.GetCommand();
                }
            }
            return null;
        }

        private CommandOld DoFient()
        {
            if (CheckForDefenceActivated() || CheckForOutOfBalance())
            {
                return new CommandOld(CommandType.Empty);
            }
            if ((_fighterFeint != null))
            {
                _fighterFeint.Active();
                if (_fighterFeint.IsActivated)
                {
                    return _fighterFeint.GetCommand();
                }
            }
            return new CommandOld(CommandType.Empty);
        }

        #endregion

        # region Core Logic
        /// <summary>
        /// A locked fighter gets Empty, and the queued command is kept. A free fighter receives the
        /// queued command, which is then cleared so it is sent only once. While the fighter is
        /// busy, the command stays queued for a later Execute.
        /// </summary>
        protected override CommandOld GetCommand()
        {
            if (IsLocked)
            {
                return new CommandOld(CommandType.Empty);
            }
            if (!IsBusy && (_command != null))
            {
                var command = _command;
                _command = null;
                return command;
            }
            return new CommandOld(CommandType.Empty);
        }
        #endregion

        #region Handler

        /// <summary>
        /// Turns movement actions into actual movement. The fighter moves forward only when the
        /// opponent is not close and backward only when there is room, and a fall pushes it back at
        /// once.
        /// </summary>
        private void OnActionHandler(IFighter fighter)
        {
            if ((Action == ActionType.MoveForward) && !_fighterMove.IsOpponentClose)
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
        /// Refills the queue when the fighter becomes free and keeps any command already queued.
        /// The order matters: after BreakDefence the fighter must first play OutOfBalance, then a
        /// deferred defence release is retried, and only if that produces nothing is a new action
        /// chosen.
        /// </summary>
        private void OnFreedHandler(IFighter fighter)
        {
            if (_command != null)
            {
                return;
            }
            if (LastAction == ActionType.BreakDefence)
            {
                _command = new CommandOld(CommandType.OutOfBalance);
                return;
            }
            if (_defenceReleasePending)
            {
                _command = DoDefenceDeactive();
                if (_command != null)
                {
                    return;
                }
            }
            _command = SelectAction();
        }

        private bool CheckForDefenceActivated()
        {
            return (_fighterDefence != null) && _fighterDefence.IsUse;
        }

        private bool CheckForOutOfBalance()
        {
            // Besides OutOfBalance and FallDown, any action whose name contains the FireBallHit
            // name counts, so actions named after it are caught as well.
            return (Action == ActionType.OutOfBalance) || (Action == ActionType.FallDown) || Action.ToString().Contains(ActionType.FireBallHit.ToString());
        }

        /// <summary>
        /// After a move ends, queues the next action unless one is already waiting.
        /// </summary>
        private void OnMoveFinishHandler()
        {
            if (_command != null)
            {
                return;
            }
            _command = SelectAction();
        }
        #endregion

        #region Select Action

        /// <summary>
        /// Returns null, leaving nothing queued, while the fighter is off balance, moving, holding
        /// defence or locked, and the next OnFreed or move-finish event tries again. An Empty
        /// result from a Do method is also turned into null.
        /// </summary>
        private CommandOld SelectAction()
        {
            if ((Action == ActionType.OutOfBalance) || _fighterMove.IsMoving || _fighterDefence.IsUse || IsLocked)
            {
                return null;
            }
            CommandOld command = new CommandOld(CommandType.Empty);

            var caseType = DetermineCase();
            if (_generatorCommnadProbability != null)
            {
                _aiActionType = _generatorCommnadProbability.GetAction(caseType);
                CheckAiAction(caseType);
            }
            switch (_aiActionType)
            {
                case AiActionType.Empty:
                    command = DoEmpty();
                    break;

                case AiActionType.Defence:
                    command = DoDefence();
                    break;

                case AiActionType.StrongImpact:
                    command = DoStrongImpact();
                    break;

                case AiActionType.Impact:
                    command = DoImpact();
                    break;

                case AiActionType.Spell:
                    command = DoSpell();
                    break;

                case AiActionType.Fient:
                    command = DoFient();
                    break;

                case AiActionType.Back:
                    command = DoBack();
                    break;

                case AiActionType.Forward:
                    command = DoForward();
                    break;
            }
            DebugManager.Log("caseType = " + caseType + " _aiActionType = " + _aiActionType);

            if (command.Type != CommandType.Empty)
            {
                return command;
            }
            return null;
        }

        /// <summary>
        /// Fient, Spell and StrongImpact need their components unlocked, Back needs room behind,
        /// and Forward needs the opponent not to be close. Every other action type counts as
        /// available.
        /// </summary>
        private bool AiActionIsAvailibled(AiActionType aiActionType)
        {
            if (aiActionType == AiActionType.Fient)
            {
                return !_fighterFeint.IsLocked;
            }
            else if (aiActionType == AiActionType.Spell)
            {
                return !_fighterSpell.IsLocked;
            }
            else if (aiActionType == AiActionType.StrongImpact)
            {
                return !_fighterStrongImpact.IsLocked;
            }
            else if (aiActionType == AiActionType.Back)
            {
                return _fighterMove.CanMoveToBackward;
            }
            else if (aiActionType == AiActionType.Forward)
            {
                return !_fighterMove.IsOpponentClose;
            }
            return true;
        }

        /// <summary>
        /// Redraws until an available action comes back, excluding every type already rejected.
        /// Example: Spell is drawn while the spell is locked, so the list becomes [Spell]. If the
        /// redraw gives Back with no room behind, the list becomes [Spell, Back] and the generator
        /// is asked again, excluding both.
        /// </summary>
        private void CheckAiAction(AiCaseType caseType)
        {
            List<AiActionType> ai = new List<AiActionType>();
            while (!(AiActionIsAvailibled(_aiActionType)))
            {
                ai.Add(_aiActionType);
                _aiActionType = _generatorCommnadProbability.GetAnyActionExcept(caseType, ai.ToArray());
                DebugManager.Log("CheckAiAction _aiActionType = " + _aiActionType + " AiActionIsAvailibled = " + AiActionIsAvailibled(_aiActionType));
            }
            if (_aiActionType == AiActionType.Empty)
            {
                _aiActionType = AiActionType.Empty;
            }
        }

        /// <summary>
        /// Classifies the moment for the generator. If the last action was a hit, by config or by a
        /// name containing "Hit", the hit decides the case, and the current action is preferred
        /// when it is also a hit. Otherwise distance and the opponent's state decide. A close
        /// opponent who is not defending gives IsCombo after the fighter's own impact or combo and
        /// IsStill when the fighter is not moving. If neither applies, the result stays None.
        /// </summary>
        private AiCaseType DetermineCase()
        {
            AiCaseType caseType = AiCaseType.None;
            if (ImpactsConfig.I.IsHit(LastAction) || LastAction.ToString().Contains("Hit"))
            {
                var action = ImpactsConfig.I.IsHit(Action) ? Action : LastAction;
                switch (action)
                {
                    case ActionType.FireBallHit:
                        caseType = AiCaseType.IsBeginToFireball;
                        break;

                    case ActionType.BreakDefence:
                        caseType = AiCaseType.IsBeginToFient;
                        break;

                    case ActionType.OutOfBalance:
                        caseType = AiCaseType.IsBeginToFient;
                        break;
                    case ActionType.FallDown:
                        // A fall after the opponent's strong impact is treated like a broken
                        // defence, and any other fall continues as a combo.
                        if(_fighterOpponent.Opponent.LastAction == ActionType.StrongIpmact)
                        {
                            caseType = AiCaseType.IsBeginToFient;
                            break;
                        }

                        caseType = AiCaseType.IsBeginToCombo;
                        break;

                    default:
                        caseType = AiCaseType.IsBeginToCombo;
                        break;
                }
            }
            else
            {
                // At a distance, an opponent whose spell is unlocked takes priority over the
                // opponent's defence state.
                if (!_fighterMove.IsOpponentClose)
                {
                    if (!_fighterOpponent.Opponent.GetComponent<FighterSpellImpact>().IsLocked)
                    {
                        caseType = AiCaseType.IsOponentSpellAvailable;
                        return caseType;
                    }
                    else if (_fighterOpponent.Opponent.GetComponent<FighterDefence>().IsUse)
                    {
                        caseType = AiCaseType.IsFarOponentDefence;
                    }
                    else
                    { 
                        caseType = AiCaseType.IsFarOponentNotDefence;
                    }
                }
                else if (_fighterOpponent.Opponent.GetComponent<FighterDefence>().IsUse)
                {
                    caseType = AiCaseType.IsCloseOponentDefence;
                    return caseType;
                }
                else if (ImpactsConfig.I.IsImpact(LastAction) || LastAction.ToString().Contains("Combo"))
                {
                    caseType = AiCaseType.IsCombo;
                }
                else if (!_fighterMove.IsMoving && !ImpactsConfig.I.IsImpact(LastAction))
                {
                    caseType = AiCaseType.IsStill;
                }
            }
            
            
            return caseType;
        }
        #endregion
    }
}
