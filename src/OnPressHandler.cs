/*
 * Turns paired press callbacks into a single forwarded message. Each OnPress flips an internal
 * flag regardless of its argument. Every second call, starting with the second, sends an
 * argumentless "OnPress" to OnPressObject, which need not have a receiver.
 */
using UnityEngine;

public class OnPressHandler : MonoBehaviour
{
    public GameObject OnPressObject;

    private bool _isPressed;

    void Start ()
	{
	
	}
	
	void Update () {
	
	}

    public void OnPress(bool value)
    {
        // The value parameter is not read, so the forwarding relies on press and release calls
        // alternating.
        _isPressed = !_isPressed;
        if (!_isPressed && OnPressObject)
        {
            OnPressObject.SendMessage("OnPress", SendMessageOptions.DontRequireReceiver);
        }
    }
}
