// Stand-in for the Unity engine's animation and audio: Animator keeps its state and parameters; nothing is played.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }

    public struct AnimationInfo
    {
        internal AnimationInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }
    }

    public struct AnimatorStateInfo
    {
        private readonly string _state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            _state = state;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        /// <summary>States carry no tags here other than their own name.</summary>
        public bool IsTag(string tag)
        {
            return _state == tag;
        }
    }

    /// <summary>
    /// Play and CrossFade set the current state; its normalized time grows by speed per second of game time.
    /// The parameters are only stored.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private string _state = "";
        private float _normalizedTime;
        private float _updatedAt;
        private float _speed = 1f;

        public float speed
        {
            get { return _speed; }
            set
            {
                Advance();
                _speed = value;
            }
        }

        private void Advance()
        {
            _normalizedTime += (Time.time - _updatedAt) * _speed;
            _updatedAt = Time.time;
        }

        public void Play(string stateName)
        {
            _state = stateName;
            _normalizedTime = 0f;
            _updatedAt = Time.time;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Advance();
            return new AnimatorStateInfo(_state, _normalizedTime);
        }

        /// <summary>One clip, named after the current state.</summary>
        public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex)
        {
            return new[] { new AnimationInfo(new AnimationClip { name = _state }) };
        }

        public void SetBool(string name, bool value)
        {
            _parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            _parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            return _parameters.TryGetValue(name, out var value) && value is int i ? i : 0;
        }
    }

    /// <summary>Holds no clips: Play finds nothing to play, as the engine does for an empty Animation.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> _states = new List<AnimationState>();

        public bool isPlaying
        {
            get { return false; }
        }

        public bool Play()
        {
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            return _states.GetEnumerator();
        }
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public class AudioClip : Object
    {
        public float length
        {
            get { return 0f; }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public float pitch { get; set; } = 1f;

        public float time { get; set; }

        public float volume { get; set; } = 1f;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
