/*
 * Reads keyboard state through Unity's Input class for the keys given as KeyData entries, looking
 * each one up by Id. Each query first checks that the Id is registered, then maps it to the
 * KeySimple key name and asks Input whether that key is held, pressed or released this frame.
 */
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Считывания нажатия с клавиатуры.
/// </summary>
public class InputKeyController : IKeyController {

    private List<KeyData> _keys;

    public InputKeyController(params KeyData[] keys) {

        _keys = new List<KeyData>();
        _keys.AddRange(keys);
    }

    private string GetKey(string name) {

        // Only KeySimple entries carry a key name, so a composite or unknown Id yields an empty
        // string.
        KeySimple key = _keys.Find(c => c.Id == name) as KeySimple;
        return key != null ? key.Key : string.Empty;
    }

    private bool HasKey(string name) {

        return _keys.Find(c => c.Id == name) != null;
    }

    public bool IsAnyKey {
        get { return Input.anyKey; }
    }

    public bool IsAnyKeyDown {
        get { return Input.anyKeyDown; }
    }

    public bool IsKey(string keyName) {

        return HasKey(keyName) && Input.GetKey(GetKey(keyName));
    }

    public bool IsKeyDown(string keyName) {

        return HasKey(keyName) && Input.GetKeyDown(GetKey(keyName));
    }

    public bool IsKeyUp(string keyName) {

        return HasKey(keyName) && Input.GetKeyUp(GetKey(keyName));
    }

    public void ResetStatusKeys() {
    }
}
