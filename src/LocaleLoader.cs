/*
 * Loads the localisation table from a CSV asset at startup and selects the language stored under
 * the PlayerPrefs key "Language". If no language is stored, it falls back to the DefaultLanguage
 * enum's name.
 */
using JetBrains.Annotations;
using UnityEngine;

public class LocaleLoader : MonoBehaviour
{
    public TextAsset LocalesCSV;

    public LanguageType DefaultLanguage = LanguageType.English;

    public string CurrentLanguage
    {
        // Reads and writes the static Localization.language directly, so every localised label
        // sees the change.
        get { return Localization.language; }
        set { Localization.language = value; }
    }

    [UsedImplicitly]
    void Awake()
    {
        Localization.LoadCSV(LocalesCSV);

        this.CurrentLanguage = PlayerPrefs.GetString("Language", this.DefaultLanguage.ToString());
    }

}
