/*
 * Moves the world-map view between an overview and a close-up of one country. ZoomIn linearly
 * tweens this transform to the target plus OffSet and the viewport's fullSize down to
 * MinOrthographicSize. It enables drag on the UIDraggableCamera, remembers the previous fullSize
 * and raises OnZoomedIn with the country. ZoomOut tweens back over one second to the local origin
 * and the remembered size and disables drag. The _isZommedIn flag blocks a second ZoomIn until
 * ZoomOut runs.
 */
using System;
using Holoville.HOTween;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WorldMapCamera : HasParameter
{
    public float ZoomSpeed = 0.05f;
    public float FocusSpeed = 7;
    public float MaxOrthographicSize = 1.5f;
    public float MinOrthographicSize = 0.1f;

    private float _orthographicSize;
    private Action<CountryType> _onZoomedIn;

    public Camera Camera;
    public Transform Target;
    public ZBMap Map;
    public Vector2 OffSet;
    public UIViewport Viewport;
    public Transform Center;
    private float SwipeSpeed = 1.0f;
    public UIDraggableCamera DraggableCamera;

    public Vector2 FlickV2;
    public int _dimensionsX;
    public int _dimensionsY;
    private float _oldZoom;
    private float _size;
    private bool _stop;
    private Vector3 _pos;
    private bool _isZommedIn;

    /// <summary>
    /// Raised as the zoom tweens start, not when they finish.
    /// </summary>
    public event Action<CountryType> OnZoomedIn
    {
        add { _onZoomedIn += value; }
        remove { _onZoomedIn -= value; }
    }

    void Awake()
    {

    }

    void Start ()
	{
        _orthographicSize = Camera.main.orthographicSize;
	    _pos = transform.position;
	}

    public void ZoomIn(MapCountryTarget targe)
    {
        if (Camera != null && targe!= null && !_isZommedIn )
        {
            // The pre-zoom fullSize is kept so ZoomOut can restore it.
            _oldZoom = Viewport.fullSize;
            _isZommedIn = true;
            // A unit drag scale lets the player pan the zoomed map; ZoomOut sets it to zero so
            // drags no longer move it.
            DraggableCamera.scale=Vector2.one;
            Target = targe.transform;
            // Duration grows with distance: a target 0.5 units away with ZoomSpeed 0.05 takes 10
            // seconds.
            var time = Vector3.Distance(transform.localPosition, Target.localPosition)/ZoomSpeed;

            var pos = new Vector3(Target.localPosition.x + OffSet.x, Target.localPosition.y + OffSet.y,
                Target.localPosition.z);

            HOTween.To(transform, time, new TweenParms().Prop("localPosition", pos).Ease(EaseType.Linear));
            
            if (Viewport)
            {
                HOTween.To(Viewport, time, new TweenParms().Prop("fullSize", MinOrthographicSize).Ease(EaseType.Linear));
            }

            if (_onZoomedIn != null)
            {
                _onZoomedIn(targe.Country);
            }
        }
    }

    public void ZoomOut()
    {
        _isZommedIn = false;
        DraggableCamera.scale = Vector2.zero;
        var time = 1;
        // ZoomOut always returns to the local origin, not to the position held before ZoomIn.
        HOTween.To(transform, time, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.Linear));

        if (Viewport)
        {
            HOTween.To(Viewport, time, new TweenParms().Prop("fullSize", _oldZoom).Ease(EaseType.Linear));
        }
    }

    void Update () {
	
	}

    public void OnPress(bool value)
    {
        if (value)
        {
            var pos = Camera.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
