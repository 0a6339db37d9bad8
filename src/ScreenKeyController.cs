/*
 * Keeps one static registry of on-screen keys by KeyCode, shared by every controller instance, and
 * answers press queries from it. ScreenKey instances register themselves on Awake. KeysManager
 * reads statuses through the IKeyController members and calls ResetStatusKeys at the end of each
 * Check, so a Down or Up status lasts until then.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

public class ScreenKeyController : IKeyController {
    private static Dictionary<string, ScreenKey> _keys = new Dictionary<string, ScreenKey>();

    public static void RegisterKey( ScreenKey key ) {
        if ( key == null )
        {
            return;
        }

        // A later key with the same KeyCode replaces the earlier one.
        if ( !_keys.ContainsKey( key.KeyCode ) )
        {
            _keys.Add( key.KeyCode, key );
        }
        else
        {
            _keys[key.KeyCode] = key;
        }
    }

    public bool IsAnyKey {
        get {
            foreach ( KeyValuePair<string, ScreenKey> pair in _keys )
            {
                if ( pair.Value.Status == KeyState.Down )
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsAnyKeyDown {
        get {
            foreach ( KeyValuePair<string, ScreenKey> pair in _keys )
            {
                if ( pair.Value.Status == KeyState.Down )
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsKey( string keyName ) {
        // Unlike IsKeyDown, a match consumes the press by resetting the status, so a second call
        // returns false until the button is pressed again.
        ScreenKey key = GetKey( keyName, KeyState.Down );
        if ( key != null )
        {
            key.ResetStatus();
            return true;
        }

        return false;
    }

    public bool IsKeyDown( string keyName ) {
        ScreenKey key = GetKey( keyName, KeyState.Down );
        if ( key != null )
        {
            return true;
        }

        return false;
    }

    public bool IsKeyUp( string keyName ) {
        ScreenKey key = GetKey( keyName, KeyState.Up );
        if ( key != null )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Сбросить состояния всех клавишь. Состояния не меняется в следствии других причин.
    /// </summary>
    public void ResetStatusKeys() {
        foreach ( KeyValuePair<string, ScreenKey> pair in _keys )
        {
            pair.Value.ResetStatus();
        }
    }

    /// <summary>
    /// Scans every entry and needs both the code and the current status to match; returns null
    /// otherwise.
    /// </summary>
    private ScreenKey GetKey( string name, KeyState state ) {
        foreach ( KeyValuePair<string, ScreenKey> pair in _keys )
        {
            if ( pair.Value.KeyCode == name && pair.Value.Status == state )
            {
                return pair.Value;
            }
        }

        return null;
    }
}
