/*
 * Holds the press status of one on-screen button, registers it with ScreenKeyController under its
 * KeyCode, and each frame runs a chain of handlers that update the button.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class ScreenKey : MonoBehaviour {
    public GameObject ButtonBody;
    public KeyState Status { get; private set; }
    public string KeyCode;

    private IScreenKeyHandler _handler;

    private void Awake() {
        // The last wrapper built is asked first: breaker, then fireball, then throw, ending in a
        // handler that does nothing.
        _handler = new ScreenKeyHandlerCore();
        _handler = new ScreenKeyThrowHandler( _handler );
        _handler = new ScreenKeyFireballHandler( _handler );
        _handler = new ScreenKeyBreakeHandler( _handler );

        ScreenKeyController.RegisterKey( this );
    }

    public void OnPress( bool value ) {
        // The status stays until ResetStatus, which the controller calls for every key.
        Status = value ? KeyState.Down : KeyState.Up;
    }

    public void ResetStatus() {
        Status = KeyState.None;
    }

    private void Update() {
        _handler.Handle( this );
    }
}
