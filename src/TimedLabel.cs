using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A label shown for a while; it hides itself after the given time and then calls back.
/// </summary>
public abstract class TimedLabel : MonoBehaviour
{
    public UILabel Label;

    protected void Show(string text, float duration, Action onComplete)
    {
        if (Label)
        {
            Label.text = text;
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
