/*
 * Composite key that turns presses of its child keys into one combined press. Check buffers
 * children in the order they go Down, and reports Down once every child is buffered. The first
 * buffered press starts a DelayCombo timer. If that timer completes before the set is full, the
 * buffer is dropped, State returns to None and the callback given to the constructor is told.
 */
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Составной ключ.
/// </summary>
public class KeyComponent : IKey
{

    /// <summary>
    /// Time window, passed to the Extrapolator, in which the remaining children must follow the
    /// first buffered press.
    /// </summary>
    public const float DelayCombo = 0.1f;
    public const float TimeWaitingNextClick = 0.05f;

    public enum KeysPressingType
    {
        None,
        StepByStep,
        Simultaneously
    }

    private List<IKey> _keys;
    /// <summary>
    /// Children already pressed in the current attempt, in press order; it is cleared on success,
    /// on timeout and by Reset.
    /// </summary>
    private List<IKey> _buffer = new List<IKey>();
    private Extrapolator _timer, _timerWatingNextClick;
    private Action<IKey> _callback;
    private float _lastTime;

    public KeyComponent(KeyComposite data, Action<IKey> callback)
    {

        Data = data;
        _keys = new List<IKey>();
        _callback = callback;
        _timer = new Extrapolator(DelayCombo);
        _timer.OnCompleted += OnCompletedTimerHandler;
        _timerWatingNextClick = new Extrapolator(TimeWaitingNextClick);
        _timerWatingNextClick.OnCompleted += OnCompletedTimerHandler;
    }

    public KeyData Data { get; private set; }
    public KeyState State { get; private set; }
    public KeyState LastState { get; private set; }
    public KeyState PrevState { get; private set; }
    public KeysPressingType PressingType { get; private set; }

    /// <summary>
    /// Both timers call this, so either one abandons the current attempt and notifies the owner.
    /// </summary>
    private void OnCompletedTimerHandler()
    {

        _buffer.Clear();
        _timer.Stop();
        State = KeyState.None;

        if (_callback != null)
        {
            _callback(this);
        }
    }

    public void Update(float dlTime)
    {

        // Both timers are advanced by passing the elapsed time negated.
        _timer.Update(-dlTime);
        _timerWatingNextClick.Update(-dlTime);
    }

    public void Check()
    {
        bool allowTime = false;
        for (int i = 0; i < _keys.Count; i++)
        {

            IKey key = _keys[i];

            // Buffered children are skipped, so a held key is not counted twice.
            if (_buffer.Contains(key))
            {
                continue;
            }

            bool complete = false;

            if (complete == false)
            {

                if (key.State == KeyState.Down || (key.State == KeyState.Down && Math.Abs(_buffer.Count - _keys.Count) == 1))
                {

                    // A child is accepted only as the first press, or when the last buffered
                    // child's LastState is Down, which keeps the presses in order.
                    if (_buffer.Count == 0 || _buffer[_buffer.Count - 1].LastState == KeyState.Down)
                    {

                        allowTime = true;
                        PressingType = KeysPressingType.StepByStep;

                        if (key.State == KeyState.Down)
                        {

                            _buffer.Add(key);
                            _timer.Start();

                            KeyState state = KeyState.Waiting;
                            LastState = state;
                            State = state;
                        }
                        else if (key.State == KeyState.Down && Math.Abs(_buffer.Count - _keys.Count) == 1)
                        {

                            _timer.Stop();
                            _buffer.Clear();

                            KeyState state = KeyState.Down;
                            LastState = state;
                            State = state;
                            return;
                        }
                    }
                }
            }
        }


        // Example with children A and B: a pass where A is Down buffers A and leaves State
        // Waiting; a later pass where B is Down makes the count 2 of 2 with a key added, so State
        // becomes Down. With no children both counts are zero, and allowTime stops that from
        // reporting Down.
        if (_buffer.Count == _keys.Count && allowTime)
        {

            _timer.Stop();
            _buffer.Clear();

            State = KeyState.Down;
        }
        else
        {

            // A partly filled buffer keeps the key Waiting for the remaining children.
            State = (_buffer.Count == 0) ? KeyState.None : KeyState.Waiting;
        }
    }

    private void ResetChild()
    {

        for (int i = 0; i < _keys.Count; i++)
        {
            _keys[i].Reset();
        }
    }

    /// <summary>
    /// Clears the attempt and both timers; the child keys keep their own states.
    /// </summary>
    public void Reset()
    {

        _buffer.Clear();
        _timer.Stop();
        _timerWatingNextClick.Stop();
        State = LastState = KeyState.None;
    }

    public void AddKey(IKey key)
    {

        // Null and duplicate children are ignored, so each child appears at most once.
        if (key == null || _keys.Contains(key) == true)
        {
            return;
        }

        _keys.Add(key);
    }

    public void RemoveKey(IKey key)
    {

        if (key == null || _keys.Contains(key) == false)
        {
            return;
        }

        _keys.Remove(key);
    }

    public void SetState(KeyState state)
    {

    }
}
