/*
 * Slides the panel along one axis between From and To using a HOTween position tween lasting Speed
 * seconds. Awake places it at the From point. Show and Hide tween between the two points, and
 * _isShowed makes repeated calls in the same direction do nothing.
 */
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;
using TweenParms = Holoville.HOTween.TweenParms;

public class ComeOutPanel : HasParameter {
	public enum DirectionType {
        Horizontal, Vertical
    }
    public DirectionType Direction;
    public float Speed;
    public float From, To;

    private Vector3 _fromPoint, _toPoint;

    private bool _isShowed;

	protected virtual void Awake () {
	    _isShowed = false;
        // Only the chosen axis takes From or To, and the other coordinates keep the starting
        // position. For example, Horizontal with From -500, To 0 and a start of (20, 30, 0) gives
        // (-500, 30, 0) and (0, 30, 0).
        _fromPoint = new Vector3(Direction == DirectionType.Horizontal ? From : transform.localPosition.x,
            Direction == DirectionType.Vertical ? From : transform.localPosition.y,
            transform.localPosition.z);
        _toPoint = new Vector3(Direction == DirectionType.Horizontal ? To : transform.localPosition.x,
            Direction == DirectionType.Vertical ? To : transform.localPosition.y,
            transform.localPosition.z);
        transform.localPosition = _fromPoint;
	}

	public virtual void Show () {
	    if (!_isShowed) {
	        _isShowed = true;
            HOTween.To(transform, Speed, new TweenParms().Prop("localPosition", _toPoint));
	    }
	}
    public virtual void Hide()
    {
        if (_isShowed) {
            _isShowed = false;
            HOTween.To(transform, Speed, new TweenParms().Prop("localPosition", _fromPoint));
        }
    }
}
