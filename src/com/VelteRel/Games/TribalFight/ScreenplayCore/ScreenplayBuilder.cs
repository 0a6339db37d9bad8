/*
 * Turns one command from each of two fighters into a Screenplay, in two phases. Decide rewrites
 * the actions and animations in both ScreenplayRawData objects. It runs in a fixed order: defence,
 * feint, strong impact, combo, then hits, with each check run for both sides. Resolving hits also
 * changes health, spell battery and checkpoint through SetDamage. CreateScreenplay then lays out
 * the resolved actions: one step for ordinary exchanges, or two steps when one side's impact meets
 * the other's move and the mover ended up hit. Later checks read what earlier ones wrote; for
 * example, SetHit uses the combo action chosen by CheckForCombo.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
    public class ScreenplayBuilder : IScreenplayBuilder
    {
        SendEvent _sendEvent;

        #region IScreenplayBilder implementation

        public Screenplay Build(ScreenplayRawData raw1, ScreenplayRawData raw2, SendEvent sendEvent)
        {
            _sendEvent = sendEvent;

            // Decide must run before CreateScreenplay, because the layout depends on the actions
            // and busy flags that Decide writes.
            Decide(raw1, raw2);

            return CreateScreenplay(raw1, raw2);
        }

        #endregion

        #region Decide

        void Decide(ScreenplayRawData raw1, ScreenplayRawData raw2)
        {
            // Defence is resolved first, so the feint and hit checks see whether a defence is
            // still up.
            CheckForDefence(raw1);
            CheckForDefence(raw2);

            CheckForFeint(raw1, raw2);
            CheckForFeint(raw2, raw1);

            CheckForStrongImpact(raw1);
            CheckForStrongImpact(raw2);

            //For combos
            CheckForCombo(raw1);
            CheckForCombo(raw2);

            // The second call tests raw2's action as the first call left it, so that action may no
            // longer be the attack raw2 started with.
            SetHit(raw1, raw2);
            SetHit(raw2, raw1);
        }

        /// <summary>
        /// Действия связанные с защитой
        /// </summary>
        /// <param name="raw">Raw.</param>
        void CheckForDefence(ScreenplayRawData raw)
        {
            // Any command other than DefenceStart, DefenceEnd or Still drops an active defence.
            // For example, a defending fighter that sends an attack loses the defence and keeps
            // its own action. A defence still up forces DefenceActive.
            FighterDefence defence = raw.Actor.GetComponent<FighterDefence>(); 
			CommandType command = raw.Command.Type;
            if (command != CommandType.DefenceStart && command != CommandType.DefenceEnd
                && command != CommandType.Still && defence != null && defence.IsUse)
            {
                defence.Unuse();
            }

            if (defence != null && defence.IsUse)
            {                
                raw.Action = ActionType.DefenceActive;
                raw.Animation = AnimationsConverter.I.ConvertActionToAnimation(raw.Action);        
            }
        }

        /// <summary>
        /// Действия связанные с Финтом
        /// </summary>
        /// <param name="raw">Raw.</param>
        void CheckForFeint(ScreenplayRawData raw1, ScreenplayRawData raw2)
        {   
            // A feint only affects an opponent that has both components and is close. A defending
            // opponent has its defence broken (BreakDefence); otherwise it takes KickHit. In both
            // cases the opponent is marked not busy so its reaction can play.
            CommandType command = raw1.Command.Type;
            if(command != CommandType.Feint)
            {
                return;
            }

            FighterMove opponentMove = raw2.Actor.GetComponent<FighterMove>(); 
            FighterDefence opponentDefence = raw2.Actor.GetComponent<FighterDefence>(); 

            if(opponentMove != null && opponentDefence != null)
            {
                // The feint's animation depends on the feinting fighter's character type.
                raw1.Animation = AnimationsConverter.I.ConvertActionToAnimation(raw1.Actor.Data.CharacterType, raw1.Action);

                if (opponentMove.IsOpponentClose)
                {   
                    if (opponentDefence.IsUse)
                    {
                        opponentDefence.Unuse();
                        raw2.Action = ActionType.BreakDefence;
                    }
                    else
                    {
                        raw2.Action = ActionType.KickHit;
                    }
                    raw2.Actor.IsBusy = false;
                    raw2.Animation = AnimationsConverter.I.ConvertActionToAnimation(raw2.Action);

                }
            }
        }

        void CheckForCombo(ScreenplayRawData raw)
        {
            CommandType command = raw.Command.Type;
            if (command != CommandType.Combo)
            {
                return;
            }

            // Expects the actor to have a FighterSimpleImpact. An index outside the sequence
            // leaves action and animation as they were; for example, with a sequence length of 3,
            // index 3 changes nothing.
            Combo currentCombo = raw.Actor.GetComponent<FighterSimpleImpact>().Combo;

            if (currentCombo != null)
            {
                if (raw.ComboSequenceIndex > -1 && raw.ComboSequenceIndex < currentCombo.Sequence.Length)
                {
                    raw.Action = currentCombo.Sequence[raw.ComboSequenceIndex].Pair.Action;
                    raw.Animation = currentCombo.Sequence[raw.ComboSequenceIndex].Pair.Animation;
                    DebugManager.Log("combo Action = " + raw.Action + " Animation = " + raw.Animation);
                }
            }
        }

        void CheckForStrongImpact(ScreenplayRawData raw)
        {
            CommandType command = raw.Command.Type;
            // Only the Monkey gets a different animation for a strong impact; every other
            // character keeps its animation.
            if (command != CommandType.StrongIpmact)
            {
                return;
            }


            //For monkey
            if (raw.Actor.Data.CharacterType == CharacterType.Monkey)
            {   
                raw.Animation = AnimationActionType.Combo9;
            }

        }      


        void SetHit(ScreenplayRawData raw1, ScreenplayRawData raw2)
        {   
            // An ordinary attack, neither strong nor fireball, does nothing against an opponent
            // whose actor action is FallDown or a fireball hit. A combo in that case also resets
            // its FighterSimpleImpact.
            if (ImpactsConfig.I.IsImpact(raw1.Action))
            {
                if (raw1.Action != ActionType.StrongIpmact && !raw1.Action.ToString().Contains("FireBall"))
                {
                    if (raw2.Actor.Action == ActionType.FallDown || raw2.Actor.Action.ToString().Contains("FireBallHit"))
                    {   
                        if (raw1.Command.Type == CommandType.Combo)
                        {
                            raw1.Actor.Root.GetComponent<FighterSimpleImpact>().Reset();
                        }
                        return;
                    }
                }

                // Range comes from the attacker's own FighterMove, despite the variable name.
                FighterMove opponentMove = raw1.Actor.GetComponent<FighterMove>(); 
                FighterDefence opponentDefence = raw2.Actor.GetComponent<FighterDefence>(); 


                //Set right hits
                ImpactData impactData = ImpactsConfig.I.GetImpact(raw1.Action);
                // Fireballs land at any distance; other attacks need IsOpponentClose, and out of
                // range they cause no hit and no damage.
                if (opponentMove.IsOpponentClose || raw1.Action.ToString().Contains("FireBall"))
                {
                    raw2.Action = impactData.Hit;
                    // A raised defence turns the hit into BlockHit or FireballBlockHit, except
                    // against a feint.
                    if(opponentDefence != null && opponentDefence.IsUse && raw1.Command.Type != CommandType.Feint)
                    {
                        raw2.Action = raw1.Action.ToString().Contains("FireBall") ? ActionType.FireballBlockHit : ActionType.BlockHit;
                    }
                    raw2.Actor.IsBusy = false;
                }
                else
                {   
                    return;
                }

                SetDamage(raw1, raw2);


                // Fireball hits and fireball blocks pick their animation using the attacker's
                // character type.
                if (raw1.Action.ToString().Contains("FireBall") || raw2.Action.Equals(ActionType.FireballBlockHit))
                {
                    raw2.Animation = AnimationsConverter.I.ConvertActionToAnimation(raw2.Action, CharacterType.None, raw1.Actor.Data.CharacterType);
                }
                else
                {
                    raw2.Animation = AnimationsConverter.I.ConvertActionToAnimation(raw2.Action);
                }

            }
        } 

        void SetDamage(ScreenplayRawData raw1, ScreenplayRawData raw2)
        {
            // Base damage from DamagesConfig is scaled by 1 plus a character multiplier:
            // SpellDamage for both fireballs, Damage otherwise. For example, a base of 20 with
            // Damage 0.5 gives 30.
            float damage = DamagesConfig.I.GetDamage(raw1.Action);

            if(raw1.Action.Equals(ActionType.FireBall))
            {
                damage += damage * raw1.Actor.Data.Character.SpellDamage;
            }
            else if(raw1.Action.Equals(ActionType.FireBall2))
            {
                damage += damage * raw1.Actor.Data.Character.SpellDamage;             
            }
            else
            {
                damage += damage * raw1.Actor.Data.Character.Damage;
            }
              
            //For combos
            if(raw1.Command.Type == CommandType.Combo)
            {
				Combo currentCombo = raw1.Actor.GetComponent<FighterSimpleImpact>().Combo;
                
                if(currentCombo != null)
                {
                    if (raw1.ComboSequenceIndex > -1 && raw1.ComboSequenceIndex < currentCombo.Sequence.Length)
                    {
                        damage = currentCombo.Sequence[raw1.ComboSequenceIndex].Damage;
                        damage += damage * raw1.Actor.Data.Character.Damage;
                    }
                }

            }

            //For blocking
            if (raw2.Action == ActionType.BlockHit || raw2.Action == ActionType.FireballBlockHit)
            {
                damage *= 0.1f;
            }

            // Health is reduced without clamping at zero.
            raw2.Actor.Data.Health -= damage;

            if (raw2.Actor.HasComponent<FighterSpellImpact>())
            {
                // The defender's battery gains damage / 125; for example, 3 damage adds 0.024.
                raw2.Actor.GetComponent<FighterSpellImpact>().Battery += damage / 125f;
            }

            // The attacker's checkpoint grows by the damage after any block reduction, and it
            // expects a FighterCheckPoint component.
            raw1.Actor.GetComponent<FighterCheckPoint>().CheckPoint += damage;

            DebugManager.Log(raw1.Actor.Data.CharacterType + " damage = " + damage);
        }

        void BuildEventFor(ScreenplayRawData raw, ref List<ActionEvent> actions)
        {   
            if(ImpactsConfig.I.IsHit(raw.Action))
            {
                raw.Actor.IsBusy = false;
            }


            if (!raw.Actor.IsBusy && raw.Action != ActionType.Still)
            {   
                Dictionary<AttributesType, object> additionalInfo = new Dictionary<AttributesType, object>()
                { 
                    {AttributesType.Health, raw.Actor.Data.Health},
                    {AttributesType.CheckPoint, raw.Actor.GetComponent<FighterCheckPoint>().CheckPoint}
                };


                //For move forward and backward
                if(raw.Command.ToString().Contains("Move") && ImpactsConfig.I.IsHit(raw.Action))
                {
					actions.Add(new ActionEvent(raw.Actor.ID, CommandConverter.I.ConvertToAction(raw.Command.Type), 
                        raw.Command.Type, AnimationsConverter.I.ConvertActionToAnimation(CommandConverter.I.ConvertToAction(raw.Command.Type)), additionalInfo));
                }

                //Common action
				actions.Add(new ActionEvent(raw.Actor.ID, raw.Action, raw.Command.Type, raw.Animation, additionalInfo));
                raw.Actor.Action = raw.Action;
            }
        }

        #endregion

        #region Screenplay

        /// <summary>
        /// Any side whose resolved action counts as a hit is freed first, so its reaction is not
        /// held back by being busy.
        /// </summary>
        Screenplay CreateScreenplay(ScreenplayRawData raw1, ScreenplayRawData raw2)
        {
            Screenplay screenplay = new Screenplay();
            screenplay.CreateNewStep();

            if(ImpactsConfig.I.IsHit(raw1.Action))
            {
                raw1.Actor.IsBusy = false;
            }

            if(ImpactsConfig.I.IsHit(raw2.Action))
            {
                raw2.Actor.IsBusy = false;
            }

            // A two-step layout is used only when one side's command is an impact, the other's is
            // a move, and the mover's resolved action is a hit.
            if((CommandOld.IsImpact(raw1.Command.Type) && raw2.Command.Type.ToString().Contains("Move") && ImpactsConfig.I.IsHit(raw2.Action))
                || (CommandOld.IsImpact(raw2.Command.Type) && raw1.Command.Type.ToString().Contains("Move") && ImpactsConfig.I.IsHit(raw1.Action)))
            {
                DebugManager.Log("Combo and Move");
                // Both directions are tried; the guard inside lets only the one with the impact
                // first and the move second add actions.
                CreateActionForPairImpactMove(screenplay, raw1, raw2);
                CreateActionForPairImpactMove(screenplay, raw2, raw1);
            }
            else
            {
                // Ordinary case: both non-Still actions go into the single step together.
                CreateSimplyAction(screenplay, raw1);
                CreateSimplyAction(screenplay, raw2);
            }

            return screenplay;
        }

        void CreateSimplyAction(Screenplay screenplay, ScreenplayRawData raw)
        {            
            // Still adds nothing, so a step can hold 0, 1 or 2 actions.
            if(raw.Action != ActionType.Still)
            {
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw.Actor, raw.Command.Type, raw.Action, raw.Animation));
            }
        }

        void CreateActionForPairImpactMove(Screenplay screenplay, ScreenplayRawData raw1, ScreenplayRawData raw2)
        {   
            if(!(CommandOld.IsImpact(raw1.Command.Type) && raw2.Command.Type.ToString().Contains("Move")))
            {
                return;
            }

            // MoveForward: in step 1 the attacker waits (WatingLong, empty animation) while the
            // mover performs the move, then in step 2 the attack and hit play. MoveBackward: the
            // attack and hit play first, then the move. Any other move command adds nothing.
            if(raw2.Command.Type == CommandType.MoveForward 
                && ImpactsConfig.I.IsHit(raw2.Action))
            {   
                //Create action

                //Action1
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw1.Actor, raw1.Command.Type, ActionType.WatingLong, AnimationActionType.Empty));
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw2.Actor, raw2.Command.Type, CommandConverter.I.ConvertToAction(raw2.Command.Type), AnimationsConverter.I.ConvertActionToAnimation(CommandConverter.I.ConvertToAction(raw2.Command.Type))));
                screenplay.CreateNewStep();

                //Action2
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw1.Actor, raw1.Command.Type, raw1.Action, raw1.Animation));
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw2.Actor, raw2.Command.Type, raw2.Action, raw2.Animation));
            }
            else if(raw2.Command.Type == CommandType.MoveBackward 
                && ImpactsConfig.I.IsHit(raw2.Action))
            {
                //Create action

                //Action1
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw1.Actor, raw1.Command.Type, raw1.Action, raw1.Animation));
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw2.Actor, raw2.Command.Type, raw2.Action, raw2.Animation));
                screenplay.CreateNewStep();

                //Action2
                screenplay.AddActionToCurrentlyStep(new ScreenplayAction(raw2.Actor, raw2.Command.Type, CommandConverter.I.ConvertToAction(raw2.Command.Type), AnimationsConverter.I.ConvertActionToAnimation(CommandConverter.I.ConvertToAction(raw2.Command.Type))));
            }

        }
        #endregion
    }
}
