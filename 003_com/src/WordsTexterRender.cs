using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton that shows a word in the given colour for a while, hides it and then calls back.
/// </summary>
public class WordsTexterRender : MonoBehaviour
{
    public UILabel Label;

    public static WordsTexterRender I { get; private set; }

    private void Awake()
    {
        // The last instance to wake becomes I.
        I = this;
    }

    public void Show(Word word, Color32 color, float duration, Action onComplete)
    {
        if (Label)
        {
            Label.text = word.ToString();
            Label.color = color;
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
