// Stand-in for NGUI's NGUITools helpers as the game calls them.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume { get; set; } = 1f;

    /// <summary>No sound is played here.</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume = 1f)
    {
        return null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go)
            go.SetActive(state);
    }

    public static void DestroyImmediate(Object obj)
    {
        Object.DestroyImmediate(obj);
    }

    /// <summary>The first component of that type on the object or up its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (var t = go ? go.transform : null; t != null; t = t.parent)
        {
            var found = t.GetComponent<T>();
            if (found)
                return found;
        }
        return null;
    }

    /// <summary>An enabled, active camera on an object of that layer (cameras here have no culling mask).</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.layer == layer);
    }
}
