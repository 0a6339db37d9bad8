/*
 * Language buttons: each Set method switches the language through the scene's LocaleLoader and
 * then loads the Authorization scene.
 */
using UnityEngine;

public class LocaleSelector : MonoBehaviour
{

    public void Select(LanguageType languageType)
    {
        // Needs a LocaleLoader in the scene; the language is stored under the enum value's name.
        FindObjectOfType<LocaleLoader>().CurrentLanguage = languageType.ToString();
    }

    public void SetRussian()
    {
        this.Select(LanguageType.Russian);
        LoadAuthorization();
    }

    public void SetEnglish()
    {
        this.Select(LanguageType.English);
        LoadAuthorization();
    }

    public void SetChina()
    {
        this.Select(LanguageType.China);
        LoadAuthorization();
    }

    private void LoadAuthorization()
    {
        // Loading happens after the language change, so the Authorization scene opens in the
        // chosen language.
        Application.LoadLevel("Authorization");
    }
}
