// Stand-in for NGUI's tweeners: Begin puts the tween on the object and it moves its value over the duration, frame by frame.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    private float _duration;
    private float _factor;

    internal static T Prepare<T>(GameObject go, float duration) where T : UITweener
    {
        var tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween._duration = duration;
        tween._factor = 0f;
        return tween;
    }

    /// <summary>Runs from the start; a zero duration lands at once.</summary>
    internal void Play()
    {
        enabled = _duration > 0f;
        if (!enabled)
            Sample(1f);
    }

    private void Update()
    {
        // Tweens advance by the scaled Time.deltaTime, so a timeScale of 0 freezes them in this
        // stub, while NGUI's tweeners ignore the time scale by default.
        _factor = System.Math.Min(1f, _factor + Time.deltaTime / _duration);
        Sample(_factor);
        if (_factor >= 1f)
            enabled = false;
    }

    protected abstract void Sample(float factor);
}

/// <summary>Fades the widget (or else the panel) on its object.</summary>
public class TweenAlpha : UITweener
{
    private float _from;
    private float _to;

    private float Alpha
    {
        get
        {
            var widget = GetComponent<UIWidget>();
            var panel = GetComponent<UIPanel>();
            return widget ? widget.color.a : panel ? panel.alpha : 1f;
        }
        set
        {
            var widget = GetComponent<UIWidget>();
            var panel = GetComponent<UIPanel>();
            if (widget)
            {
                var c = widget.color;
                widget.color = new Color(c.r, c.g, c.b, value);
            }
            else if (panel)
                panel.alpha = value;
        }
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var tween = Prepare<TweenAlpha>(go, duration);
        tween._from = tween.Alpha;
        tween._to = alpha;
        tween.Play();
        return tween;
    }

    protected override void Sample(float factor)
    {
        Alpha = Mathf.Lerp(_from, _to, factor);
    }
}

public class TweenPosition : UITweener
{
    private Vector3 _from;
    private Vector3 _to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var tween = Prepare<TweenPosition>(go, duration);
        tween._from = go.transform.localPosition;
        tween._to = pos;
        tween.Play();
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(_from, _to, factor);
    }
}

public class TweenScale : UITweener
{
    private Vector3 _from;
    private Vector3 _to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var tween = Prepare<TweenScale>(go, duration);
        tween._from = go.transform.localScale;
        tween._to = scale;
        tween.Play();
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(_from, _to, factor);
    }
}

/// <summary>Changes the volume of the audio source on its object.</summary>
public class TweenVolume : UITweener
{
    private float _from;
    private float _to;

    public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
    {
        var tween = Prepare<TweenVolume>(go, duration);
        var source = go.GetComponent<AudioSource>();
        tween._from = source ? source.volume : 0f;
        tween._to = targetVolume;
        tween.Play();
        return tween;
    }

    protected override void Sample(float factor)
    {
        var source = GetComponent<AudioSource>();
        if (source)
            source.volume = Mathf.Lerp(_from, _to, factor);
    }
}
