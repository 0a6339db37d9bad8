// Stand-in for HOTween: tweens named fields and properties of any object by reflection, frame by frame in the engine's loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    /// <summary>
    /// Linear is the only value here, while the real library offers many easing curves.
    /// </summary>
    public enum EaseType
    {
        Linear
    }

    public interface IHOTweenComponent
    {
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> _props = new List<KeyValuePair<string, object>>();
        internal EaseType _ease;
        internal TweenDelegate.TweenCallback _onComplete;
        internal TweenDelegate.TweenCallback _onUpdate;

        /// <summary>The field or property of that name (any visibility) goes to endVal, converted to its type.</summary>
        public TweenParms Prop(string p, object endVal)
        {
            _props.Add(new KeyValuePair<string, object>(p, endVal));
            return this;
        }

        /// <summary>
        /// The ease is stored but never read, so every tween here runs linearly; the real library
        /// shapes the motion by the chosen curve.
        /// </summary>
        public TweenParms Ease(EaseType e)
        {
            _ease = e;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback cb)
        {
            _onComplete = cb;
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallback cb)
        {
            _onUpdate = cb;
            return this;
        }
    }

    public class SequenceParms
    {
    }

    public class Tweener : IHOTweenComponent
    {
        internal readonly object _target;
        private readonly float _duration;
        private readonly TweenParms _parms;
        private List<(MemberInfo member, object from, object to)> _channels;
        private float _elapsed;
        internal bool _killed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            _target = target;
            _duration = duration;
            _parms = parms;
        }

        internal float Duration
        {
            get { return _duration; }
        }

        /// <summary>Advances by dt; returns the time left over once finished, or -1 while running.</summary>
        internal float Step(float dt)
        {
            if (_killed || _target is UnityEngine.Object o && !o)
            {
                _killed = true;
                return dt;
            }
            if (_channels == null)
                Begin();
            float over = Math.Max(0f, _elapsed + dt - _duration);
            _elapsed = Math.Min(_elapsed + dt, _duration);
            float t = _duration > 0f ? _elapsed / _duration : 1f;
            foreach (var (member, from, to) in _channels)
                Set(member, Lerp(from, to, t));
            _parms._onUpdate?.Invoke();
            if (t < 1f)
                return -1f;
            _killed = true;
            _parms._onComplete?.Invoke();
            return over;
        }

        // Start values are taken when the tween begins to run, as a sequence's later tweens begin later.
        private void Begin()
        {
            _channels = new List<(MemberInfo, object, object)>();
            foreach (var prop in _parms._props)
            {
                var member = Find(_target.GetType(), prop.Key);
                if (member == null)
                {
                    Debug.LogWarning("HOTween: " + _target.GetType().Name + " has no member " + prop.Key);
                    continue;
                }
                var from = member is FieldInfo f ? f.GetValue(_target) : ((PropertyInfo)member).GetValue(_target);
                _channels.Add((member, from, ConvertTo(prop.Value, from?.GetType() ?? TypeOf(member))));
            }
        }

        private static MemberInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; type != null; type = type.BaseType)
            {
                var property = type.GetProperty(name, flags);
                if (property != null && property.CanWrite)
                    return property;
                var field = type.GetField(name, flags);
                if (field != null)
                    return field;
            }
            return null;
        }

        private static Type TypeOf(MemberInfo member)
        {
            return member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
        }

        private void Set(MemberInfo member, object value)
        {
            if (member is FieldInfo f)
                f.SetValue(_target, value);
            else
                ((PropertyInfo)member).SetValue(_target, value);
        }

        private static bool IsNumber(Type type)
        {
            var code = Type.GetTypeCode(type);
            return !type.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object Lerp(object from, object to, float t)
        {
            switch (from)
            {
                case Vector3 a:
                    return Vector3.Lerp(a, (Vector3)to, t);
                case Vector2 a:
                    var b = (Vector2)to;
                    return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
                case Color c:
                    var d = (Color)to;
                    return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
                case IConvertible _ when IsNumber(from.GetType()):
                    double x = Convert.ToDouble(from), y = Convert.ToDouble(to);
                    return Convert.ChangeType(x + (y - x) * t, from.GetType(), CultureInfo.InvariantCulture);
                default:
                    // Types other than Vector3, Vector2, Color and numbers are not interpolated
                    // here and jump to the end value only when the tween finishes; the real
                    // library tweens more types, such as Quaternion and Rect, through its plugins.
                    return t >= 1f ? to : from;
            }
        }
    }

    /// <summary>Plays its tweens one after another once Play is called.</summary>
    public class Sequence
    {
        private readonly List<Tweener> _tweeners = new List<Tweener>();
        private float _duration;

        /// <summary>
        /// The parameters are ignored here, whereas the real library reads settings such as loops
        /// and callbacks from them.
        /// </summary>
        public Sequence(SequenceParms p)
        {
        }

        /// <summary>Takes the tween out of the running ones into this sequence; returns the sequence's duration.</summary>
        public float Append(IHOTweenComponent twMember)
        {
            var tweener = (Tweener)twMember;
            HOTween.Running.Remove(tweener);
            _tweeners.Add(tweener);
            _duration += tweener.Duration;
            return _duration;
        }

        public void Play()
        {
            HOTween.Start(this);
        }

        internal float Step(float dt)
        {
            while (_tweeners.Count > 0)
            {
                dt = _tweeners[0].Step(dt);
                if (dt < 0f)
                    return -1f;
                _tweeners.RemoveAt(0);
            }
            return dt;
        }

        internal int Kill(Func<Tweener, bool> which)
        {
            var killed = _tweeners.Where(t => !t._killed && which(t)).ToList();
            killed.ForEach(t => t._killed = true);
            return killed.Count;
        }
    }

    public static class HOTween
    {
        internal static readonly List<object> Running = new List<object>();
        private static Ticker _ticker;

        public static void Init()
        {
            Start(null);
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var tweener = new Tweener(target, duration, parms);
            Start(tweener);
            return tweener;
        }

        /// <summary>Kills every tween; returns how many.</summary>
        public static int Kill()
        {
            return Kill(t => true);
        }

        /// <summary>Kills the tweens of that target, in sequences too; returns how many.</summary>
        public static int Kill(object target)
        {
            return Kill(t => ReferenceEquals(t._target, target));
        }

        private static int Kill(Func<Tweener, bool> which)
        {
            int count = 0;
            foreach (var item in Running.ToArray())
            {
                if (item is Sequence sequence)
                    count += sequence.Kill(which);
                else if (item is Tweener tweener && !tweener._killed && which(tweener))
                {
                    tweener._killed = true;
                    Running.Remove(tweener);
                    count++;
                }
            }
            return count;
        }

        // The ticker is a hidden object kept across levels; after an engine reset it is made anew and old tweens dropped.
        internal static void Start(object tween)
        {
            if (!_ticker)
            {
                Running.Clear();
                var go = new GameObject("HOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _ticker = go.AddComponent<Ticker>();
            }
            if (tween != null)
                Running.Add(tween);
        }

        internal static void Step(float dt)
        {
            foreach (var item in Running.ToArray())
            {
                float left = item is Sequence sequence ? sequence.Step(dt) : ((Tweener)item).Step(dt);
                if (left >= 0f)
                    Running.Remove(item);
            }
        }

        internal sealed class Ticker : MonoBehaviour
        {
            private void Update()
            {
                Step(Time.deltaTime);
            }
        }
    }
}
