// Stand-in for NGUI's widgets, panel, root, camera, anchors and fonts: components that hold what is set; nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Left,
        Center
    }

    public Color color { get; set; } = Color.white;

    public int width { get; set; } = 100;

    public int height { get; set; } = 100;

    public float aspectRatio { get; set; } = 1f;

    public Pivot pivot { get; set; } = Pivot.Center;

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Art has no pixel size here, so the dimensions stay as they are.</summary>
    public void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";

    public UIFont bitmapFont { get; set; }

    public Font trueTypeFont { get; set; }
}

public class UISprite : UIWidget
{
    private float _fillAmount = 1f;

    public string spriteName { get; set; }

    public float fillAmount
    {
        get { return _fillAmount; }
        set { _fillAmount = Math.Clamp(value, 0f, 1f); }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }

    public Shader shader { get; set; }
}

public class UIPanel : MonoBehaviour
{
    private float _alpha = 1f;

    public float alpha
    {
        get { return _alpha; }
        set { _alpha = Math.Clamp(value, 0f, 1f); }
    }

    public int depth { get; set; }
}

public class UIFont : MonoBehaviour
{
}

public class UIAtlas : MonoBehaviour
{
}

/// <summary>
/// UIRoot, UICamera, UIAnchor and UIStretch do nothing in this stub, so nothing scales, anchors or
/// stretches objects or handles input, unlike in NGUI.
/// </summary>
public class UIRoot : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}

public class UIStretch : MonoBehaviour
{
    public Camera uiCamera;
}
