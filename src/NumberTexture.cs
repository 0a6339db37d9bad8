/*
 * Draws a non-negative integer in a fixed row of digit sprites, padded with leading zeros. Awake
 * sets the default colour from ColorsCollection.I and shows 0. SetValue hides all digits, then
 * colours and names the sprites that make up the number.
 */
using UnityEngine;


public class NumberTexture : MonoBehaviour
{
    public UISprite[] Numbers;
    public Color32 Color;

    private void Awake()
    {
        // ColorsCollection.I must exist before this Awake runs.
        Color = ColorsCollection.I.Red;
        SetValue(0);
    }

    void Update () {
	
	}

    public void SetColor(Color32 color)
    {
        this.Color = color;
        for (int i = 0; i < Numbers.Length; i++)
        {
            Numbers[i].color = color;
        }
    }

    public void Hide()
    {
        for (int i = 0; i < Numbers.Length; i++)
        {
            // Hiding makes the digits transparent instead of disabling them, so SetValue can
            // reveal them by colour alone.
            Numbers[i].color = new Color(1.0f, 1.0f, 1.0f, .0f);
        }
    }

    public void SetValue(int value)
    {
        Hide();
        if (Numbers.Length > 0)
        {
            var s = value.ToString();
            if (value >= 0)
            {
                // Pads with zeros to the slot count: with three slots, 7 becomes "007". The loop
                // adds one zero per missing digit beyond the first.
                if (s.Length < Numbers.Length)
                {
                    var s1 = "0";
                    for (int i = 0; i < Mathf.Abs(s.Length - Numbers.Length) - 1; i++)
                    {
                        s1 += "0";
                    }
                    s = s1 + s;
                }
                // A number with more digits than slots, like 1234 in three slots, is skipped and
                // every digit stays hidden; negative values are skipped the same way.
                if (Numbers.Length >= s.Length)
                {
                    for (int i = 0; i < s.Length; i++)
                    {
                        Numbers[i].color = Color;
                        Numbers[i].spriteName = s[i].ToString();
                    }
                }
            }
        }
    }
}
