/*
 * On Start, gives the material of this object's renderer and every child renderer the render queue
 * set in the inspector.
 */
using UnityEngine;

public class RenderQueueSet : MonoBehaviour
{
    public int renderQueue;
    private Renderer[] _renderers;

    private void Start()
    {
        _renderers = GetComponentsInChildren<Renderer>();

        foreach (var renderer1 in _renderers)
        {
            // Reading material gives each renderer its own material copy, so the shared material
            // asset keeps its original queue.
            renderer1.material.renderQueue = renderQueue;
        }
    }
}
