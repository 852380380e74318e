/*
 * Thin static pass-through to Unity PlayerPrefs for checking, reading and writing integer keys and
 * saving them.
 */
using UnityEngine;

public static class PlayerPrefsManager {
    public static bool HasKey(string key) {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// A missing key reads as 0.
    /// </summary>
    public static int GetInt(string key) {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value) {
        PlayerPrefs.SetInt(key, value);
    }

    public static void Save() {
        PlayerPrefs.Save();
    }
}
