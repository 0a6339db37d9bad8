// Stand-in for the skinned-mesh combining helper (SkinModel, SkinCombineManager): nothing is drawn, so no mesh is combined.
using System;
using UnityEngine;

/// <summary>A skin prefab's parts, loaded with Resources.Load(path, typeof(SkinModel)).</summary>
public class SkinModel : MonoBehaviour
{
}

public static class SkinCombineManager
{
    /// <summary>Puts the skin on the target's skeleton; a missing skin fails here.</summary>
    public static void SkinCombined(GameObject target, SkinModel skin)
    {
        if (skin == null)
            throw new ArgumentNullException("skin");
    }
}
