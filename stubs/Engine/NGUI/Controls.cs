// Stand-in for NGUI's controls (button, input, slider, scroll bar, toggle, grid, scroll view, spring panel, draggable camera).
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    private string _normalSprite;

    public bool isEnabled { get; set; } = true;

    /// <summary>Also shown at once by the sprite on this object, if any.</summary>
    public string normalSprite
    {
        get { return _normalSprite; }
        set
        {
            _normalSprite = value;
            var sprite = GetComponent<UISprite>();
            if (sprite)
                sprite.spriteName = value;
        }
    }

    /// <summary>Stand-in only, for the host and tests: a tap on an enabled button sends OnClick to its object, as NGUI's camera does.</summary>
    public void Click()
    {
        if (isEnabled && enabled)
            gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}

public class UIInput : MonoBehaviour
{
    public enum InputType
    {
        Standard,
        Password
    }

    public enum Validation
    {
        None
    }

    public string value { get; set; } = "";

    public string defaultText { get; set; } = "";

    public InputType inputType { get; set; }

    public Validation validation { get; set; }

    /// <summary>Whether the field has the keyboard focus; the host sets it.</summary>
    public bool isSelected { get; set; }
}

public class UISlider : MonoBehaviour
{
    private float _value = 1f;

    public float value
    {
        get { return _value; }
        set { _value = Math.Clamp(value, 0f, 1f); }
    }
}

public class UIScrollBar : UISlider
{
}

public class UIToggle : MonoBehaviour
{
    public bool value { get; set; }
}

/// <summary>Lays its active children out in cells, in child order, from its origin rightwards or downwards.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement { get; set; }

    public float cellWidth { get; set; } = 200f;

    public float cellHeight { get; set; } = 200f;

    public bool repositionNow { get; set; }

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (repositionNow)
            Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
                continue;
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * i, 0f, z) : new Vector3(0f, -cellHeight * i, z);
            i++;
        }
    }
}

/// <summary>Its position is its transform's; ResetPosition goes back to where it was when it woke.</summary>
public class UIScrollView : MonoBehaviour
{
    private Vector3 _origin;

    private void Awake()
    {
        _origin = transform.localPosition;
    }

    public void MoveRelative(Vector3 v)
    {
        transform.localPosition += v;
    }

    public void ResetPosition()
    {
        transform.localPosition = _origin;
    }
}

/// <summary>Springs its object's local position to the target, faster with more strength, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
    private Vector3 _target;
    private float _strength;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        spring._target = pos;
        spring._strength = strength;
        spring.enabled = true;
        return spring;
    }

    private void Update()
    {
        var position = Vector3.Lerp(transform.localPosition, _target, 1f - (float)Math.Exp(-_strength * Time.deltaTime));
        if (Vector3.Distance(position, _target) < 0.01f)
        {
            position = _target;
            enabled = false;
        }
        transform.localPosition = position;
    }
}

public class UIDraggableCamera : MonoBehaviour
{
    public Vector2 scale { get; set; }
}
