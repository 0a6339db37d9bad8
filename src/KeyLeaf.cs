/*
 * Single key whose state is polled from the key controller by Id on each Check: Down on the press
 * frame, Up on the release frame, None otherwise. A press starts a DELAY_CLICK timer whose
 * completion only sets _waitingTimeLeft; a release stops the timer and clears that flag.
 */
using com.VelteRel.Extrapolator;
using System;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// простой ключ.
/// </summary>
public class KeyLeaf : IKey {

    public const float DELAY_CLICK = 0.1f;

    private IKeyController _keyController;

    private Extrapolator _timer;
    private bool _waitingTimeLeft;
    private Action<KeyLeaf> _timeCompletedCallback;

    public KeyLeaf(KeySimple data, IKeyController keyController, Action<KeyLeaf> timeCompletedCallback) {

        Data = data;
        _keyController = keyController;
        _timeCompletedCallback = timeCompletedCallback;
        _timer = new Extrapolator(DELAY_CLICK);
        _timer.OnCompleted += OnCompletedTimerHandler;
    }

    public KeyData Data { get; private set; }
    public KeyState State { get; private set; }
    public KeyState LastState { get; private set; }
    public KeyState PrevState { get; private set; }

    private void OnCompletedTimerHandler() {
        _waitingTimeLeft = true;
    }    

    public void Reset() {

        State = KeyState.None;
        LastState = KeyState.None;
    }

    public void AddKey(IKey key) {


    }

    public void RemoveKey(IKey key) {

 
    }

    /// <summary>
    /// Sets State directly, bypassing polling until the next Check.
    /// </summary>
    public void SetState(KeyState state) {

        State = state;
    }

    public void Update(float dlTime) {
        
        _timer.Update(-dlTime);
    }

    public void Check() {

        if (_keyController.IsKeyDown(Data.Id)) {
            PrevState = State;
            // A press sets LastState to Down and a release leaves it alone, so it shows the last
            // press until Reset; KeyComponent reads LastState to order presses.
            KeyState key = State = PrevState = LastState = KeyState.Down;
            _timer.Start();
        }
        else if (_keyController.IsKeyUp(Data.Id)) {
            KeyState key = PrevState = State = KeyState.Up;
            _waitingTimeLeft = false;
            _timer.Stop();
        }
        else {
            State = KeyState.None;
        }
    }
}
