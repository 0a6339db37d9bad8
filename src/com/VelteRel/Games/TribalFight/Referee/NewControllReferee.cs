/*
 * Resolves one exchange at a time between two fighters from their queued commands and broadcasts
 * the outcome. Update first pads a missing command with Still, then rewrites the peeked head
 * commands so spells, strong impacts and combos cancel or yield to each other, and toggles defence
 * components. When at least one fighter is not busy, it dequeues both commands into RFTmp records.
 * Decide then runs per-fighter checks in a fixed order, where later checks overwrite earlier
 * action and animation choices. SetHit applies damage and hit reactions, and BuildEventFor gathers
 * the ActionEvents sent through the SendEvent delegate.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Utils;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.Referee
{
    public class NewControllReferee
    {
        /// <summary>
        /// Working record for one fighter during a single Decide call. It holds the dequeued
        /// command and the action and animation that the checks keep rewriting until BuildEventFor
        /// turns them into an event. Only Fighter is fixed; every other field may be changed by any
        /// check.
        /// </summary>
        private class RFTmp
        {
            public readonly IFighter Fighter;
            public CommandType Command;
            public ActionType Action;
            public AnimationActionType Animation;
            public float MoveDistance;
            public string ComboId;
            public int ComboSequenceIndex;

            public RFTmp(IFighter fighter, CommandType command, ActionType action, float moveDistance,
                string comboId, int comboSequenceIndex)
            {
                this.Fighter = fighter;
                this.Command = command;
                this.ComboId = comboId;
                this.ComboSequenceIndex = comboSequenceIndex;
                this.Action = action;
                this.MoveDistance = moveDistance;
            }

            /// <summary>
            /// This shorter constructor leaves MoveDistance at 0 and ComboId null. It also leaves
            /// ComboSequenceIndex at 0, which CheckForCombo treats as a valid first step if the
            /// command is Combo.
            /// </summary>
            public RFTmp(IFighter fighter, CommandType command, ActionType action)
            {
                this.Fighter = fighter;
                this.Command = command;
                this.Action = action;
            }
        }

        private static NewControllReferee _instance;
        /// <summary>
        /// Set on each Update that gets past the queue check, from the fighter's
        /// FighterMove.IsMovingToBackward. It is false when fighter 0 has no FighterMove.
        /// </summary>
        private bool _f1IsMoving;
        private bool _f2IsMoving;

        /// <summary>
        /// Returns null until the first referee is constructed.
        /// </summary>
        public static NewControllReferee I => _instance;

        private readonly RefereeData _refereeData;
        private readonly NCCommandQueueData _eventQueueData;
        /// <summary>
        /// Only indexes 0 and 1 are used, so the array must hold at least two fighters. Index 0 is
        /// treated as the first side throughout, and tie-breaking code checks it first.
        /// </summary>
        private readonly IFighter[] _fighters;
        private SendEvent _sendEvent;

        public NewControllReferee(SendEvent sendEvent, RefereeData refereeData, IFighter[] fighters,
            NCCommandQueueData eventQueueData)
        {
            _refereeData = refereeData;
            _fighters = fighters;
            _eventQueueData = eventQueueData;
            _sendEvent = sendEvent;

            _instance = this;
        }

        /// <summary>
        /// Pads the queues so commands can always be read as a pair. When exactly one fighter has a
        /// queued command, a Still command carrying the same Distance attribute is enqueued for the
        /// other. When both or neither have commands, nothing changes. A null peek is treated as an
        /// empty queue.
        /// </summary>
        private void PreCheckInputEvent()
        {
            CommandOld command1 = _eventQueueData.PeekCommand(_fighters[0].ID);
            CommandOld command2 = _eventQueueData.PeekCommand(_fighters[1].ID);

            if (command1 == null && command2 != null)
            {
                CommandConverter.I.ConvertToAction(command2.Type);
                
                // The Distance value is copied so that the minimum taken in Update matches the
                // real command. For example, a real distance of 3.5 gives a padded 3.5, and the
                // minimum stays 3.5.
                Dictionary<string, object> auxAttrs = new Dictionary<string, object>()
                {
                    {AttributesType.Distance.ToString(), command2.GetAttribute<float>(AttributesType.Distance.ToString())}
                };
                command1 = new CommandOld(CommandType.Still, auxAttrs);
                _eventQueueData.EnqueueCommand(_fighters[0].ID, command1);
            }

            // The first block only runs when command2 is non-null, so at most one of these two
            // blocks pads a queue per call.
            if (command2 == null && command1 != null)
            {
                CommandConverter.I.ConvertToAction(command1.Type);

                Dictionary<string, object> auxAttrs = new Dictionary<string, object>()
                {
                    {AttributesType.Distance.ToString(), command1.GetAttribute<float>(AttributesType.Distance.ToString())}
                };
                command2 = new CommandOld(CommandType.Still, auxAttrs);
                _eventQueueData.EnqueueCommand(_fighters[1].ID, command2);
            }
        }

        private void CheckCommandForFeint(IFighter f1, IFighter f2)
        {
            if (f1 == null || f2 == null)
            {
                return;
            }

            CommandOld command1 = _eventQueueData.PeekCommand(f1.ID);
            CommandOld command2 = _eventQueueData.PeekCommand(f2.ID);
            
            FighterMove move1 = f1.GetComponent<FighterMove>();
            FighterMove move2 = f2.GetComponent<FighterMove>();
        }
        
        /// <summary>
        /// Runs only when both fighters have queued commands. Any fighter whose command type name
        /// contains "Move" has its active defence lowered, so a move never starts while the guard
        /// is still up. Matching is by substring, so any command type with Move in its name counts.
        /// </summary>
        private void CheckCommandForMoving(IFighter f1, IFighter f2)
        {
            if (f1 == null || f2 == null)
            {
                return;
            }

            CommandOld command1 = _eventQueueData.PeekCommand(f1.ID);
            CommandOld command2 = _eventQueueData.PeekCommand(f2.ID);
            
            FighterDefence def1 = f1.GetComponent<FighterDefence>();
            FighterDefence def2 = f2.GetComponent<FighterDefence>();
            
            if (command1 != null && command2 != null)
            {
                if (command1.Type.ToString().Contains("Move") && def1 != null && def1.IsUse)
                {
                    def1.Unuse();
                }

                if (command2.Type.ToString().Contains("Move") && def2 != null && def2.IsUse)
                {
                    def2.Unuse();
                }
            }
        }

        /// <summary>
        /// Raises or lowers the defence component as soon as the command is peeked, before anything
        /// is dequeued. Later checks in the same Update, such as CheckForUseDefence, therefore
        /// already see the new IsUse state.
        /// </summary>
        private void CheckCommandForDefence(FighterDefence defence, CommandOld command)
        {
            if (defence != null && command != null)
            {
                if (command.Type == CommandType.DefenceStart)
                {
                    defence.Use();
                }

                if (command.Type == CommandType.DefenceEnd)
                {
                    defence.Unuse();
                }
            }
        }

        /// <summary>
        /// Resolves a strong impact against the opponent's queued command. When only one side has
        /// StrongIpmact and the other is not moving, the other's command is rewritten to Still. The
        /// exception is when the other is defending and either has no FighterMove or is close. When
        /// both have StrongIpmact, a coin flip picks one side to undergo the same test.
        /// </summary>
        private void CheckCommandForStrongImpact(IFighter f1, IFighter f2)
        {
            if (f1 == null || f2 == null)
            {
                return;
            }

            CommandOld command1 = _eventQueueData.PeekCommand(f1.ID);
            CommandOld command2 = _eventQueueData.PeekCommand(f2.ID);

            FighterMove move1 = f1.GetComponent<FighterMove>();
            FighterMove move2 = f2.GetComponent<FighterMove>();

            if (command1 != null && command2 != null)
            {
                // For example, fighter 0 queues StrongIpmact while fighter 1 queues Combo without
                // defence up, so fighter 1's command becomes Still. Had fighter 1 been defending
                // and close, its Combo would stay.
                if (command1.Type == CommandType.StrongIpmact && command2.Type != CommandType.StrongIpmact
                        && command2.Type != CommandType.MoveBackward && command2.Type != CommandType.MoveForward)
                {
                    if (!CheckForUseDefence(f2) || (move2 != null && !move2.IsOpponentClose))
                    {
                        command2.Type = CommandType.Still;
                    }
                }
                else if (command2.Type == CommandType.StrongIpmact && command1.Type != CommandType.StrongIpmact
                        && command1.Type != CommandType.MoveBackward && command1.Type != CommandType.MoveForward)
                {
                    if (!CheckForUseDefence(f1) || (move1 != null && !move1.IsOpponentClose))
                    {
                        command1.Type = CommandType.Still;
                    }
                }
                else if (command1.Type == CommandType.StrongIpmact && command2.Type == CommandType.StrongIpmact)
                {
                    // Next(0, 2) returns 0 or 1. A 1 tests fighter 0 and a 0 tests fighter 1, and
                    // the side not chosen keeps its StrongIpmact unchanged.
                    System.Random random = new System.Random();

                    if (random.Next(0, 2) == 1)
                    {
                        if (!CheckForUseDefence(f1) || (move1 != null && !move1.IsOpponentClose))
                        {
                            command1.Type = CommandType.Still;
                        }
                    }
                    else
                    {
                        if (!CheckForUseDefence(f2) || (move2 != null && !move2.IsOpponentClose))
                        {
                            command2.Type = CommandType.Still;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false early, leaving both commands unchanged, when one side combos while the
        /// other is close and moving forward. When both combo, a coin flip picks one side. That
        /// side becomes Still unless it is defending and either has no FighterMove or can still
        /// move forward. Every other case, including a null fighter, returns true.
        /// </summary>
        private bool CheckCommandForCombo(IFighter f1, IFighter f2)
        {
            if (f1 == null || f2 == null)
            {
                return true;
            }

            CommandOld command1 = _eventQueueData.PeekCommand(f1.ID);
            CommandOld command2 = _eventQueueData.PeekCommand(f2.ID);

            FighterMove move1 = f1.GetComponent<FighterMove>();
            FighterMove move2 = f2.GetComponent<FighterMove>();

            if (command1 != null && command2 != null)
            {
                if (command1.Type == CommandType.Combo && command2.Type != CommandType.Combo &&
                    move2.IsOpponentClose && move2.IsMovingToForward)
                {
                    return false;
                }

                if (command2.Type == CommandType.Combo && command1.Type != CommandType.Combo &&
                    move1.IsOpponentClose && move1.IsMovingToForward)
                {
                    return false;
                }
                
                if (command1.Type == CommandType.Combo && command2.Type == CommandType.Combo)
                {
                    System.Random random = new System.Random();

                    if (random.Next(0, 2) == 1)
                    {
                        if (!CheckForUseDefence(f1) || (move1 != null && !move1.CanMoveToForward))
                        {
                            command1.Type = CommandType.Still;
                        }
                    }
                    else
                    {
                        if (!CheckForUseDefence(f2) || (move2 != null && !move2.CanMoveToForward))
                        {
                            command2.Type = CommandType.Still;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A spell (Spell or Spell2) on one side rewrites a non-spell opponent command to Still.
        /// For example, fighter 0 Spell against fighter 1 Block leaves fighter 1 Still. Fighter 0's
        /// spell is checked first and returns at once.
        /// </summary>
        private void CheckCommandForSpell(IFighter f1, IFighter f2)
        {
            if (f1 == null || f2 == null)
            {
                return;
            }

            CommandOld command1 = _eventQueueData.PeekCommand(f1.ID);
            CommandOld command2 = _eventQueueData.PeekCommand(f2.ID);

            if (command1 != null && command2 != null)
            {
                if (command1.Type == CommandType.Spell || command1.Type == CommandType.Spell2)
                {
                    if (command2.Type != CommandType.Spell && command2.Type != CommandType.Spell2)
                    {
                        command2.Type = CommandType.Still;

                        return;
                    }
                }

                if (command2.Type == CommandType.Spell || command2.Type == CommandType.Spell2)
                {
                    if (command1.Type != CommandType.Spell && command1.Type != CommandType.Spell2)
                    {
                        command1.Type = CommandType.Still;

                        return;
                    }
                }

                // Reached only when neither early return fired, meaning both sides cast a spell or
                // neither did. When both cast, a coin flip turns exactly one of them into Still.
                if (command1.Type == CommandType.Spell || command1.Type == CommandType.Spell2)
                {
                    if (command2.Type == CommandType.Spell || command2.Type == CommandType.Spell2)
                    {
                        System.Random random = new System.Random();

                        if (random.Next(0, 2) == 1)
                        {
                            command1.Type = CommandType.Still;
                        }
                        else
                        {
                            command2.Type = CommandType.Still;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the fighter has a FighterDefence component and it is currently in use.
        /// </summary>
        private bool CheckForUseDefence(IFighter f)
        {
            return f.HasComponent<FighterDefence>() && f.GetComponent<FighterDefence>().IsUse;
        }

        /// <summary>
        /// Handles a Feint only when the opponent has both FighterMove and FighterDefence. It sets
        /// the feinter's action, using the character-specific animation. If the opponent is close,
        /// it breaks an active guard (BreakDefence) or otherwise lands a KickHit. Returns true
        /// whenever both components exist, even when the opponent was out of reach.
        /// </summary>
        private bool CheckForFeint(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Command != CommandType.Feint)
            {
                return false;
            }

            FighterMove fMove = arg2.Fighter.GetComponent<FighterMove>();
            FighterDefence fDef = arg2.Fighter.GetComponent<FighterDefence>();

            if (fMove != null && fDef != null)
            {
                arg1.Action = CommandConverter.I.ConvertToAction(arg1.Command);
                arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Fighter.Data.CharacterType,
                    arg1.Action);

                if (fMove.IsOpponentClose)
                {
                    if (fDef.IsUse)
                    {
                        fDef.Unuse();
                        arg2.Action = ActionType.BreakDefence;
                    }
                    else
                    {
                        arg2.Action = ActionType.KickHit;
                    }

                    // Clearing IsBusy makes BuildEventFor emit the opponent's reaction even if
                    // that fighter was mid-action. Later checks in Decide, such as SetHit, may
                    // still overwrite arg2's action.
                    arg2.Fighter.IsBusy = false;

                    arg2.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg2.Action);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// For a Combo command, takes the action and animation from the combo step at
        /// ComboSequenceIndex. For example, index 2 with a sequence length of 3 uses step 2. With
        /// index 3 or -1, or a null combo, the converter's base mapping is kept. Still commands
        /// return before the FighterSimpleImpact lookup.
        /// </summary>
        private void CheckForCombo(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Command == CommandType.Still)
            {
                return;
            }

            if (arg1.Command == CommandType.Combo)
            {
                Combo combo = arg1.Fighter.GetComponent<FighterSimpleImpact>().Combo;
                
                if (combo != null && arg1.ComboSequenceIndex > -1 && arg1.ComboSequenceIndex < combo.Sequence.Length)
                {
                    arg1.Action = combo.Sequence[arg1.ComboSequenceIndex].Pair.Action;
                    arg1.Animation = combo.Sequence[arg1.ComboSequenceIndex].Pair.Animation;
                }
            }
        }

        /// <summary>
        /// Maps StrongIpmact to its action and animation and clears IsBusy so the move is always
        /// emitted. Monkey characters get the Combo9 animation instead of the converted one.
        /// </summary>
        private bool CheckForStrongImpact(RFTmp arg1)
        {
            if (arg1.Command == CommandType.StrongIpmact)
            {
                arg1.Action = CommandConverter.I.ConvertToAction(CommandType.StrongIpmact);
                arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action);
                arg1.Fighter.IsBusy = false;
                
                if (arg1.Fighter.Data.CharacterType == CharacterType.Monkey)
                {
                    arg1.Animation = AnimationActionType.Combo9;
                }
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies only to fighters that are not busy. It freezes Command execution through
        /// FreezersManager with the argument 2 and maps the spell to its action and animation. A
        /// busy caster keeps whatever earlier checks set.
        /// </summary>
        private bool CheckForSpell(RFTmp arg1)
        {
            if (!arg1.Fighter.IsBusy)
            {
                if (arg1.Command == CommandType.Spell || arg1.Command == CommandType.Spell2)
                {
                    FreezersManager.FreezeExecution(ExecutionFrozenType.Command.ToString(), 2);
                    
                    arg1.Action = CommandConverter.I.ConvertToAction(arg1.Command);
                    arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An OutOfBalance command lowers an active guard first, so the final branch below then
        /// sees IsUse as false and leaves the action alone. DefenceStart and DefenceEnd map to
        /// DefenceActive and DefenceDeactive. Any other command while the guard is up is shown as
        /// DefenceActive, unless a later check in Decide overwrites it.
        /// </summary>
        private void CheckForDefence(RFTmp arg, RFTmp arg2)
        {
            FighterDefence fDef = arg.Fighter.GetComponent<FighterDefence>();

            if (arg.Command == CommandType.OutOfBalance && fDef != null && fDef.IsUse)
            {
                fDef.Unuse();
            }

            if (arg.Fighter.HasComponent<FighterDefence>())
            {
                if (arg.Command == CommandType.DefenceStart)
                {
                    arg.Action = ActionType.DefenceActive;
                    arg.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg.Action);
                }
                else if (arg.Command == CommandType.DefenceEnd)
                {
                    arg.Action = ActionType.DefenceDeactive;
                    arg.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg.Action);
                }
                else if (fDef.IsUse)
                {
                    arg.Action = ActionType.DefenceActive;
                    arg.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg.Action);
                }
            }
        }

        /// <summary>
        /// For MoveForward or MoveBackward, re-derives the action and animation and clears IsBusy
        /// so the move is emitted. Returns whether the command was a move.
        /// </summary>
        private bool CheckMove(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Command != CommandType.MoveBackward && arg1.Command != CommandType.MoveForward)
            {
                return false;
            }

            arg1.Action = CommandConverter.I.ConvertToAction(arg1.Command);
            arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action);
            arg1.Fighter.IsBusy = false;

            return true;
        }

        private void CheckForWaiting(RFTmp arg1)
        {
            if (arg1.Command != CommandType.WatingLong && arg1.Command != CommandType.WatingShot)
            {
                return;
            }

            arg1.Action = CommandConverter.I.ConvertToAction(arg1.Command);
            arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action);
        }

        private void CheckForBlock(RFTmp arg1)
        {
            if (arg1.Command != CommandType.Block)
            {
                return;
            }

            arg1.Action = CommandConverter.I.ConvertToAction(arg1.Command);
            arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action);
        }

        /// <summary>
        /// Sets the base mapping from command to action to animation. Every check after it in
        /// Decide may replace this mapping.
        /// </summary>
        private void SetActionAndAnimation(RFTmp arg)
        {
            arg.Action = CommandConverter.I.ConvertToAction(arg.Command);
            arg.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg.Action);
        }

        /// <summary>
        /// Does nothing while BuildScreenplay execution is frozen. The order of the checks matters:
        /// strong impact and spell rewrites run before the defence toggles, and combo and moving
        /// checks see the resulting defence state.
        /// </summary>
        public void Update(float value = 0f)
        {
            if (FreezersManager.IsExecutionFrozen(ExecutionFrozenType.BuildScreenplay.ToString()))
            {
                return;
            }

            PreCheckInputEvent();

            // After padding, the referee proceeds only if both queues hold a command; when neither
            // had one, it stops here.
            if (!_eventQueueData.HasCommand(_fighters[0].ID) || !_eventQueueData.HasCommand(_fighters[1].ID))
            {
                return;
            }
            
            // These checks rewrite the Type of the peeked head commands rather than the RFTmp
            // records, so their changes reach the conversion step below.
            CheckCommandForStrongImpact(_fighters[0], _fighters[1]);
            CheckCommandForSpell(_fighters[0], _fighters[1]);
            
            CheckCommandForFeint(_fighters[0], _fighters[1]);
            CheckCommandForFeint(_fighters[1], _fighters[0]);
            
            CheckCommandForDefence(
                _fighters[0].GetComponent<FighterDefence>(),
                _eventQueueData.PeekCommand(_fighters[0].ID));

            CheckCommandForDefence(
                _fighters[1].GetComponent<FighterDefence>(),
                _eventQueueData.PeekCommand(_fighters[1].ID));
            
            CheckCommandForCombo(_fighters[0], _fighters[1]);
            
            CheckCommandForMoving(_fighters[0], _fighters[1]);
            
            CommandType command1 = _eventQueueData.PeekCommand(_fighters[0].ID).Type;
            CommandType command2 = _eventQueueData.PeekCommand(_fighters[1].ID).Type;

            _f1IsMoving = _fighters[0].GetComponent<FighterMove>() != null
                ? _fighters[0].GetComponent<FighterMove>().IsMovingToBackward
                : false;
            _f2IsMoving = _fighters[1].GetComponent<FighterMove>() != null
                ? _fighters[1].GetComponent<FighterMove>().IsMovingToBackward
                : false;
            
            // Dequeues only when at least one fighter is free. If both are busy, the commands stay
            // queued for a later Update.
            if (!_fighters[0].IsBusy || !_fighters[1].IsBusy)
            {
                var commands = new CommandOld[2];

                commands[0] = _eventQueueData.DequeueCommand(_fighters[0].ID);
                commands[1] = _eventQueueData.DequeueCommand(_fighters[1].ID);

                float distance1 = commands[0].GetAttribute<float>(AttributesType.Distance.ToString());
                float distance2 = commands[1].GetAttribute<float>(AttributesType.Distance.ToString());

                // Takes the smaller of the two Distance attributes; for example, 2.0 and 5.0 give
                // 2.0.
                float distance = distance1 < distance2 ? distance1 : distance2;
                
                // The base action is converted here, and Decide recomputes it through
                // SetActionAndAnimation.
                RFTmp tmp1 = new RFTmp(_fighters[0], commands[0].Type,
                    CommandConverter.I.ConvertToAction(commands[0].Type),
                    commands[0].GetAttribute<float>(AttributesType.MoveDistance.ToString()),
                    commands[0].GetAttribute<string>(AttributesType.ComboId.ToString()),
                    commands[0].GetAttribute<int>(AttributesType.ComboSequenceIndex.ToString()));

                RFTmp tmp2 = new RFTmp(_fighters[1], commands[1].Type,
                    CommandConverter.I.ConvertToAction(commands[1].Type),
                    commands[1].GetAttribute<float>(AttributesType.MoveDistance.ToString()),
                    commands[1].GetAttribute<string>(AttributesType.ComboId.ToString()),
                    commands[1].GetAttribute<int>(AttributesType.ComboSequenceIndex.ToString()));
                
                Decide(tmp1, tmp2, distance);
            }
        }

        /// <summary>
        /// Runs each check for both fighters in a fixed order, so a later check overrides an
        /// earlier one. SetHit runs last, which lets a landed impact replace the struck fighter's
        /// own choice. For example, fighter 1 chose MoveForward, but fighter 0's close impact sets
        /// fighter 1's action to the impact's Hit.
        /// </summary>
        private void Decide(RFTmp arg1, RFTmp arg2, float distance)
        {
            SetActionAndAnimation(arg1);
            SetActionAndAnimation(arg2);

            CheckMove(arg1, arg2);
            CheckMove(arg2, arg1);

            CheckForDefence(arg1, arg2);
            CheckForDefence(arg2, arg1);

            CheckForFeint(arg1, arg2);
            CheckForFeint(arg2, arg1);

            CheckForStrongImpact(arg1);
            CheckForStrongImpact(arg2);

            CheckForSpell(arg1);
            CheckForSpell(arg2);

            CheckForCombo(arg1, arg2);
            CheckForCombo(arg2, arg1);

            CheckForWaiting(arg1);
            CheckForWaiting(arg2);

            CheckForBlock(arg1);
            CheckForBlock(arg2);

            SetHit(arg1, arg2);
            SetHit(arg2, arg1);
            
            // The event is sent only if at least one fighter is free after all checks;
            // BuildEventFor may clear more busy flags.
            if (!arg1.Fighter.IsBusy || !arg2.Fighter.IsBusy)
            {
                var actions = new List<ActionEvent>();

                BuildEventFor(arg1, ref actions);
                BuildEventFor(arg2, ref actions);

                // The event name joins both final actions with an underscore, for example
                // "StrongIpmact_BlockHit".
                ActionsEvent actionsEvent = new ActionsEvent(arg1.Action + "_" + arg2.Action, actions.ToArray());
                
                _sendEvent.Invoke(actionsEvent);
            }
        }

        /// <summary>
        /// Acts only for actions that ImpactsConfig marks as impacts. Ordinary impacts are ignored
        /// while the target is in FallDown or a FireBallHit action. An impact lands only if the
        /// attacker is close, or if it is a fireball. It then sets the target's reaction, subtracts
        /// damage from the target's health, charges the target's spell battery and adds the damage
        /// to the attacker's checkpoint.
        /// </summary>
        private void SetHit(RFTmp arg1, RFTmp arg2)
        {
            if (!ImpactsConfig.I.IsImpact(arg1.Action))
            {
                return;
            }

            if (arg1.Action != ActionType.StrongIpmact && !arg1.Action.ToString().Contains("FireBall"))
            {
                if (arg2.Fighter.Action == ActionType.FallDown || arg2.Fighter.Action.ToString().Contains("FireBallHit"))
                {
                    return;
                }
            }

            FighterMove fighterMove1 = arg1.Fighter.GetComponent<FighterMove>();
            FighterMove fighterMove2 = arg2.Fighter.GetComponent<FighterMove>();

            FighterDefence fighterDefence2 = arg2.Fighter.GetComponent<FighterDefence>();

            ImpactData impact = ImpactsConfig.I.GetImpact(arg1.Action);

            if (fighterMove1.IsOpponentClose || arg1.Action.Equals(ActionType.FireBall) || arg1.Action.Equals(ActionType.FireBall2))
            {
                arg2.Action = impact.Hit;

                if (fighterDefence2 != null && fighterDefence2.IsUse)
                {
                    // A raised guard turns the reaction into BlockHit, or into FireballBlockHit
                    // for fireballs.
                    arg2.Action = arg1.Action.Equals(ActionType.FireBall) || arg1.Action.Equals(ActionType.FireBall2) ? ActionType.FireballBlockHit : ActionType.BlockHit;
                }

                arg2.Fighter.IsBusy = false;
            }
            else
            {
                return;
            }

            // Base damage is looked up for the action with CharacterType.None. Fireballs scale it
            // by the aura's Spell bonus, or by 1 without an aura; other impacts scale it by the
            // attacker's DamageCoefficient.
            float damage = DamagesConfig.I.GetDamage(arg1.Action, CharacterType.None);

            if (arg1.Action.Equals(ActionType.FireBall))
            {
                damage *= arg1.Fighter.Data.AuraData != null ? arg1.Fighter.Data.AuraData.Bonuses.Get(BonusType.Spell) : 1f;
            }
            else if (arg1.Action.Equals(ActionType.FireBall2))
            {
                damage *= arg1.Fighter.Data.AuraData != null ? arg1.Fighter.Data.AuraData.Bonuses.Get(BonusType.Spell) : 1f;
            }
            else
            {
                damage *= arg1.Fighter.Data.DamageCoefficient;
            }

            // For a combo step, the step's own damage replaces the scaled value. For example, a
            // step damage of 10 becomes 10 + 2 = 12, ignoring DamageCoefficient.
            if (arg1.Command == CommandType.Combo)
            {
                Combo combo = arg1.Fighter.GetComponent<FighterSimpleImpact>().Combo;
                
                if (combo != null && arg1.ComboSequenceIndex > -1 && arg1.ComboSequenceIndex < combo.Sequence.Length)
                {
                    damage = combo.Sequence[arg1.ComboSequenceIndex].Damage;

                    damage += combo.Sequence[arg1.ComboSequenceIndex].Damage * 0.2f; // add extra damage (20%)
                }
            }

            if (arg1.Action.Equals(ActionType.FireBall) || arg1.Action.Equals(ActionType.FireBall2) || arg1.Action.Equals(ActionType.FireballBlockHit))
            {
                // Fireball reactions get an animation that depends on the attacker's character
                // type.
                arg2.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg2.Action, CharacterType.None, arg1.Fighter.Data.CharacterType);
            }
            else
            {
                arg2.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg2.Action);
            }

            // Blocking keeps 90% of the damage, and this runs after the combo bonus. For example,
            // a blocked combo step of 12 deals 10.8.
            if (arg2.Action == ActionType.BlockHit || arg2.Action == ActionType.FireballBlockHit)
            {
                damage *= 0.9f;
            }

            // Health is not clamped here and can drop below zero.
            arg2.Fighter.Data.Health -= damage;

            if (arg2.Fighter.HasComponent<FighterSpellImpact>())
            {
                // Each hit received adds 0.2 to the target's spell battery, if the target has
                // FighterSpellImpact.
                arg2.Fighter.GetComponent<FighterSpellImpact>().Battery += 0.2f;
            }

            // The attacker's checkpoint accumulates the final damage, so the attacker must have a
            // FighterCheckPoint component.
            arg1.Fighter.GetComponent<FighterCheckPoint>().CheckPoint += damage;
        }

        /// <summary>
        /// Hit reactions clear IsBusy so they are always emitted. Fighters that stay busy, or whose
        /// action is Still, add no event. When a move command was overwritten by a hit, the move
        /// event is added before the hit event, so both reach the receiver in order.
        /// </summary>
        private void BuildEventFor(RFTmp arg, ref List<ActionEvent> actions)
        {
            if (ImpactsConfig.I.IsHit(arg.Action))
            {
                arg.Fighter.IsBusy = false;
            }
            
            if (!arg.Fighter.IsBusy  && arg.Action != ActionType.Still)
            {
                Dictionary<AttributesType, object> attributes = new Dictionary<AttributesType, object>()
                {
                    { AttributesType.Health, arg.Fighter.Data.Health },
                    { AttributesType.MoveDistance, arg.MoveDistance },
                    { AttributesType.CheckPoint, arg.Fighter.GetComponent<FighterCheckPoint>().CheckPoint }
                };
                
                if (arg.Command.ToString().Contains("Move") && ImpactsConfig.I.IsHit(arg.Action))
                {
                    actions.Add(new ActionEvent(arg.Fighter.ID, CommandConverter.I.ConvertToAction(arg.Command), arg.Command,
                        AnimationsConverter.I.ConvertActionToAnimation(CommandConverter.I.ConvertToAction(arg.Command)),
                        attributes));
                }
                
                actions.Add(new ActionEvent(arg.Fighter.ID, arg.Action, arg.Command, arg.Animation, attributes));

                // Stores the emitted action on the fighter; SetHit reads it on later exchanges for
                // the FallDown and FireBallHit checks.
                arg.Fighter.Action = arg.Action;
            }
        }

        /// <summary>
        /// Rollback counts as a move, along with MoveForward and MoveBackward.
        /// </summary>
        public static bool IsMove(ActionType actionType)
        {
            return actionType == ActionType.MoveBackward || actionType == ActionType.MoveForward ||
                   actionType == ActionType.Rollback;
        }
    }
}
