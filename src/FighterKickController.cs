/*
 * Handles only actions that ImpactsConfig counts as impacts, meaning this fighter's own strikes.
 * ReadAction first sets the shared isComboEnd flag from the action, then checks whether a combo
 * has just finished, and only then plays the clip. Playing goes from DoAction to
 * ProduceAnimationModel, which may swap in the wall variant, sends the effect with the combo flag,
 * starts PlayAnimation and plays the model's sounds.
 */
using System;
using System.Collections;

using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using AnimationSystem;

/// <summary>
/// Plays this fighter's own attacks. It marks combo finishes for the effects and triggers blood and
/// slow motion when a combo completes.
/// </summary>
public class FighterKickController : FighterActionController
{
    public override void ReadAction(ActionEvent actionEvent)
    {
        if (ImpactsConfig.I.IsImpact(actionEvent.Action))
        {
            // Combo end is detected from the action's enum name text.
            if (actionEvent.Action.ToString().Contains("ComboEnd"))
                isComboEnd = true;
            else
                isComboEnd = false;
            // The check runs before DoAction, so blood and slow motion fire as the finishing
            // strike is handed to the animator.
            ChecComboEnd(actionEvent.Animation);
            this.DoAction(actionEvent.Animation, actionEvent.Action);
        }
    }

    private void DoAction(AnimationActionType animationAction, ActionType actionType)
    {
        // Once the round has ended, only DEFEAT is let through.
        if (isEnd && animationAction != AnimationActionType.DEFEAT) return;

        if (Animator != null)
        {
            // This is a provisional speed. PlayAnimation replaces it with the corrected speed for
            // the action type.
            Animator.speed = 0.7f;
            // The model depends on both this fighter's character type and the opponent's.
            var animation = AnimationManager.GetAnimation(CharacterType, animationAction, Opponent.CharacterType);
            // A vampire's win is followed one second later by the bat alert.
            if (animation.actionType == AnimationActionType.WIN && CharacterType == CharacterType.Bat)
            {
                ProduceAnimationModel(animation, actionType);
                this.StartCoroutine(PlayBatAnimation());
            }
            else
            {
                ProduceAnimationModel(animation, actionType);
            }
        }
    }


    private void ChecComboEnd(AnimationActionType animationActionType)
    {
        // Looks up this fighter's ComboAbility by its parameter Id. The ComboElement it holds is
        // the combo step reached so far.
        var comboAbility = Fighters.I.Get(fighterView.Parameter.Id).GetComponent<ComboAbility>();
        var comboElement = comboAbility.ComboElement;
        // A combo counts as landed only at zero distance and when the opponent's defence is not
        // active. It completes when the element index reaches the combo's count, and only combos
        // longer than 2 also get slow motion.
        if (comboElement != null && DistanceManager.I.Distance == 0 && !Fighters.I.GetOpponentFor(fighterView.Parameter.Id).Root.GetComponent<Defence>().IsActivated)
        {
            // Uses the first entry returned for the element's ComboId, so that combo must exist in
            // CombosConfig.
            var comboData = CombosConfig.I.GetByComboId(new string[] { comboElement.ComboId })[0];
            // For example, a three-step combo finishes when Index reaches 3. It gets blood, and
            // because 3 is more than 2 it also gets slow motion. A two-step combo gets blood only.
            if (comboData.Count == comboElement.Index)
            {
                EffectsManager.PlayerBloodOnCamera(fighterView.Opponent.CharacterType);

                if (comboData.Count > 2)
                {
                    fighterView.PlaySlowMo();
                }
            }
        }
    }

    private void ProduceAnimationModel(mdl_Animation animation_model, ActionType actionType)
    {
        if (animation_model.IsControllDistance && this.fighterView.IsEdgeOfWall())
            if (animation_model.actionType != AnimationActionType.FIENT_ON && animation_model.actionType != AnimationActionType.FIENT_OFF)
                animation_model = AnimationManager.GetAnimation(CharacterType, animation_model.actionTypeModified, Opponent.CharacterType);

        // The clip name passed here is the one playing before this animation starts, because
        // PlayAnimation has not yet run.
        EffectViewer.DoAction(animation_model.actionType,
                              Direction, CharacterType, Opponent.CharacterType,
                              Animator.GetCurrentAnimationClipState(0)[0].clip.name,
                              this.isComboEnd);
        // The coroutine runs up to its first yield straight away, so the reset to Still usually
        // happens inside this call.
        StartCoroutine(PlayAnimation(animation_model, actionType));
        foreach (var item in animation_model.animationSounds)
        {
            SoundManager.PlayeAllSFX(item);
        }
    }

    IEnumerator PlayBatAnimation()
    {
        yield return new WaitForSeconds(1);
        var animation_models = AnimationManager.GetAnimation(CharacterType, AnimationActionType.BAT_ALERT, Opponent.CharacterType);
        // The alert goes through the same path as a normal strike, so it gets the wall swap, the
        // effect and the model's sounds too.
        ProduceAnimationModel(animation_models, 0);
    }

    IEnumerator PlayAnimation(mdl_Animation am, ActionType actionType)
    {
        if (actionType == ActionType.BATTLE_STROKE_15 || actionType == ActionType.BATTLE_STROKE_15_1)
            yield return new WaitForSeconds(am.animationWaitTime);

        // The reset to Still is skipped only while blocking with a different clip on layer 0.
        if (!isBlockOn || Animator.GetCurrentAnimationClipState(0)[0].clip.name == am.animationName)
        {
            if (!isEnd)
                Animator.Play("Still");
            // The zero-second wait lets at least one frame pass, so the animator settles on Still
            // before the new clip is played.
            yield return new WaitForSeconds(0);
        }
        Animator.speed = AnimationManager.GetSpeedCorrect(actionType, CharacterType);
        // With the round over, only WIN, DEFEAT or VICTORY clips may start.
        if (!isEnd || am.actionType == AnimationActionType.WIN || am.actionType == AnimationActionType.DEFEAT || am.actionType == AnimationActionType.VICTORY)
            Animator.Play(am.animationName);
        yield return new WaitForSeconds(0);
    }
}
