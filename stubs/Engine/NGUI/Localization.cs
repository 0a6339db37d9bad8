// Stand-in for NGUI's Localization: reads the CSV table (first row KEY and the languages) and answers in the chosen language.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    private static readonly Dictionary<string, List<string>> Table = new Dictionary<string, List<string>>();
    private static List<string> _languages = new List<string>();
    private static string _language;
    private static int _column = -1;

    /// <summary>Picks the table's column of that name and keeps the choice in PlayerPrefs "Language"; keys are answered as they are while no column matches.</summary>
    public static string language
    {
        get { return _language; }
        set
        {
            _language = value;
            _column = _languages.IndexOf(value);
            if (value != null)
                PlayerPrefs.SetString("Language", value);
        }
    }

    /// <summary>Replaces the table with the asset's; false if it holds no header row.</summary>
    public static bool LoadCSV(TextAsset asset)
    {
        var rows = asset ? Parse(asset.text) : new List<List<string>>();
        if (rows.Count == 0)
            return false;
        Table.Clear();
        _languages = rows[0].GetRange(1, rows[0].Count - 1);
        for (int i = 1; i < rows.Count; i++)
            Table[rows[i][0]] = rows[i];
        language = _language;
        return true;
    }

    public static bool Exists(string key)
    {
        return Table.ContainsKey(key);
    }

    /// <summary>The text for the key in the current language, or the key itself when there is none.</summary>
    public static string Get(string key)
    {
        return key != null && Table.TryGetValue(key, out var row) && _column >= 0 && _column + 1 < row.Count ? row[_column + 1] : key;
    }

    // Fields are split on commas; a quoted field may hold commas, line breaks and "" for a quote. Blank lines are skipped.
    private static List<List<string>> Parse(string text)
    {
        var rows = new List<List<string>>();
        var row = new List<string>();
        var field = new StringBuilder();
        bool quoted = false;
        void EndRow()
        {
            row.Add(field.ToString());
            field.Clear();
            if (row.Count > 1 || row[0].Length > 0)
                rows.Add(row);
            row = new List<string>();
        }
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                if (c != '"')
                    field.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"')
                    field.Append(text[++i]);
                else
                    quoted = false;
            }
            else if (c == '"')
                quoted = true;
            else if (c == ',')
            {
                row.Add(field.ToString());
                field.Clear();
            }
            else if (c == '\n' || c == '\r')
            {
                if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    i++;
                EndRow();
            }
            else
                field.Append(c);
        }
        EndRow();
        return rows;
    }
}
