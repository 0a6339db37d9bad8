using UnityEngine;

/// <summary>
/// One swipe of a combo: an arrow turned to its direction, with marks for a reverse swipe and for
/// a swipe still hidden behind a question mark.
/// </summary>
public class SwipeIcon : MonoBehaviour
{
    public enum SwipeIconDirection
    {
        Up,
        Down,
        Left,
        Right
    }

    public UISprite Arrow;
    public GameObject ReverseMark;
    public GameObject QuestionMark;
    public UILabel Number;
    public Color InactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    private Color _activeColor = Color.white;
    private bool _isQuestion;

    public SwipeIconDirection Direction
    {
        set
        {
            float angle = value == SwipeIconDirection.Up ? 0f : value == SwipeIconDirection.Left ? 90f : value == SwipeIconDirection.Down ? 180f : 270f;
            if (Arrow)
            {
                Arrow.transform.localEulerAngles = new Vector3(0f, 0f, angle);
            }
        }
    }

    public bool IsReverse
    {
        set
        {
            if (ReverseMark)
            {
                ReverseMark.SetActive(value);
            }
        }
    }

    public bool IsQuestion
    {
        get
        {
            return _isQuestion;
        }
        set
        {
            _isQuestion = value;
            if (QuestionMark)
            {
                QuestionMark.SetActive(value);
            }
            if (Arrow)
            {
                Arrow.gameObject.SetActive(!value);
            }
        }
    }

    public Color ActiveColor
    {
        set { _activeColor = value; }
    }

    /// <summary>
    /// Marks the icon as entered, numbered by its place in the combo (index 0 shows 1).
    /// </summary>
    public void Select(int index)
    {
        Active();
        if (Number)
        {
            Number.text = (index + 1).ToString();
        }
    }

    public void Unselect()
    {
        if (Number)
        {
            Number.text = string.Empty;
        }
    }

    public void Active()
    {
        SetColor(_activeColor);
    }

    public void Deactive()
    {
        SetColor(InactiveColor);
    }

    /// <summary>
    /// Full white, brighter than the active color, to point at the swipe to start with.
    /// </summary>
    public void LightUp()
    {
        SetColor(Color.white);
    }

    private void SetColor(Color color)
    {
        if (Arrow)
        {
            Arrow.color = color;
        }
    }
}
