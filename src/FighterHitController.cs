/*
 * Reacts to hit actions for one fighter. For each event that ImpactsConfig reports as a hit, it
 * starts a delayed damage readout and turns the event's animation type into a model through
 * AnimationManager, for this character against the opponent. Feint types only switch feint and
 * block state. BAT_HIT_1 is followed one second later by BAT_KICK. Every other model goes through
 * ProduceAnimationModel, which may swap in a wall variant, fires effects and sounds, and starts
 * PlayAnimation.
 */
using System;
using System.Collections;

using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using AnimationSystem;

public class FighterHitController : FighterActionController
{
    public override void ReadAction(ActionEvent actionEvent)
    {
        // Events that are not hits are ignored entirely.
        if (ImpactsConfig.I.IsHit(actionEvent.Action))
        {
            // The readout waits 0.1 s, so it reads health only after this frame's work, including
            // DoAction, has run.
            StartCoroutine(WaitAndPointFly());

            this.DoAction(actionEvent.Animation, actionEvent.Action);
        }
    }

    IEnumerator WaitAndPointFly()
    {
        yield return new WaitForSeconds(0.1f);
        var nowHealth = fighterView.Parameter.Health;
        if (lastHealth != nowHealth)
        {
            // Example: a baseline of 1000 and a health of 987.6 give (int)12.4 = 12. A drop below
            // 1 truncates to 0 and is raised to 1. A rise in health gives a negative value, which
            // the check below skips.
            KickHealth = (int)(lastHealth - nowHealth);
            if (KickHealth == 0)
            {
                KickHealth = 1;
            }
            lastHealth = nowHealth;
        }

        // The number shows only for positive damage other than the initial 500, and only on the
        // fighter GameController reports as the enemy. It is then zeroed, so a later hit with no
        // health change shows nothing.
        if (KickHealth > 0 && KickHealth != 500 && GameController.I.GetEnemyFighter == fighterView)
        {
            StartCoroutine(ShowHitPoint(0, KickHealth));
            KickHealth = 0;
            fighterView.OnKomboPointKickNum();
        }
    }

    private void DoAction(AnimationActionType animationAction, ActionType actionType)
    {
        // Once the round has ended, only DEFEAT gets through.
        if (isEnd && animationAction != AnimationActionType.DEFEAT) return;

        if (Animator != null)
        {
            // A temporary speed. PlayAnimation later sets the corrected speed.
            Animator.speed = 0.7f;
            var animation = AnimationManager.GetAnimation(CharacterType, animationAction, Opponent.CharacterType);
            // A feint strike turns the feint on and drops the block. A feint block drops the block
            // and plays nothing. Any other type turns the feint off.
            if (animation.actionType == AnimationActionType.FIENT_STRIKE)
            {
                FientOn(true);
                BlockStart(false);
            }
            else if (animation.actionType == AnimationActionType.FIENT_BLOCK)
            {
                BlockStart(false);
                return;
            }
            else
                FientOn(false);

            if (animation.actionType == AnimationActionType.BAT_HIT_1)
            {
                var animation2 = AnimationManager.GetAnimation(CharacterType, AnimationActionType.BAT_KICK, Opponent.CharacterType);
                this.StartCoroutine(PlayBatHitAnimation(animation, animation2));
            }
            else
            {
                ProduceAnimationModel(animation, actionType);
            }
        }
    }

    private void ProduceAnimationModel(mdl_Animation animation_model, ActionType actionType)
    {
        // A model that controls distance is replaced by its actionTypeModified variant at the
        // wall, except for FIENT_ON and FIENT_OFF.
        if (animation_model.IsControllDistance && this.fighterView.IsEdgeOfWall())
            if (animation_model.actionType != AnimationActionType.FIENT_ON && animation_model.actionType != AnimationActionType.FIENT_OFF)
                animation_model = AnimationManager.GetAnimation(CharacterType, animation_model.actionTypeModified, Opponent.CharacterType);

        if (Opponent.CharacterType == CharacterType.Dragon || Opponent.CharacterType == CharacterType.DragonRed)
        {
            if (animation_model.actionType == AnimationActionType.FALL_DOWN)
            {
                // The upper bound is exclusive, so one of four clips, 0 to 3, is chosen.
                var num = UnityEngine.Random.Range(0, 4);
                var str = "dragon/dragon_hi_" + num;
                var clip = (AudioClip)Resources.Load("Sound/HiSound/" + str, typeof(AudioClip));
                NGUITools.PlaySound(clip);
                Debug.Log("FallDown");
            }
        }

        // The effect gets the clip name from before the new animation starts.
        EffectViewer.DoAction(animation_model.actionType,
                              Direction, CharacterType, Opponent.CharacterType,
                              Animator.GetCurrentAnimationClipState(0)[0].clip.name,
                              this.isComboEnd);
        StartCoroutine(PlayAnimation(animation_model, actionType));
        if (animation_model.actionType == AnimationActionType.FALL_DOWN)
        {
            fighterView.InsideRollback();
        }

        foreach (var item in animation_model.animationSounds)
        {
            SoundManager.PlayeAllSFX(item);
        }
    }

    IEnumerator PlayAnimation(mdl_Animation am, ActionType actionType)
    {
        // Only the two BATTLE_STROKE_15 actions wait animationWaitTime before playing.
        if (actionType == ActionType.BATTLE_STROKE_15 || actionType == ActionType.BATTLE_STROKE_15_1)
            yield return new WaitForSeconds(am.animationWaitTime);

        // The animator is reset to "Still" when not blocking, or when the target clip is already
        // playing, so the target plays again from idle after one yield.
        if (!isBlockOn || Animator.GetCurrentAnimationClipState(0)[0].clip.name == am.animationName)
        {
            if (!isEnd)
                Animator.Play("Still");
            yield return new WaitForSeconds(0);
        }
        Animator.speed = AnimationManager.GetSpeedCorrect(actionType, CharacterType);
        // After the round ends, only WIN, DEFEAT and VICTORY still play.
        if (!isEnd || am.actionType == AnimationActionType.WIN || am.actionType == AnimationActionType.DEFEAT || am.actionType == AnimationActionType.VICTORY)
            Animator.Play(am.animationName);
        if (am.IsNeedShake)
            StartCoroutine(fighterView.ShakeIt(am.animationShake));
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Both models get ActionType 0, so there is no stroke wait and the speed correction is for
    /// that value.
    /// </summary>
    IEnumerator PlayBatHitAnimation(mdl_Animation a1, mdl_Animation a2)
    {
        ProduceAnimationModel(a1, 0);
        yield return new WaitForSeconds(1);
        ProduceAnimationModel(a2, 0);
    }

    IEnumerator ShowHitPoint(float wait, float dmg)
    {
        yield return new WaitForSeconds(wait);
        // The damage shows as its default float text, for example "12".
        EffectsManager.PlayerHitOnCamera(CharacterType, dmg.ToString());
    }
}
