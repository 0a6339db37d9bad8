using UnityEngine;

/// <summary>
/// Singleton panel of the fighter's skill buttons; the round handlers hide it between phases.
/// </summary>
public class SkillsPanel : MonoBehaviour
{
    public static SkillsPanel I { get; private set; }

    private void Awake()
    {
        // The last instance to wake becomes I.
        I = this;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
