/*
 * Keeps a map from each target to the texture it was given, so that loading into a target or
 * unloading it can tell whether the old texture is still shown elsewhere before freeing it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lazy singleton that puts textures from Resources on UI textures by name; a texture is unloaded
/// once no target shows it.
/// </summary>
public class UITexturesManager
{
    private static UITexturesManager _instance;
    private readonly Dictionary<UITexture, Texture> _loaded = new Dictionary<UITexture, Texture>();

    public static UITexturesManager I
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UITexturesManager();
            }
            return _instance;
        }
    }

    public void Load(string textureName, UITexture target)
    {
        Load(textureName, target, false);
    }

    public void Load(string textureName, UITexture target, bool makePixelPerfect)
    {
        // Releasing the target's previous texture first keeps the map at one entry per target.
        Unload(target);
        Texture texture = (Texture)Resources.Load(textureName, typeof(Texture));
        target.mainTexture = texture;
        _loaded[target] = texture;
        if (makePixelPerfect)
        {
            target.MakePixelPerfect();
        }
    }

    public void Unload(UITexture target)
    {
        Texture texture;
        if (ReferenceEquals(target, null) || !_loaded.TryGetValue(target, out texture))
        {
            return;
        }
        _loaded.Remove(target);
        target.mainTexture = null;
        // The asset is unloaded only when no other target maps to it; with two targets on one
        // texture, unloading the first keeps it and unloading the second frees it.
        if (texture != null && !_loaded.ContainsValue(texture))
        {
            Resources.UnloadAsset(texture);
        }
    }
}
