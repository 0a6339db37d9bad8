using System;
using System.Collections;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

/// <summary>
/// Singleton banner naming the phase that starts; it hides itself after the given time and then
/// calls back.
/// </summary>
public class PhaseRenderer : MonoBehaviour
{
    public UILabel Label;

    public static PhaseRenderer I { get; private set; }

    private void Awake()
    {
        // The last instance to wake becomes I.
        I = this;
    }

    public void Show(PhaseType phase, float duration, Action onComplete)
    {
        if (Label)
        {
            Label.text = phase.ToString();
            Label.gameObject.SetActive(true);
        }
        StartCoroutine(HideByTime(duration, onComplete));
    }

    private IEnumerator HideByTime(float duration, Action onComplete)
    {
        yield return new WaitForSeconds(duration);
        if (Label)
        {
            Label.gameObject.SetActive(false);
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
