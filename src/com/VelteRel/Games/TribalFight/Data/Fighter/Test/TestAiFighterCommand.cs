/*
 * Drives a fighter from AI choices instead of player input, keeping at most one pending command in
 * _command. The constructor builds attack and defence helpers for the given opponent type and
 * subscribes to OnFreed and OnAction. Start resolves the fighter's components and makes the first
 * selection. After that, OnFreed, OnMoveFinish and the defence timer refill _command. Execute
 * pulls the pending command through GetCommand and sends it with ID and SendCommand. SelectAction
 * classifies the situation with DetermineCase, draws an action from the generator, redraws with
 * CheckAiAction until the action is available, and turns it into a command through one of the Do
 * methods.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Utils;
using Object = System.Object;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Test
{
    /// <summary>
    /// AI-driven fighter. One command is chosen ahead of time into _command and is handed out once,
    /// when the fighter is free and not locked.
    /// </summary>
    public class TestAiFighterCommand : AbstractFighterCommand
    {
        /// <summary>
        /// Component references are null until Start resolves them from Root, and most Do methods
        /// check for null before use.
        /// </summary>
        FighterSpellImpact _fighterSpell;
        FighterSimpleImpact _fighterSimpleImpact;
        FighterDefence _fighterDefence;
        FighterStrongImpact _fighterStrongImpact;
        FighterMove _fighterMove;
        FighterFeint _fighterFeint;
        FighterOpponent _fighterOpponent;
        /// <summary>
        /// Assigned only in the constructor, so it stays null for opponent types other than
        /// AIOpponent and AIOpponentProbability.
        /// </summary>
        internal readonly IAiDefenceCommand AiDefense;
        private IAiAttackCommand AiAttack;
        /// <summary>
        /// Set only for AIOpponent, so a probability-based opponent makes no action selections.
        /// </summary>
        private AIGeneratorCommnadProbability _generatorCommnadProbability;
        /// <summary>
        /// The single pending command slot, where null means nothing is pending. Start,
        /// OnFreedHandler, OnMoveFinishHandler and the defence timer write it, and GetCommand reads
        /// and clears it.
        /// </summary>
        private CommandOld _command;
        /// <summary>
        /// Kept as a field because CheckAiAction replaces it in place while redrawing.
        /// </summary>
        private AiActionType _aiActionType;

        /// <summary>
        /// The base receives a null buffer, and the overridden GetCommand ignores the buffer and
        /// any command source anyway.
        /// </summary>
        public TestAiFighterCommand(IAIOpponent ai, SendEvent sendEvent, SendCommand sendCommand, IFighter childHandler) : base(sendCommand, null, childHandler)
        {
            // AiAttack and AiDefense stay null for any other IAIOpponent type, and Update checks
            // for that.
            if (ai is AIOpponent)
            {
                AiAttack = new AIAttack(ai as AIOpponent, Data.CharacterType);
                AiDefense = new AIDefense(ai as AIOpponent);
            }
            else if (ai is AIOpponentProbability)
            {
                AiAttack = new AIAttackProbability(ai as AIOpponentProbability, Data.CharacterType);
                AiDefense = new AIDefenseProbability(ai as AIOpponentProbability);
            }

            // Only AIOpponent gets a probability generator. Without one, SelectAction skips
            // generation.
            if (ai is AIOpponent)
            {
                _generatorCommnadProbability = new AIGeneratorCommnadProbability(ai as AIOpponent);
            }

            // Both handlers are removed in Destroy before base.Destroy runs.
            OnFreed += OnFreedHandler;
            OnAction += OnActionHandler;
        }

        public override void Destroy()
        {
            OnAction -= OnActionHandler;
            OnFreed -= OnFreedHandler;
            
            base.Destroy();
        }

        /// <summary>
        /// Components are resolved once. OnMoveFinish is subscribed only on the first call, so
        /// calling Start again does not add a second handler.
        /// </summary>
        public void Start()
        {
            if(_fighterSimpleImpact == null) _fighterSimpleImpact = Root.GetComponent<FighterSimpleImpact>();
            if(_fighterDefence == null) _fighterDefence = Root.GetComponent<FighterDefence>();
            if(_fighterStrongImpact == null) _fighterStrongImpact = Root.GetComponent<FighterStrongImpact>();
            if(_fighterSpell == null) _fighterSpell = Root.GetComponent<FighterSpellImpact>();
            if (_fighterMove == null)
            {
                _fighterMove = Root.GetComponent<FighterMove>();
                _fighterMove.OnMoveFinish += OnMoveFinishHandler;
            }
            if(_fighterFeint == null) _fighterFeint = Root.GetComponent<FighterFeint>();
            if(_fighterOpponent == null) _fighterOpponent = Root.GetComponent<FighterOpponent>();

            // Start also replaces whatever _command held with a fresh selection, which may be
            // null.
            _command = SelectAction();
        }

        /// <summary>
        /// Unlike the base Execute, this needs no CommandSource and never locks or clears one,
        /// because the command comes only from _command.
        /// </summary>
        public override void Execute()
        {
            CommandOld command = GetCommand();
            if (command == null || command.Type == CommandType.Empty) return;

            command.Execute(ID, SendCommand);
        }
        
        /// <summary>
        /// The base update runs first, then each AI helper gets the same value. The null checks
        /// cover opponent types that created no helpers.
        /// </summary>
        public override void Update(float value)
        {
            base.Update(value);
            
            if(AiAttack != null) AiAttack.Update(value);
            if(AiDefense != null) AiDefense.Update(value);
        }

        /// <summary>
        /// Only the Attack phase maps to AIAttack, and every other phase maps to AIDefence.
        /// </summary>
        public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
        {
            return phaseType == PhaseType.Attack ? CommandSourceType.AIAttack : CommandSourceType.AIDefence;
        }

        CommandOld DoEmpty()
        {
            // Returns Empty while defending or off balance so that no action is queued. Otherwise
            // it returns a long wait.
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);
            
            // Unlike Empty, WatingLong is a real command, so SelectAction stores it. A generator
            // draw of Empty therefore still queues a wait unless the fighter is defending or off
            // balance.
            return new CommandOld(CommandType.WatingLong);
        }
        
        CommandOld DoImpact()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);

            // The component is activated on demand. If activation does not take, Empty is returned
            // and nothing is queued.
            if (_fighterSimpleImpact != null)
            {
                if(!_fighterSimpleImpact.IsActivated) _fighterSimpleImpact.Active();
                if (_fighterSimpleImpact.IsActivated)
                {
                    CommandOld command = _fighterSimpleImpact.GetCommand();

                    return command;
                }
            }
            
            return new CommandOld(CommandType.Empty);
        }
        
        CommandOld DoStrongImpact()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);

            if (_fighterStrongImpact != null)
            {
                if(!_fighterStrongImpact.IsActivated) _fighterStrongImpact.Active();
                if (_fighterStrongImpact.IsActivated)
                {
                    CommandOld command = _fighterStrongImpact.GetCommand();
                    
                    return command;
                }
            }
            
            return new CommandOld(CommandType.Empty);
        }

        CommandOld DoBack()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);
            
            // A backward move is offered only when the move component allows it, and the same
            // check is repeated when the action starts in OnActionHandler.
            if (_fighterMove != null && _fighterMove.CanMoveToBackward)
            {
                return new CommandOld(CommandType.MoveBackward);
            }

            return new CommandOld(CommandType.Empty);
        }
        
        CommandOld DoForward()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);
            
            if (_fighterMove != null && _fighterMove.CanMoveToForward)
            {
                return new CommandOld(CommandType.MoveForward);
            }
            
            return new CommandOld(CommandType.Empty);
        }

        CommandOld DoSpell()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);
            
            if (_fighterSpell != null)
            {
                // Unlike impacts, Active is called unconditionally before the activation check.
                _fighterSpell.Active();
                if (_fighterSpell.IsActivated)
                {
                        return _fighterSpell.GetCommand();
                }
            }
            
            return new CommandOld(CommandType.Empty);
        }

        CommandOld DoDefence()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);

            if (_fighterDefence != null)
            {
                if(!_fighterDefence.IsActivated) _fighterDefence.Active();
                
                // The timer is started only when the defence goes from unused to used. After 5
                // seconds it queues the deactivation command, replacing any pending _command.
                if (!_fighterDefence.IsUse && _fighterDefence.IsActivated)
                {
                    _fighterDefence.Use();
                    
                    // The timer name joins the character type and ID, so each fighter gets its own
                    // timer name.
                    TimerManager.Run("AiFighterCommand" + Data.CharacterType + ID + "_DefenceAtivated", 5f, () =>
                    {
                        _command = DoDefenceDeactive();
                    }, null);
                }
                
                    // The defence command is returned even when Active left the component
                    // unactivated and Use was skipped.
                    CommandOld command = _fighterDefence.GetCommand();
                
                    return command;
            }
            
            return new CommandOld(CommandType.Empty);
        }
        
        /// <summary>
        /// There is no defence-in-use guard here because an active defence is exactly the case this
        /// method ends.
        /// </summary>
        CommandOld DoDefenceDeactive()
        {
            // Returns null rather than Empty when there is nothing to do, so the timer leaves
            // _command cleared.
            if(CheckForOutOfBalance()) 
                return null;
            
            if (_fighterDefence != null)
            {
                if(!_fighterDefence.IsActivated) _fighterDefence.Active();
                if (_fighterDefence.IsUse && _fighterDefence.IsActivated)
                {
                    // Unuse runs before the component's command is read, and the defence is
                    // released only when it was both in use and activated.
                    _fighterDefence.Unuse();
                    
                    CommandOld command = _fighterDefence.GetCommand();
                
                    return command;
                }
            }
            
            return null;
        }

        /// <summary>
        /// As with spells, Active is called every time before the activation check.
        /// </summary>
        CommandOld DoFient()
        {
            if(CheckForDefenceActivated() || CheckForOutOfBalance()) 
                return new CommandOld(CommandType.Empty);
            
            if (_fighterFeint != null)
            {
                _fighterFeint.Active();
                if (_fighterFeint.IsActivated)
                {
                    return _fighterFeint.GetCommand();
                }
            }
            
            return new CommandOld(CommandType.Empty);
        }

        protected override CommandOld GetCommand()
        {
            // When locked, any pending _command is kept for later instead of being consumed.
            if (IsLocked) return new CommandOld(CommandType.Empty);

            // While the fighter is busy, _command is kept rather than dropped, so it is handed out
            // on a later call once the fighter is free.
            if (!IsBusy && _command != null)
            {
                CommandOld cmdType = _command;
                // Clearing _command makes each selected command run at most once, and lets OnFreed
                // or OnMoveFinish choose the next one.
                _command = null;
                return cmdType;
            }

            return new CommandOld(CommandType.Empty);
        }

        /// <summary>
        /// Reacts to the fighter's current Action by starting the matching movement on the move
        /// component.
        /// </summary>
        private void OnActionHandler(IFighter fighter)
        {
            if (Action == ActionType.MoveForward && !_fighterMove.IsOpponentClose)
            {
                _fighterMove.MoveToForwardBeging();
            }

            if ((Action == ActionType.MoveBackward) && _fighterMove.CanMoveToBackward)
            {
                _fighterMove.MoveToBackwardBeging();
            }

            // A fall pushes the fighter backward with MoveToBackward, but only when backward
            // movement is allowed.
            if (Action == ActionType.FallDown)
            {
                if (_fighterMove != null && _fighterMove.CanMoveToBackward)
                {
                    _fighterMove.MoveToBackward();
                }
            }
        }

        /// <summary>
        /// Called when the fighter becomes free, and it refills _command only if the slot is empty.
        /// </summary>
        void OnFreedHandler(IFighter fighter)
        {
            // A pending command is not overwritten when the fighter is freed.
            if(_command != null) return;
            
            // After BreakDefence the next command is always OutOfBalance, and no selection
            // happens.
            if (LastAction == ActionType.BreakDefence)
            {
                _command = new CommandOld(CommandType.OutOfBalance);
                return;
            }
           

           // SelectAction may return null here, leaving the slot empty until the next free or
           // move-finish event.
           _command = SelectAction();
        }

        private bool CheckForDefenceActivated()
        {
            return (_fighterDefence != null && _fighterDefence.IsUse);
        }
        
        /// <summary>
        /// Matching by name treats any action whose name contains FireBallHit as off balance, along
        /// with OutOfBalance and FallDown.
        /// </summary>
        private bool CheckForOutOfBalance()
        {
            return Action == ActionType.OutOfBalance || Action == ActionType.FallDown ||
                Action.ToString().Contains("FireBallHit");
        }

        /// <summary>
        /// Uses the same rule as OnFreedHandler against overwriting a pending command, but has no
        /// BreakDefence special case.
        /// </summary>
        void OnMoveFinishHandler()
        {
            if(_command != null) return;
            _command = SelectAction();
        }

        private CommandOld SelectAction()
        {
            // This reads _fighterMove and _fighterDefence directly, so Start must have resolved
            // both before it is called.
            if (Action == ActionType.OutOfBalance || _fighterMove.IsMoving || _fighterDefence.IsUse || IsLocked) return null;

            // The initial Empty is the result for any action value that the switch below does not
            // list.
            CommandOld type = new CommandOld(CommandType.Empty);
            AiCaseType caseType = DetermineCase();
            if (_generatorCommnadProbability != null)
            {
                // The drawn action is immediately checked and possibly redrawn by CheckAiAction,
                // which uses the same case.
                _aiActionType = _generatorCommnadProbability.GetAction(caseType);
                CheckAiAction(caseType);
            }

            // Without a generator there is no pick, so the switch takes the Empty branch.
            if (_generatorCommnadProbability == null) _aiActionType = AiActionType.Empty;
            switch (_aiActionType)
            {
                case AiActionType.Empty:
                    type =  DoEmpty();
                    break;
                  case AiActionType.Defence:
                      type =  DoDefence();
                      break;
                  case AiActionType.StrongImpact:
                      type = DoStrongImpact();
                      break;
                  case AiActionType.Impact:
                      type = DoImpact();
                      break;
                  case AiActionType.Spell:
                      type =  DoSpell();
                      break;
                  case AiActionType.Fient:
                      type = DoFient();
                      break;
                  case AiActionType.Back:
                      type = DoBack();
                      break;
                  case AiActionType.Forward:
                      type = DoForward();
                      break;
            }

            // Logs the classified case with the final action, after any redraws.
            DebugManager.Log("caseType = " + caseType + " _aiActionType = " + _aiActionType);
            
            // An Empty result becomes null, which leaves _command unset so a later event can
            // select again.
            if (type.Type != CommandType.Empty) return type;

            return null;
        }

        /// <summary>
        /// Only Fient, Spell, StrongImpact, Back and Forward can be unavailable. Impact, Defence
        /// and Empty always pass.
        /// </summary>
        private bool AiActionIsAvailibled(AiActionType aiActionType)
        {
            if (aiActionType == AiActionType.Fient && _fighterFeint.IsLocked) return false;
            if (aiActionType == AiActionType.Spell && _fighterSpell.IsLocked) return false;
            if (aiActionType == AiActionType.StrongImpact && _fighterStrongImpact.IsLocked) return false;
            if (aiActionType == AiActionType.Back && !_fighterMove.CanMoveToBackward) return false;
            if (aiActionType == AiActionType.Forward && _fighterMove.IsOpponentClose) return false;
            return true;
        }

        private void CheckAiAction(AiCaseType caseType)
        {
            var exceptAiActionTypes = new List<AiActionType>();
            // Each unavailable action is added to the exclusion list and a new one is drawn. This
            // loops until an available action comes back, so the generator must eventually return
            // one, for example Empty or Impact, which are always available.
            while (!AiActionIsAvailibled(_aiActionType))
            {
                exceptAiActionTypes.Add(_aiActionType);
                // The exclusion array grows by one per loop. For example, if Spell is drawn while
                // locked and then Fient is drawn while locked, the third draw excludes both Spell
                // and Fient.
                _aiActionType = _generatorCommnadProbability.GetAnyActionExcept(caseType, exceptAiActionTypes.ToArray());
                DebugManager.Log("CheckAiAction _aiActionType = " + _aiActionType + " AiActionIsAvailibled = " + AiActionIsAvailibled(_aiActionType));
            }
        }

        /// <summary>
        /// The cases are checked in priority order: a hit first, then a far opponent, a close
        /// defending opponent, a combo, and standing still. None remains when, for example, the
        /// fighter is moving close to a non-defending opponent after an action that is neither an
        /// impact nor named Combo.
        /// </summary>
        private AiCaseType DetermineCase()
        {
            var result = AiCaseType.None;
            // LastAction counts as a hit either through the config or when its name contains Hit.
            if (ImpactsConfig.I.IsHit(LastAction) || LastAction.ToString().Contains("Hit"))
            {
                // The current action is preferred when it is itself a hit. Otherwise LastAction is
                // used.
                ActionType lastOponentAction = ImpactsConfig.I.IsHit(Action) ? Action : LastAction;

                // FireBallHit leads toward a fireball answer, while BreakDefence and OutOfBalance
                // lead toward a feint. Any other hit, including a LastAction matched only by its
                // name, falls to the combo case.
                switch (lastOponentAction)
                {
                    case ActionType.FireBallHit:
                        result = AiCaseType.IsBeginToFireball;
                        break;
                    case ActionType.BreakDefence:
                        result = AiCaseType.IsBeginToFient;
                        break;
                    case ActionType.OutOfBalance:
                        result = AiCaseType.IsBeginToFient;
                        break;
                    case ActionType.FallDown:
                        // A fall caused by the opponent's strong impact leads toward a feint, and
                        // any other fall leads toward a combo.
                        if (_fighterOpponent.Opponent.LastAction == ActionType.StrongIpmact)
                        {
                            result = AiCaseType.IsBeginToFient;
                        }
                        else
                        {
                            result = AiCaseType.IsBeginToCombo;
                        }
                        break;
                    default:
                        result = AiCaseType.IsBeginToCombo;
                        break;
                }
            }
            else if (!_fighterMove.IsOpponentClose)
            {
                // When the opponent is far, an unlocked opponent spell is checked before the
                // opponent's defence.
                if (!_fighterOpponent.Opponent.GetComponent<FighterSpellImpact>().IsLocked)
                {
                    // When the opponent is far and its spell is unlocked, this case applies
                    // whether or not the opponent is defending.
                    result = AiCaseType.IsOponentSpellAvailable;
                }
                else if (_fighterOpponent.Opponent.GetComponent<FighterDefence>().IsUse)
                {
                    result = AiCaseType.IsFarOponentDefence;
                }
                else
                {
                    result = AiCaseType.IsFarOponentNotDefence;
                }
            }
            else if (_fighterOpponent.Opponent.GetComponent<FighterDefence>().IsUse)
            {
                // A close, defending opponent takes priority over the fighter's own combo state.
                result = AiCaseType.IsCloseOponentDefence;
            }
            else if (ImpactsConfig.I.IsImpact(LastAction) || LastAction.ToString().Contains("Combo"))
            {
                // An action counts as an impact either through the config or by its name
                // containing Combo.
                result = AiCaseType.IsCombo;
            }
            else if (!_fighterMove.IsMoving && !ImpactsConfig.I.IsImpact(LastAction))
            {
                result = AiCaseType.IsStill;
            }

            return result;
        }
    }
}
