/*
 * Scrolls a column of character body icons and stops on one of them. Play gives every pivot icon
 * the chosen character type, sets Speed to InitialSpeed and tweens it linearly to FinalSpeed over
 * Time seconds, while Update moves the scroll view by -Speed on y each frame. When that tween
 * ends, GotoTarget picks a pivot and tweens Speed toward 0. Update keeps scrolling until the view
 * is within 10 units of that pivot, then kills the tweens and raises OnCompleted. Stop cancels
 * everything and resets the view.
 */
using System;

using UnityEngine;

/// <summary>
/// Represent CharacterScrollWidget widget.
/// </summary>
public class CharacterScrollWidget : MonoBehaviour
{
    private Action _onCompleted;

    /// <summary>
    /// Represents pictures to play.
    /// </summary>
    public com.VelteRel.Games.TribalFight.CharacterType CharacterType;

    /// <summary>
    /// Represent scroll.
    /// </summary>
    public UIScrollView ScrollView;

    /// <summary>
    /// Represent timeout.
    /// </summary>
    public float Time;

    /// <summary>
    /// Represent scrolling speed.
    /// </summary>
    public float Speed;
    public float InitialSpeed = 0.05f;
    public float FinalSpeed = 0.001f;

    /// <summary>
    /// Represet control pivots.
    /// </summary>
    public CharacterBodyIconWidget[] ControlPivots;

    /// <summary>
    /// Pivot to stop at. It is set only by GotoTarget and cleared when reached or stopped.
    /// </summary>
    private Transform _target;
    private bool _isPlayed;

    /// <summary>
    /// The OnCompleted event.
    /// </summary>
    public event Action OnCompleted
    {
        add
        {
            _onCompleted += value;
        }
        remove
        {
            _onCompleted -= value;
        }
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (_target || _isPlayed)
        {
            if (_target && Check(_target))
            {
                _target = null;
                // Removes the still-running tween of Speed toward 0 before the event fires.
                Holoville.HOTween.HOTween.Kill(this);
                FireEventOnCompleted();
            }
            else
            {
                ScrollView.MoveRelative(new Vector3(0, -Speed, 0));
            }
        }
    }

    /// <summary>
    /// Plays animation.
    /// </summary>
    public void Play()
    {
        Holoville.HOTween.HOTween.Kill(this);

        _isPlayed = true;

        _target = null;
        foreach (var controlPivot in ControlPivots)
        {
            controlPivot.Parameter = new CharacterBodyIconWidgetArg(this.CharacterType, true);
        }

        Speed = InitialSpeed;

        Holoville.HOTween.HOTween.To(
            this,
            Time,
            new Holoville.HOTween.TweenParms().
                Prop("Speed", FinalSpeed).
                Ease(Holoville.HOTween.EaseType.Linear).
                OnComplete(GotoTarget));
    }

    private void GotoTarget()
    {
        _isPlayed = false;
        Speed = FinalSpeed;

        _target = GetNearest();

        // A 100-second linear tween from FinalSpeed to 0. With the defaults the view starts at
        // 0.001 units per frame and slows further until Check finds the target.
        Holoville.HOTween.HOTween.To(
            this,
            100f,
            new Holoville.HOTween.TweenParms().
                Prop("Speed", 0).
                Ease(Holoville.HOTween.EaseType.Linear));
    }

    private void FireEventOnCompleted()
    {
        if (_onCompleted != null)
        {
            _onCompleted();
        }
    }
    
    public void Stop()
    {
        Holoville.HOTween.HOTween.Kill(this);
        _target = null;
        _isPlayed = false;

        Speed = 0;
        ScrollView.ResetPosition();
    }
    
    private bool Check()
    {
        foreach (var pivot in ControlPivots)
        {
            Debug.Log(Mathf.Abs(pivot.transform.localPosition.y - (int)Mathf.Abs(ScrollView.transform.localPosition.y)));
            if (Mathf.Abs(pivot.transform.localPosition.y - (int)Mathf.Abs(ScrollView.transform.localPosition.y)) <= 1)
            {
                return true;
            }
        }

        return false;
    }

    private bool Check(Transform pivot)
    {
        // Compares the pivot's local y with the view's absolute local y truncated to an integer.
        // For example, a pivot at 250 matches truncated view positions from 240 to 260.
        return Mathf.Abs(pivot.transform.localPosition.y - (int)Mathf.Abs(ScrollView.transform.localPosition.y)) <= 10;
    }

    private Transform GetNearest()
    {
        var nearestY = 0f;
        Transform nearestPivot = null;

        foreach (var pivot in ControlPivots)
        {
            var y = pivot.transform.localPosition.y;
            // Keeps the pivot with the greatest positive y. Because the search starts at 0, it
            // returns null when no pivot is above 0; Update then stops scrolling without raising
            // OnCompleted.
            if (y > nearestY)
            {
                nearestY = y;
                nearestPivot = pivot.transform;
            }
        }

        return nearestPivot;
    }
}
