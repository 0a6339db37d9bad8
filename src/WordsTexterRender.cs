using System;
using UnityEngine;

/// <summary>
/// Singleton that shows a word in the given colour for a while, hides it and then calls back.
/// </summary>
public class WordsTexterRender : TimedLabel
{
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
            Label.color = color;
        }
        Show(word.ToString(), duration, onComplete);
    }
}
