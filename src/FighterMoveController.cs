/*
 * Moves the fighter between numbered arena points and handles block, plain and alert clips, along
 * with salutes, round endings and round resets. A step takes its target point from LevelMovePoints
 * and stores it in curent_move_point and _nextPos. It sends the point to DistanceManager and
 * raises a move flag. Update then slides the transform toward _nextPos each frame, and on arrival
 * clears the flags and the animator move integers. The end and reset sequences are coroutines that
 * set isEnd to shut out ordinary actions, then run their callbacks after fixed waits. Init has to
 * run before any other call, because Direction and Animator read the view.
 */
using System;
using System.Collections;

using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using AnimationSystem;

/// <summary>
/// Moves the fighter between numbered arena points. It also handles blocking, salutes, round resets
/// and the win or defeat endings.
/// </summary>
public class FighterMoveController : FighterActionController
{
    /// <summary>
    /// These two flags drive normal steps at full speed, but only while isEnd is false.
    /// </summary>
    private bool _isMoveForward;
    private bool _isMoveBackward;
    /// <summary>
    /// These two flags drive the slow reset walk of StartNextRoundIE, and Update honours them only
    /// while isEnd is true.
    /// </summary>
    private bool _isMoveForwardEnd;
    private bool _isMoveBackwardEnd;

    private bool _isRollback;

    /// <summary>
    /// This is the target position for the current move. Y and z are copied from the transform at
    /// the moment the move starts, and Update forces z to 0 anyway.
    /// </summary>
    private Vector3 _nextPos;

    /// <summary>
    /// MoveToOpponent stores this callback. Update runs it once, on arrival, and then clears it.
    /// </summary>
    private Action moveToOpponentCallbeck;

    public override void Init(FighterView fw)
    {
        // The base call must come first, since the Direction getter below reads the view without a
        // null check.
        base.Init(fw);

        // Left fighters start at point 1 and right fighters at point 3. StartNextRoundIE resets to
        // the same points.
        if (Direction == DirectionType.Left)
            fighterView.curent_move_point = 1;
        else if (Direction == DirectionType.Right)
            fighterView.curent_move_point = 3;

        // Without level points the transform keeps the position it already had, though the point
        // number is still set.
        if (LevelMovePoints.levelMovePoints != null)
            this.transform.position = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y,
                this.transform.position.z);
    }

    public override void ReadAction(ActionEvent actionEvent)
    {
        // Handles only actions that are neither hits nor impacts. Any non-block animation first
        // ends the block, so a fighter never moves while blocking.
        if (!ImpactsConfig.I.IsHit(actionEvent.Action) && !ImpactsConfig.I.IsImpact(actionEvent.Action))
        {
            // Block start and end skip the end-block step and go straight to DoAction as move
            // animations.
            if (actionEvent.Action == ActionType.START_BLOCK)
            {
                this.DoAction(AnimationActionType.START_BLOCK, actionEvent.Action);
                return;
            }
            else if (actionEvent.Action == ActionType.END_BLOCK)
            {
                this.DoAction(AnimationActionType.END_BLOCK, actionEvent.Action);
                return;
            }
            else if (actionEvent.Action != ActionType.START_BLOCK && !GetIsBlockAnimation(actionEvent.Animation)) 
                this.DoAction(AnimationActionType.END_BLOCK, actionEvent.Action);
            
            // For an ordinary action DoAction often runs twice: first END_BLOCK to drop any block,
            // then the requested animation. Block animations skip the first call and keep the
            // block on.
            this.DoAction(actionEvent.Animation, actionEvent.Action);
        }
    }

    public override void StartEndAnimation(bool isWin, Action callbeck, bool scrollFX)
    {
        // Returns at once. The callback runs from the coroutine when the sequence ends.
        StartCoroutine(StartEndAnimationIE(isWin, callbeck, scrollFX));
    }

    public override void StartNextRound(Action callbeck = null)
    {
        StartCoroutine(StartNextRoundIE(callbeck));
    }

    public override void StartSaluteAnimation(Action callbeck = null)
    {
        // Characters are compared by their integer values, and the same numbers build the sound
        // file name.
        var ch = (int)CharacterType;
        var oppCh = (int)Opponent.CharacterType;
        // For example, values 3 and 5 give "3_vs_5". A mirror match of 4 against 4 gives "4_vs_4b"
        // for the non-player fighter. The dragon branch picks "dragon/dragon_hi_0" through
        // "dragon_hi_3", since the integer Range excludes its upper bound.
        var clipName = string.Empty;
        // Character values 9 and 11 use the dragon greeting sounds. In a mirror match, the fighter
        // that is not the player gets the "b" voice variant.
        if (ch == 9 || ch == 11)
        {
            var num = UnityEngine.Random.Range(0, 4);
            clipName = "dragon/dragon_hi_" + num;
        }
        else if (ch == oppCh && fighterView.Parameter.Id != Game.Profile.Data.Id)
            clipName = ch + "_vs_" + oppCh + "b";
        else
            clipName = ch + "_vs_" + oppCh;

        var clip = (AudioClip)Resources.Load("Sound/HiSound/" + clipName, typeof(AudioClip));
        NGUITools.PlaySound(clip);
        // The greeting clip starts at once, but the callback waits a fixed two seconds whatever
        // the clip length.
        Animator.Play("HiAnimation");

        StartCoroutine(WaitEndSaluteAnimation(callbeck));
    }

    public override void InsideRollback()
    {
        // Does the same back step as a ROLLBACK action. Position moves, but no move direction goes
        // to the animator and no effect or sound plays.
        Rollback();
    }

    /// <summary>
    /// Unlike MoveForward, this skips the CanToNextPoint and CanGoFoward checks and sets the point
    /// directly.
    /// </summary>
    public override void MoveToOpponent(Action callbeck)
    {
        // Takes the point right next to the opponent, on this fighter's side of it.
        var point = 0;
        this.moveToOpponentCallbeck = callbeck;
        // For example, with the opponent on point 4 a left fighter targets 3. With the opponent on
        // point 2 a right fighter targets 3.
        if (Direction == DirectionType.Left)
            point = Opponent.curent_move_point - 1;
        else if (Direction == DirectionType.Right)
            point = Opponent.curent_move_point + 1;

        // Setting moveDir to 1 is what lets Update's arrival check run the callback. If the
        // fighter is already on the target point, the callback runs on the next Update.
        ProduceMove(1);
        _isMoveForward = true;
        fighterView.curent_move_point = point;
        _nextPos = new Vector3(
            LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
            this.transform.position.y, this.transform.position.z);

        // As in the other moves, the distance manager receives the point plus one.
        DistanceManager.I.SetPoint(Fighters.I.Get(fighterView.Parameter.Id), fighterView.curent_move_point + 1);
    }

    private void DoAction(AnimationActionType animationAction, ActionType actionType)
    {
        // After the round ends, only DEFEAT gets through, for moves as well as clips.
        if (isEnd && animationAction != AnimationActionType.DEFEAT) return;
        // Alert plays even without the animator null check that the other actions go through.
        if (animationAction == AnimationActionType.ALERT)
        {
            var animation = AnimationManager.GetAnimation(CharacterType, animationAction, Opponent.CharacterType);
            this.ProduceAnimationModel(animation, actionType);
            return;
        }
        if (Animator != null)
        {
            // Non-block clips played through PlayAnimationBlock keep this speed, because no later
            // step in this class changes it.
            Animator.speed = 0.7f;
            var animation = AnimationManager.GetAnimation(CharacterType, animationAction, Opponent.CharacterType);
            // An animation type with no model for this pair of characters is ignored.
            if (animation != null)
                this.ProduceAnimationModel(animation, actionType);
        }
    }

    private void ProduceAnimationModel(mdl_Animation animation_model, ActionType actionType)
    {
        // Move animations change position or block state, and every other animation plays a clip.
        if (this.IsMoveAnimation(animation_model.actionType))
        {
            var id = 0;
            switch (animation_model.actionType)
            {
                // back
                case AnimationActionType.BACKWARD:
                    // The ref id receives the point behind the fighter, but MoveBackward runs the
                    // check again and uses its own result.
                    if (LevelMovePoints.levelMovePoints.CanToBeckPoint(Direction, fighterView.curent_move_point, ref id))
                    {
                        MoveBackward();
                        this.EffectViewer.DoAction(animation_model.actionType, Direction, CharacterType, Opponent.CharacterType, Animator.GetCurrentAnimationClipState(0)[0].clip.name, false);
                        foreach (var item in animation_model.animationSounds)
                        {
                            SoundManager.PlayeAllSFX(item);
                        }
                    }
                    break;
                case AnimationActionType.FORWARD:
                    // Forward also needs CanGoFoward so the fighter never steps into the
                    // opponent's point.
                    if (LevelMovePoints.levelMovePoints.CanToNextPoint(Direction, fighterView.curent_move_point, ref id)
                        && LevelMovePoints.levelMovePoints.CanGoFoward(fighterView.curent_move_point, Opponent.curent_move_point))
                    {
                        MoveForward();
                        this.EffectViewer.DoAction(animation_model.actionType, Direction, CharacterType, Opponent.CharacterType, Animator.GetCurrentAnimationClipState(0)[0].clip.name, false);
                        foreach (var item in animation_model.animationSounds)
                        {
                            SoundManager.PlayeAllSFX(item);
                        }
                    }
                    break;
                case AnimationActionType.ROLLBACK:
                    // A rollback sends no effect and plays no sound.
                    Rollback();
                    break;
                case AnimationActionType.START_BLOCK:
                    // Only the START_BLOCK and END_BLOCK paths set the animator's "isBlock" bool.
                    BlockStart(true);
                    break;
                case AnimationActionType.END_BLOCK:
                    BlockStart(false);
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (GetIsBlockAnimation(animation_model.actionType))
            {
                // This sets the shared block state without the "isBlock" animator bool, unlike
                // BlockStart.
                isBlockOn = true;
                this.StartCoroutine(PlayAnimationBlock(animation_model));
                // The block sound is always effect 17, whatever sounds the model lists.
                SoundManager.PlayeAllSFX(17);
                EffectViewer.DoAction(animation_model.actionType, Direction, CharacterType, Opponent.CharacterType, Animator.GetCurrentAnimationClipState(0)[0].clip.name, false);
            }
            else
            {
                // Plain clips play straight away, with no reset to Still first.
                StartCoroutine(PlayAnimationBlock(animation_model));
                foreach (var item in animation_model.animationSounds)
                {
                    SoundManager.PlayeAllSFX(item);
                }
            }
        }
    }

    private void SetRottation()
    {
        // Left faces a yaw of 90 degrees and right faces -90. Update applies this every frame, so
        // rotation always follows the current Direction.
        this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, fighterView.Direction == DirectionType.Left ? 90 : -90, this.transform.eulerAngles.z);
    }

    private void ProduceMove(int direction)
    {
        // "moveDir" is 1 for forward and -1 for backward. ReliseMoveAnimation sets it back to 0 on
        // arrival.
        Animator.SetInteger("moveDir", direction);
    }

    private void ProduceMoveEnd(int direction)
    {
        // "moveDirEnd" carries the same values for the reset walk between rounds.
        Animator.SetInteger("moveDirEnd", direction);
    }

    private void MoveForward()
    {
        var id = 0;
        // If the step is refused, the point stays as it is, but the distance manager is still sent
        // the current point.
        if (LevelMovePoints.levelMovePoints.CanToNextPoint(Direction, fighterView.curent_move_point, ref id) &&
            LevelMovePoints.levelMovePoints.CanGoFoward(fighterView.curent_move_point, Opponent.curent_move_point))
        {
            ProduceMove(1);
            _isMoveForward = true;
            // Clears the backward and rollback flags, so only the forward flag drives Update.
            _isRollback = _isMoveBackward = !_isMoveForward;
            // The id comes from CanToNextPoint and is the point one step toward the opponent.
            fighterView.curent_move_point = id;
            _nextPos = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y, this.transform.position.z);
        }

        // DistanceManager points are one-based, so point 1 is stored as 2.
        DistanceManager.I.SetPoint(Fighters.I.Get(fighterView.Parameter.Id), fighterView.curent_move_point + 1);
    }

    private void MoveBackward()
    {
        var id = 0;
        if (LevelMovePoints.levelMovePoints.CanToBeckPoint(Direction, fighterView.curent_move_point, ref id))
        {
            ProduceMove(-1);
            _isMoveBackward = true;
            // Mirrors MoveForward, leaving only the backward flag set.
            _isRollback = _isMoveForward = !_isMoveBackward;
            fighterView.curent_move_point = id;
            _nextPos = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y, this.transform.position.z);
        }

        DistanceManager.I.SetPoint(Fighters.I.Get(fighterView.Parameter.Id), fighterView.curent_move_point + 1);
    }

    /// <summary>
    /// Rollback moves back without setting a move direction on the animator, so only the position
    /// changes.
    /// </summary>
    private void Rollback()
    {
        var id = 0;
        if (LevelMovePoints.levelMovePoints.CanToBeckPoint(Direction, fighterView.curent_move_point, ref id))
        {
            // Only the backward flag is raised, so Update moves the transform while the animator
            // sees no move direction.
            _isMoveBackward = true;
            fighterView.curent_move_point = id;
            _nextPos = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y, this.transform.position.z);
        }

        DistanceManager.I.SetPoint(Fighters.I.Get(fighterView.Parameter.Id), fighterView.curent_move_point + 1);
    }

    void Update()
    {
        // Rotation waits until Init has set the view.
        if (fighterView != null)
            this.SetRottation();
        if (!isEnd)
        {
            if (_isMoveForward || _isMoveBackward)
            {
                // Moves at 25 units a second during play and 5 during the end-of-round walk. While
                // isEnd is set, normal moves freeze in place.
                this.transform.position = Vector3.MoveTowards(this.transform.position, _nextPos, Time.deltaTime * 25f);
            }
        }
        else if (_isMoveForwardEnd || _isMoveBackwardEnd)
        {
            // The reset walk moves at 5 units a second.
            this.transform.position = Vector3.MoveTowards(this.transform.position, _nextPos, Time.deltaTime * 5f);
        }

        // Keeps the fighter on the z = 0 plane.
        var pos = this.transform.position;
        // This runs every frame, so any z offset is removed even when the fighter is not moving.
        pos.z = 0;
        this.transform.position = pos;

        if (_isRollback || _isMoveBackward || _isMoveForward || _isMoveBackwardEnd || _isMoveForwardEnd)
        {
            // Exact arrival is reached because MoveTowards stops right on the target. Only then
            // are the move flags cleared and the move-to-opponent callback run, once.
            if (Math.Abs(Vector3.Distance(this.transform.position, _nextPos)) == 0)
            {
                // Flags are cleared only when the animator holds a nonzero move integer, so the
                // callback runs only for moves that set one.
                if (Animator.GetInteger("moveDir") != 0 || Animator.GetInteger("moveDirEnd") != 0)
                {
                    ReliseMoveAnimation(true);
                    if (moveToOpponentCallbeck != null)
                    {
                        moveToOpponentCallbeck();
                        moveToOpponentCallbeck = null;
                    }
                }
            }
        }
        // The facing side is updated only while idle in Still, so a turn never happens mid-move.
        if (Animator != null && Animator.GetCurrentAnimationClipState(0) != null &&
            Animator.GetCurrentAnimationClipState(0).Length > 0 &&
            Animator.GetCurrentAnimationClipState(0)[0].clip.name == "Still" && this.DistanceMeter != null)
        {
            // The distance meter decides which side of the opponent this fighter is on. A change
            // takes effect through SetRottation on the next frame.
            var newDir = this.DistanceMeter.GetSide(fighterView, Opponent);
            if (newDir != Direction)
                Direction = newDir;
        }
    }

    private void ReliseMoveAnimation(bool isSend = false)
    {
        // The animator integers are reset only when some move flag was set.
        if (_isMoveBackward || _isMoveForward || _isRollback || _isMoveBackwardEnd || _isMoveForwardEnd)
        {
            _isMoveBackward = false;
            _isMoveForward = false;
            _isRollback = false;
            _isMoveBackwardEnd = false;
            _isMoveForwardEnd = false;
            Animator.SetInteger("moveDir", 0);
            Animator.SetInteger("moveDirEnd", 0);
        }
    }

    IEnumerator PlayAnimationBlock(mdl_Animation am)
    {
        // The clip starts in the same call, and the coroutine ends one frame later.
        Animator.Play(am.animationName);
        yield return null;
    }


    IEnumerator StartEndAnimationIE(bool isWin, Action callbeck, bool scrollFX)
    {
        // The block is dropped for both a win and a loss.
        BlockStart(false);
        if (!isWin)
        {
            // Setting isEnd first blocks all later actions except DEFEAT.
            isEnd = true;
            yield return new WaitForSeconds(0.5f);
            Animator.CrossFade("Still", 1);
            yield return new WaitForSeconds(0.1f);
            // DEFEAT gets past the isEnd gate in DoAction. The win branch below does not set
            // isEnd.
            this.DoAction(AnimationActionType.DEFEAT, 0);
        }
        else
        {
            yield return new WaitForSeconds(1);
            // Only Dragon plays VICTORY. Every other character, DragonRed included, plays WIN.
            if (CharacterType == CharacterType.Dragon)
                this.DoAction(AnimationActionType.VICTORY, 0);
            else
                this.DoAction(AnimationActionType.WIN, 0);
        }

        // The scroll effect plays after either outcome whenever the caller asks for it.
        if (scrollFX)
            EffectViewer.PlayScrollFX(this.Direction);

        // The callback comes about 2.6 seconds after the start for a loss (0.5 + 0.1 + 2) and 3
        // seconds for a win (1 + 2).
        yield return new WaitForSeconds(2);
        if (callbeck != null)
            callbeck();
    }

    IEnumerator StartNextRoundIE(Action callbeck)
    {
        // isEnd blocks actions during the reset walk and is cleared after 2.5 seconds. If the
        // fighter is already on its start point, it only snaps to that point's position.
        isEnd = true;
        // This waits half a second after the cross-fade before the walk back begins.
        Animator.CrossFade("Still", 0.5f);
        yield return new WaitForSeconds(0.5f);
        if (Direction == DirectionType.Left)
        {
            // A left fighter above point 1 walks back to 1 with the backward clip, and one below 1
            // uses the forward clip.
            if (fighterView.curent_move_point > 1)
            {
                ProduceMoveEnd(-1);
                Animator.CrossFade("EndBackward", 0.5f);
                _isMoveBackwardEnd = true;
            }
            else if (fighterView.curent_move_point < 1)
            {
                ProduceMoveEnd(1);
                Animator.CrossFade("EndForward", 0.5f);
                _isMoveForwardEnd = true;
            }

            fighterView.curent_move_point = 1;
            _nextPos = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y, this.transform.position.z);
        }
        else if (Direction == DirectionType.Right)
        {
            // A right fighter above point 3 returns with the forward clip, and one below 3 with
            // the backward clip.
            if (fighterView.curent_move_point > 3)
            {
                ProduceMoveEnd(1);
                Animator.CrossFade("EndForward", 0.5f);
                _isMoveForwardEnd = true;
            }
            else if (fighterView.curent_move_point < 3)
            {
                ProduceMoveEnd(-1);
                Animator.CrossFade("EndBackward", 0.5f);
                _isMoveBackwardEnd = true;
            }
            fighterView.curent_move_point = 3;
            _nextPos = new Vector3(
                LevelMovePoints.levelMovePoints.GetPointPositionX(fighterView.curent_move_point, Direction),
                this.transform.position.y, this.transform.position.z);
        }
        // The distance manager gets the start point plus one, so 2 for left and 4 for right.
        DistanceManager.I.SetPoint(Fighters.I.Get(fighterView.Parameter.Id), fighterView.curent_move_point + 1);
        // The reset walk moves only while isEnd is true. At 5 units a second it can cover about 10
        // units before isEnd is cleared here.
        yield return new WaitForSeconds(2);
        isEnd = false;
        if (callbeck != null)
            callbeck();
    }

    IEnumerator WaitEndSaluteAnimation(Action callbeck)
    {
        // The wait is a fixed two seconds, whatever the salute clip's length.
        yield return new WaitForSeconds(2);
        if (callbeck != null)
            callbeck();
    }
}
