/// <summary>
/// Основа для описания данных для ключей.
/// </summary>
public abstract class KeyData {

    /// <summary>
    /// Identifier that filters and handlers compare against, such as "breaker" or "defence".
    /// </summary>
    public readonly string Id;
    public readonly KeyType Type;
    /// <summary>
    /// Name passed to the command factory when the key fires.
    /// </summary>
    public readonly string Command;

    public KeyData(KeyType type, string id, string command) {

        Id = id;
        Type = type;
        Command = command;
    }

    public override string ToString() {
        return "Key Id: " + Id + " Type: " + Type;
    }

    public enum KeyType {
        Simple,
        Composite
    }
}

/// <summary>
/// Single physical key; InputKeyController gives Key to Unity's Input.
/// </summary>
public sealed class KeySimple : KeyData {

    public readonly string Key;

    public KeySimple(string id, string key, string command) :
        base(KeyType.Simple, id, command) {

        Key = key;
    }

    public override string ToString() {
        return base.ToString() + " Key: " + Key;
    }
}

public sealed class KeyComposite : KeyData {

    /// <summary>
    /// Ids of the simple keys that make up the composite.
    /// </summary>
    public readonly string[] Keys;

    public KeyComposite(string id, string[] keys, string command) :
        base(KeyType.Composite, id, command) {

        Keys = keys;
    }

    /// <summary>
    /// Builds a bracketed list, for example Keys {"a","b"} gives "[a, b]"; an empty array leaves
    /// only "[".
    /// </summary>
    public override string ToString() {

        string s = "[";
        for (int i = 0; i < Keys.Length; i++) {
            s += Keys[i] + (i < Keys.Length - 1 ? ", " : "]");
        }

        return base.ToString() + " SimpleKeys: " + s;
    }
}
