using System;
using UnityEngine;

/// <summary>
/// Game texts from NGUI's Localization table, read from Resources/Localization unless a LocaleLoader
/// has loaded a table and chosen the language already; also the fonts of the current language.
/// </summary>
public static class LocalizationManager
{
    private const string TABLE_PATH = "Localization";

    public static readonly LangNode langNode = new LangNode();

    public static bool isTrueTypeFont;

    public static LanguageName Language
    {
        get
        {
            Load();
            return (LanguageName)Enum.Parse(typeof(LanguageName), Localization.language);
        }
    }

    /// <summary>
    /// The text of the key in the current language; the key itself when the table has none.
    /// </summary>
    public static string Text(string key)
    {
        Load();
        return Localization.Get(key);
    }

    /// <summary>
    /// The texture of that name under Resources, or null when there is none.
    /// </summary>
    public static Texture GetTexture(string name)
    {
        return Resources.Load(name, typeof(Texture)) as Texture;
    }

    private static void Load()
    {
        if (Localization.language != null)
        {
            return;
        }
        Localization.LoadCSV(Resources.Load(TABLE_PATH, typeof(TextAsset)) as TextAsset);
        Localization.language = LanguageName.English.ToString();
    }
}
