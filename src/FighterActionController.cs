/*
 * Abstract base for fighter controllers, which reach the animator, opponent, effect viewer,
 * distance meter, character type and block and direction state through the FighterView passed to
 * Init. Most accessors return null, None or false while no view is set, but the Direction getter
 * reads the view directly. Subclasses implement ReadAction for each incoming event and may
 * override the sequence hooks, which do nothing here. The protected helpers classify animation
 * types and drive the animator's block and feint parameters. They dereference Animator,
 * EffectViewer and Opponent, so Init must run before any of them.
 */
using System;
using System.Collections;

using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Events;
using AnimationSystem;

public abstract class FighterActionController : MonoBehaviour
{
    protected FighterView fighterView;

    /// <summary>
    /// Null until Init sets a view, and every helper that uses it then fails.
    /// </summary>
    protected Animator Animator { get { return fighterView != null ? fighterView.Animator : null; } }

    public FighterView Opponent { get { return fighterView != null ? fighterView.Opponent : null; } }

    public FighterEffectViewer EffectViewer { get { return fighterView != null ? fighterView.EffectViewer : null; } }

    public DistanceMeter DistanceMeter { get { return fighterView != null ? fighterView.distanceMeter : null; } }

    /// <summary>
    /// Falls back to CharacterType.None when no view is set.
    /// </summary>
    protected CharacterType CharacterType { get { return fighterView != null ? fighterView.CharacterType : CharacterType.None; } }

    /// <summary>
    /// Writes are dropped while no view is set.
    /// </summary>
    protected bool isBlockOn
    {
        get { return fighterView != null ? fighterView.isBlockOn : false; }
        set
        {
            if (fighterView != null)
                fighterView.isBlockOn = value;
        }
    }

    protected DirectionType Direction
    {
        get { return fighterView.Direction; }
        set
        {
            if (fighterView != null)
                fighterView.Direction = value;
        }
    }

    /// <summary>
    /// Health baseline for measuring damage. Init replaces it with HealthMax.
    /// </summary>
    protected float lastHealth = 500000;
    /// <summary>
    /// Damage from the most recent measured health drop. The hit controller sets it to 0 once the
    /// number has been shown.
    /// </summary>
    protected float KickHealth = 500;

    /// <summary>
    /// Passed as the last argument to EffectViewer.DoAction when a hit animation is produced.
    /// </summary>
    protected bool isComboEnd;

    /// <summary>
    /// While true, the hit controller drops every action except DEFEAT and skips its "Still" reset.
    /// </summary>
    protected bool isEnd;

    protected float _speedCorrectValue = 1;

    /// <summary>
    /// Takes the view and uses its maximum health as the first damage baseline.
    /// </summary>
    public virtual void Init(FighterView fw)
    {
        this.fighterView = fw;

        this.lastHealth = fw.Parameter.HealthMax;
    }

    /// <summary>
    /// Entry point for each ActionEvent routed to this fighter.
    /// </summary>
    public abstract void ReadAction(ActionEvent actionEvent);

    public virtual void StartEndAnimation(bool isWin, System.Action callbeck, bool scrollFX)
    {
    }

    public virtual void StartNextRound(System.Action callbeck = null)
    {
    }

    public virtual void StartSaluteAnimation(System.Action callbeck = null)
    {
    }

    public virtual void InsideRollback()
    {
    }

    public virtual void MoveToOpponent(System.Action callbeck)
    {
    }

    /// <summary>
    /// True for exactly five types: forward, backward, rollback, and the start and end of a block.
    /// </summary>
    protected bool IsMoveAnimation(AnimationActionType at)
    {
        if (
            at != AnimationActionType.FORWARD &&
            at != AnimationActionType.BACKWARD &&
            at != AnimationActionType.ROLLBACK &&
            at != AnimationActionType.START_BLOCK &&
            at != AnimationActionType.END_BLOCK)
            return false;
        return true;
    }

    /// <summary>
    /// True for the ten plain and RIUHU block variants only.
    /// </summary>
    protected bool GetIsBlockAnimation(AnimationActionType animation_model)
    {
        if (
            animation_model == AnimationActionType.BLOCK ||
            animation_model == AnimationActionType.MIN1_BLOCK ||
            animation_model == AnimationActionType.MIN2_DOWN_BLOCK ||
            animation_model == AnimationActionType.MIN2_UP_BLOCK ||
            animation_model == AnimationActionType.MIN3_BLOCK ||
            animation_model == AnimationActionType.RIUHU_MIN1_BLOCK ||
            animation_model == AnimationActionType.RIUHU_MIN2_DOWN_BLOCK ||
            animation_model == AnimationActionType.RIUHU_MIN2_UP_BLOCK ||
            animation_model == AnimationActionType.RIUHU_MIN3_BLOCK ||
            animation_model == AnimationActionType.RIUHU_BLOCK
            )

            return true;
        return false;
    }

    /// <summary>
    /// Keeps the view's block flag and the animator's "isBlock" bool in step.
    /// </summary>
    protected void BlockStart(bool block_start)
    {
        isBlockOn = block_start;
        Animator.SetBool("isBlock", block_start);
    }

    /// <summary>
    /// The feint-block effect fires only when turning on, using the name of the clip now on layer
    /// 0. The delayed start effect runs both ways.
    /// </summary>
    protected void FientOn(bool on)
    {
        Animator.SetBool("IsFint", on);
        if (on)
            EffectViewer.DoAction(AnimationActionType.FIENT_BLOCK, 
                                  Direction, CharacterType, 
                                  Opponent.CharacterType, 
                                  Animator.GetCurrentAnimationClipState(0)[0].clip.name,
                                  false);

		StartCoroutine(WaitAndPlayStartFX(on));
    }

    /// <summary>
    /// The direction is read after the 0.4 s wait, not at the call.
    /// </summary>
    IEnumerator WaitAndPlayStartFX(bool on)
    {
        yield return new WaitForSeconds(0.4f);
        EffectsManager.PlayStartEfx(on, EffectViewer.mainBone, Direction);
    }
}
