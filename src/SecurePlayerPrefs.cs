using System.Globalization;
using UnityEngine;

/// <summary>
/// Saved values, kept in PlayerPrefs as invariant text, so a value set as one type reads back as
/// another: SetInt 7 reads 7 with GetFloat, and a float 4 reads 4 with GetInt. A key never set
/// reads 0, or "".
/// </summary>
public static class SecurePlayerPrefs
{
    public static float GetFloat(string key)
    {
        string text = PlayerPrefs.GetString(key);
        return text == "" ? 0f : float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static int GetInt(string key)
    {
        return (int)GetFloat(key);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
