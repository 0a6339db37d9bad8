/*
 * Mirrors a 0-to-1 FillAmount onto a sprite's fill and enables the button only when the value is
 * exactly 1.
 */
using UnityEngine;
using Holoville.HOTween;

public class FireballButton : HasParameter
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
            SetFillAmount(_fillAmount);

            // The comparison is exact, so a value such as 0.99 keeps the button disabled.
            IsEnabled(_fillAmount == 1);
        }
    }
 
    public void SetFillAmount(float value)
    {
        if(ButtonSprite)
        {
            ButtonSprite.fillAmount = value;
        }
    }

    public void IsEnabled(bool value)
    {
        if(Button)
        {
            Button.isEnabled = value;
        }
    }
}
