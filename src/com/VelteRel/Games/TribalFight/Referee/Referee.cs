/*
 * Resolves each exchange between two fighters. Update pairs the next queued command of each
 * fighter and hands both to Decide; if only one side wants to strike or move, the idle side first
 * gets a Still command. Decide gives rage and spell commands priority, otherwise expands combo
 * steps, then applies defence, lets at most one impact land through SetHit, picks animations and
 * sends one ActionsEvent describing both fighters. Each fighter's working state lives in an RFTmp
 * record whose Action and Animation fields the checks overwrite in turn, so the order of calls
 * inside Decide decides the outcome.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Referee
{
    public class Referee
    {
        /// <summary>
        /// Working record for one fighter during a single exchange. Command stays as received,
        /// while Action and Animation are rewritten by the combo, defence, hit and relation checks.
        /// The constructor does not set Animation, so it keeps its default unless
        /// CheckForSerialCombo or CheckForRelation assigns it.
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

            public RFTmp(IFighter fighter, CommandType command, ActionType action, float moveDistance, string comboId, int comboSequenceIndex)
            {
                Fighter = fighter;
                Command = command;
                ComboId = comboId;
                ComboSequenceIndex = comboSequenceIndex;
                Action = action;
                MoveDistance = moveDistance;
            }
        }

        private readonly RefereeData _refereeData;
        private readonly CommandQueueData _eventQueueData;
        private readonly IFighter[] _fighters;
        private SendEvent _sendEvent;

        /// <summary>
        /// Read by CheckForSerialCombo: when it is set and the opponent has a FighterDefence, that
        /// defence is deactivated once and the flag is cleared.
        /// </summary>
        private bool _doDefenceDeactiveted;

        public Referee(SendEvent sendEvent, RefereeData refereeData, IFighter[] fighters,
            CommandQueueData eventQueueData)
        {
            _refereeData = refereeData;
            _fighters = fighters;
            _eventQueueData = eventQueueData;
            _sendEvent = sendEvent;
        }

        /// <summary>
        /// Keeps the two queues in step by peeking only, without dequeuing. When just one fighter
        /// has a command and it converts to an impact or a move, a Still command is queued for the
        /// other fighter so Update can pair them this frame. The Still command copies the real
        /// command's Distance attribute, so the minimum distance taken in Update equals it. Other
        /// commands wait until the opponent queues something.
        /// </summary>
        private void PreCheckInputEvent()
        {
            var fighter0 = _eventQueueData.PeekCommand(_fighters[0].ID);
            var fighter1 = _eventQueueData.PeekCommand(_fighters[1].ID);

            if (fighter0 == null && fighter1 != null)
            {
                var action = CommandConverter.I.ConvertToAction(fighter1.Type);
                if (ImpactsConfig.I.IsImpact(action) || IsMove(action))
                {
                    var attributes = new Dictionary<string, object>
                    {
                        {AttributesType.Distance.ToString(), fighter1.GetAttribute<float>(AttributesType.Distance.ToString())}
                    };
                    fighter0 = new CommandOld(CommandType.Still, attributes);
                    _eventQueueData.EnqueueCommand(_fighters[0].ID, fighter0);
                }
            }

            if (fighter1 == null && fighter0 != null)
            {
                var action = CommandConverter.I.ConvertToAction(fighter0.Type);
                if (ImpactsConfig.I.IsImpact(action) || IsMove(action))
                {
                    var attributes = new Dictionary<string, object>
                    {
                        {AttributesType.Distance.ToString(), fighter0.GetAttribute<float>(AttributesType.Distance.ToString())}
                    };
                    fighter1 = new CommandOld(CommandType.Still, attributes);
                    _eventQueueData.EnqueueCommand(_fighters[1].ID, fighter1);
                }
            }
        }

        /// <summary>
        /// Does nothing while BuildScreenplay execution is frozen. An exchange is resolved only
        /// when both queues hold a command and neither fighter is busy; otherwise commands stay
        /// queued for a later call.
        /// </summary>
        public void Update(float value = 0f)
        {
            if (FreezersManager.IsExecutionFrozen(ExecutionFrozenType.BuildScreenplay.ToString()))
                return;

            PreCheckInputEvent();

            if (_eventQueueData.HasCommand(_fighters[0].ID) && _eventQueueData.HasCommand(_fighters[1].ID) &&
                !_fighters[0].IsBusy && !_fighters[1].IsBusy)
            {
                CommandOld[] events =
                {
                    _eventQueueData.DequeueCommand(_fighters[0].ID),
                    _eventQueueData.DequeueCommand(_fighters[1].ID)
                };

                float distance0 = events[0].GetAttribute<float>(AttributesType.Distance.ToString());
                float distance1 = events[1].GetAttribute<float>(AttributesType.Distance.ToString());

                // The smaller of the two reported distances is kept, e.g. 3.5 and 2.0 give 2.0.
                float distance = distance0 < distance1 ? distance0 : distance1;

                // ComboId and ComboSequenceIndex are read for every command but are only consulted
                // when the command type is Combo.
                RFTmp tmp1 = new RFTmp(_fighters[0], events[0].Type,
                    CommandConverter.I.ConvertToAction(events[0].Type),
                    events[0].GetAttribute<float>(AttributesType.MoveDistance.ToString()),
                    events[0].GetAttribute<string>(AttributesType.ComboId.ToString()),
                    events[0].GetAttribute<int>(AttributesType.ComboSequenceIndex.ToString()));
                RFTmp tmp2 = new RFTmp(_fighters[1], events[1].Type,
                    CommandConverter.I.ConvertToAction(events[1].Type),
                    events[1].GetAttribute<float>(AttributesType.MoveDistance.ToString()),
                    events[1].GetAttribute<string>(AttributesType.ComboId.ToString()),
                    events[1].GetAttribute<int>(AttributesType.ComboSequenceIndex.ToString()));

                Decide(tmp1, tmp2, distance);
            }
        }

        /// <summary>
        /// Applies one strike from arg1 to arg2. A busy attacker, or an impact blocked by the
        /// defender's current action, deals nothing. Otherwise the defender's action becomes Block
        /// if its defence is active, or else the impact's Hit reaction. A DefenceActive or
        /// DefenceDeactive action set earlier in the exchange is kept.
        /// </summary>
        private void SetHit(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Fighter.IsBusy)
                return;

            var impact = ImpactsConfig.I.GetImpact(arg1.Action);

            if (impact.IsBlockedBy(arg2.Action))
                return;

            var defence = arg2.Fighter.GetComponent<FighterDefence>();

            if (arg2.Action != ActionType.DefenceDeactive && arg2.Action != ActionType.DefenceActive)
                arg2.Action = defence != null && defence.IsActivated ? ActionType.Block : impact.Hit;

            // Base damage comes from the config for the action. FireBall and FireBall2 scale it by
            // the aura's spell bonus (1 without an aura); every other action scales it by the
            // fighter's DamageCoefficient.
            float damage = DamagesConfig.I.GetDamage(arg1.Action, CharacterType.None);

            if (arg1.Action.Equals(ActionType.FireBall))
            {
                damage *= arg1.Fighter.Data.AuraData != null ? arg1.Fighter.Data.AuraData.Bonuses.Get(BonusType.Spell) : 1;
            }
            else if (arg1.Action.Equals(ActionType.FireBall2))
            {
                damage *= arg1.Fighter.Data.AuraData != null ? arg1.Fighter.Data.AuraData.Bonuses.Get(BonusType.Spell) : 1;
            }
            else
            {
                damage *= arg1.Fighter.Data.DamageCoefficient;
            }

            // A valid combo step replaces the damage computed above with the step's own value
            // times DamageCoefficient, e.g. step damage 10 and coefficient 1.5 give 15, whatever
            // the action's base damage was.
            if (arg1.Command == CommandType.Combo)
            {
                Combo combo = arg1.Fighter.GetComponent<FighterSerialComboClient>().GetComboById(arg1.ComboId);

                if (combo != null && arg1.ComboSequenceIndex > -1 && arg1.ComboSequenceIndex < combo.Sequence.Length)
                {
                    damage = combo.Sequence[arg1.ComboSequenceIndex].Damage;
                    damage *= arg1.Fighter.Data.DamageCoefficient;
                }
            }

            // An active defence halves the result, so 15 becomes 7.5. The defence state checked
            // here is the one left after CheckForDefence and CheckForSerialCombo have run.
            if (defence != null && defence.IsActivated)
            {
                damage /= 2;
            }

            // The damage comes off the defender's health and is added to the attacker's checkpoint
            // total, which BuildEventFor later reports.
            arg2.Fighter.Data.Health -= damage;

            arg1.Fighter.GetComponent<FighterCheckPoint>().CheckPoint += damage;
        }

        /// <summary>
        /// For a Combo command whose index falls inside the combo's sequence, replaces arg1's
        /// action and animation with those of that step and adjusts the opponent's defence. An
        /// unknown combo or an out-of-range index leaves the converted action untouched.
        /// </summary>
        private void CheckForSerialCombo(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Command == CommandType.Still) return;

            if (arg1.Command == CommandType.Combo)
            {
                Combo combo = arg1.Fighter.GetComponent<FighterSerialComboClient>().GetComboById(arg1.ComboId);

                if (combo != null && arg1.ComboSequenceIndex > -1 && arg1.ComboSequenceIndex < combo.Sequence.Length)
                {
                    arg1.Action = combo.Sequence[arg1.ComboSequenceIndex].Pair.Action;
                    arg1.Animation = combo.Sequence[arg1.ComboSequenceIndex].Pair.Animation;

                    FighterDefence arg2Defence = arg2.Fighter.GetComponent<FighterDefence>();

                    if (arg2Defence != null && _doDefenceDeactiveted)
                    {
                        arg2Defence.Deactive();
                        arg2.Action = ActionType.DefenceDeactive;
                        _doDefenceDeactiveted = false;
                    }

                    // On the last step of a combo an active defence is broken: the opponent shows
                    // Block and its defence is switched off before SetHit checks it.
                    if (arg2Defence != null && arg2Defence.IsActivated &&
                        arg1.ComboSequenceIndex == combo.Sequence.Length - 1)
                    {
                        arg2.Action = ActionType.Block;
                        arg2Defence.Deactive();
                    }

                    // Tells an AI-controlled opponent which step of the combo it is facing.
                    if (arg2.Fighter.HasComponent<AiFighterCommand>())
                    {
                        AiFighterCommand aiFighterCommand = arg2.Fighter.GetComponent<AiFighterCommand>();
                        aiFighterCommand.AiDefense.StrickeNum = arg1.ComboSequenceIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when a non-busy fighter's action is a Rage impact. In that case the
        /// fighter's rage meter is emptied if it has one, and Command execution is frozen.
        /// </summary>
        private bool CheckForRage(RFTmp arg1)
        {
            if (arg1.Fighter.IsBusy) return false;

            if (ImpactsConfig.I.GetImpact(arg1.Action).Type == ImpactType.Rage)
            {
                if (arg1.Fighter.HasComponent<FighterRage>())
                {
                    arg1.Fighter.GetComponent<FighterRage>().Rage = 0;
                }

                FreezersManager.FreezeExecution(ExecutionFrozenType.Command.ToString(), 2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-busy fighter casting Spell or Spell2 also freezes Command execution, and Decide
        /// treats it as a priority move.
        /// </summary>
        private bool CheckForSpell(RFTmp arg1)
        {
            if (!arg1.Fighter.IsBusy && (arg1.Command == CommandType.Spell || arg1.Command == CommandType.Spell2))
            {
                FreezersManager.FreezeExecution(ExecutionFrozenType.Command.ToString(), 2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A Defence command activates the fighter's FighterDefence, marks its action DefenceActive
        /// and drops any further queued commands for that fighter. Fighters without the component
        /// are left unchanged here.
        /// </summary>
        private void CheckForDefence(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Fighter.HasComponent<FighterDefence>())
            {
                FighterDefence fighterDefence = arg1.Fighter.GetComponent<FighterDefence>();

                if (arg1.Command == CommandType.Defence)
                {
                    fighterDefence.Active();
                    arg1.Action = ActionType.DefenceActive;
                    _eventQueueData.Clear(arg1.Fighter.ID);
                }
            }
        }

        /// <summary>
        /// Priority order is arg1's rage, arg2's rage, arg1's spell, arg2's spell. The first match
        /// forces the other fighter to Still and not busy, and combos are expanded only when none
        /// match. Because arg1 is checked first, when both fighters use rage only arg1's counts.
        /// </summary>
        private void Decide(RFTmp arg1, RFTmp arg2, float distance)
        {
            if (CheckForRage(arg1))
            {
                arg2.Action = ActionType.Still;
                arg2.Fighter.IsBusy = false;
            }
            else if (CheckForRage(arg2))
            {
                arg1.Action = ActionType.Still;
                arg1.Fighter.IsBusy = false;
            }
            else if (CheckForSpell(arg1))
            {
                arg2.Action = ActionType.Still;
                arg2.Fighter.IsBusy = false;
            }
            else if (CheckForSpell(arg2))
            {
                arg1.Action = ActionType.Still;
                arg1.Fighter.IsBusy = false;
            }
            else
            {
                CheckForSerialCombo(arg1, arg2);
                CheckForSerialCombo(arg2, arg1);
            }

            // Defence is applied after the priority and combo checks. The DefenceActive action it
            // sets survives SetHit, which only replaces other defender actions.
            CheckForDefence(arg1, arg2);
            CheckForDefence(arg2, arg1);

            // At most one hit lands per exchange: arg1's impact is tried first, and arg2's only
            // when the first branch does not apply. A target whose action is Still is not struck
            // by either branch.
            if (ImpactsConfig.I.IsImpact(arg1.Action) && arg2.Action != ActionType.Still)
            {
                SetHit(arg1, arg2);
            }
            else if (ImpactsConfig.I.IsImpact(arg2.Action) && arg1.Action != ActionType.Still)
            {
                SetHit(arg2, arg1);
            }
            
            // The event is sent unless both fighters are busy; BuildEventFor still skips a busy or
            // Still fighter on its own.
            if (!(arg1.Fighter.IsBusy && arg2.Fighter.IsBusy))
            {
                CheckForRelation(arg1, arg2);
                CheckForRelation(arg2, arg1);

                List<ActionEvent> actions = new List<ActionEvent>();

                BuildEventFor(arg1, ref actions);
                BuildEventFor(arg2, ref actions);

                // The event name joins both final actions, e.g. MoveForward_Still.
                var gameEvent = new ActionsEvent(arg1.Action + "_" + arg2.Action, actions.ToArray());

                _sendEvent(gameEvent);
            }
        }

        /// <summary>
        /// For commands other than Combo, replaces the animation with one chosen from both
        /// character types when the converter has such a relation for the action; animations set by
        /// CheckForSerialCombo are kept.
        /// </summary>
        private void CheckForRelation(RFTmp arg1, RFTmp arg2)
        {
            if (arg1.Command != CommandType.Combo &&
                AnimationsConverter.I.HasRelation(arg1.Action, arg1.Fighter.Data.CharacterType,
                    arg2.Fighter.Data.CharacterType))
            {
                arg1.Animation = AnimationsConverter.I.ConvertActionToAnimation(arg1.Action,
                    arg1.Fighter.Data.CharacterType,
                    arg2.Fighter.Data.CharacterType);
            }
        }

        /// <summary>
        /// For a fighter that is neither busy nor Still, adds an ActionEvent carrying its current
        /// health, move distance and checkpoint. It then records the action on the fighter and
        /// empties the fighter's queue, so commands left over from this exchange are discarded.
        /// </summary>
        private void BuildEventFor(RFTmp arg, ref List<ActionEvent> actions)
        {
            if (!arg.Fighter.IsBusy && arg.Action != ActionType.Still)
            {
                var attributes = new Dictionary<AttributesType, object>
                {
                    {AttributesType.Health, arg.Fighter.Data.Health},
                    {AttributesType.MoveDistance, arg.MoveDistance},
                    {AttributesType.CheckPoint, arg.Fighter.GetComponent<FighterCheckPoint>().CheckPoint}
                };

                actions.Add(new ActionEvent(arg.Fighter.ID, arg.Action, arg.Command, arg.Animation, attributes));

                arg.Fighter.Action = arg.Action;

                _eventQueueData.Clear(arg.Fighter.ID);
            }
        }

        /// <summary>
        /// Actions PreCheckInputEvent counts as movement: MoveBackward, MoveForward and Rollback.
        /// </summary>
        public static bool IsMove(ActionType actionType)
        {
            return actionType == ActionType.MoveBackward ||
            actionType == ActionType.MoveForward ||
            actionType == ActionType.Rollback;
        }
    }
}
