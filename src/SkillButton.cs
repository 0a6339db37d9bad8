using UnityEngine;

/// <summary>
/// On-screen skill button: its sprite fills from 0 to 1 while the skill cools down.
/// </summary>
public class SkillButton : MonoBehaviour
{
    public UISprite ButtonSprite;
    public UIButton Button;
    private float _fillAmount = 1f;

    public float FillAmount
    {
        get
        {
            return _fillAmount;
        }
        set
        {
            _fillAmount = value;
            if (ButtonSprite)
            {
                ButtonSprite.fillAmount = value;
            }
        }
    }

    public void IsActiveted(bool value)
    {
        if (Button)
        {
            Button.isEnabled = value;
        }
    }
}
