/*
 * Builds on the base window factory with NGUI-specific steps: it finds a camera in the parents
 * and, after creating each window, assigns that camera to every UIStretch and UIAnchor below it.
 */
using UnityEngine;

[AddComponentMenu("NGUI Game/Windows/Windows Factory")]
public class NGUIWindowsFactory : UiWindowsFactory {
    public NGUIWindowsFactory() : base(new NGUIWindowsReposition())
    {
        
    }

    protected override void SetCamera()
    {
        // A camera assigned beforehand is kept, and the parent search only fills in a missing one.
        if (Camera == null)
        {
            Camera = NGUITools.FindInParents<Camera>(gameObject);
        }
    }

    /// <summary>
    /// Recurses through every descendant, not only direct children, so deeply nested anchors get
    /// the camera too.
    /// </summary>
    private void SetCameraInChildren(Transform parent)
    {
        if (parent != null)
        {
            foreach (Transform t in parent)
            {
                if (t.gameObject.GetComponent<UIStretch>())
                {
                    t.gameObject.GetComponent<UIStretch>().uiCamera = Camera;
                }

                if (t.gameObject.GetComponent<UIAnchor>())
                {
                    t.gameObject.GetComponent<UIAnchor>().uiCamera = Camera;
                }
                SetCameraInChildren(t);
            }
        }
    }

    protected override T CreateWindow<T>()
    {
        var window = base.CreateWindow<T>();
       
        // Unity's bool conversion is false for a missing or destroyed object, so the camera is not
        // passed on in that case.
        if(window)
        {
            SetCameraInChildren(window.transform);
        }

        return window;
    }

    protected override void SetActive(GameObject go, bool active)
    {
        NGUITools.SetActive(go, active);
    }
}
