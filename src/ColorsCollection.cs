/*
 * Lazily created singleton holding fixed, fully opaque RGBA colours: red, green, blue and a bright
 * green glow.
 */
using UnityEngine;

public class ColorsCollection
{
    private static ColorsCollection _i;

    public readonly Color32 Red;
    public readonly Color32 Green;
    public readonly Color32 Blue;
    public readonly Color32 GreenGlow;

    private ColorsCollection()
    {
        this.Red = new Color32(218, 70, 55, 255);
        this.Green = new Color32(0, 168, 49, 255);
        this.Blue = new Color32(28, 172, 255, 255);
        this.GreenGlow = new Color32(53, 255, 105, 255);
    }

    public static ColorsCollection I
    {
        get
        {
            // Created on the first read of I. The private constructor stops other code from making
            // more instances.
            if (_i == null)
            {
                _i = new ColorsCollection();
            }
            return _i;
        }
    }
}
