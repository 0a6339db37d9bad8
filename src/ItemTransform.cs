/*
 * Immutable placement of an item: position, Euler rotation and scale. The string constructor
 * parses each vector from text of the form "x;y;z".
 */
using System.Globalization;
using UnityEngine;

public class ItemTransform
{
    public readonly Vector3 itemPosition;
    public readonly Vector3 itemRotation;
    public readonly Vector3 itemScale;

    public ItemTransform(string posText, string rotext, string scatext)
    {
        // For example, "0.5;1;-2" gives (0.5, 1, −2). Fewer than three parts throws
        // IndexOutOfRangeException, and extra parts are ignored.
        string[] posA = posText.Split(new char[] { ';' });
        // Invariant culture makes '.' the decimal separator on every device locale.
        itemPosition = new Vector3(float.Parse(posA[0], CultureInfo.InvariantCulture), float.Parse(posA[1], CultureInfo.InvariantCulture), float.Parse(posA[2], CultureInfo.InvariantCulture));
        string[] rotA = rotext.Split(new char[] { ';' });
        itemRotation = new Vector3(float.Parse(rotA[0], CultureInfo.InvariantCulture), float.Parse(rotA[1], CultureInfo.InvariantCulture), float.Parse(rotA[2], CultureInfo.InvariantCulture));
        string[] scaA = scatext.Split(new char[] { ';' });
        itemScale = new Vector3(float.Parse(scaA[0], CultureInfo.InvariantCulture), float.Parse(scaA[1], CultureInfo.InvariantCulture), float.Parse(scaA[2], CultureInfo.InvariantCulture));
    }

    public ItemTransform(Vector3 iPo, Vector3 iRo, Vector3 iSc)
    {
        itemPosition = iPo;
        itemRotation = iRo;
        itemScale = iSc;
    }
}
