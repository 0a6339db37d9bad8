using UnityEngine;

/// <summary>
/// A tutorial hint shown on a screen.
/// </summary>
public class TutorialViewStep : MonoBehaviour
{
    public UILabel Hint;

    public string HintText
    {
        set
        {
            if (Hint)
            {
                Hint.text = value;
            }
        }
    }
}
