/*
 * Loads the language file the first time a text is asked for, and again whenever Init.UserLanguage
 * changes, keeping all its pairs in one dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts from Resources/Languages/&lt;Init.UserLanguage&gt;, one "key=text" a line; an unknown key
/// gives the key.
/// </summary>
public static class LanguageManager {
    private static string _language;
    private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

    public static string getText(TextId id) {
        return getText(id.ToString());
    }

    public static string getText(string key) {
        if (_language != Init.UserLanguage) {
            _language = Init.UserLanguage;
            Texts.Clear();
            foreach (var line in Resources.Load<TextAsset>("Languages/" + _language).text.Split('\n')) {
                // The split is at the first '=', so texts may contain '='; lines without one or
                // starting with one are skipped. Example: "Hi=a=b" stores key "Hi" with text
                // "a=b".
                int split = line.IndexOf('=');
                if (split > 0)
                    Texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
            }
        }

        string text;
        return Texts.TryGetValue(key, out text) ? text : key;
    }
}
