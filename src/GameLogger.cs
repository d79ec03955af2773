using UnityEngine;

/// <summary>
/// The game log, saved with SecurePlayerPrefs under "gameLog_" and the target's name.
/// </summary>
public class GameLogger : MonoBehaviour
{
    public static GameLogger instance;

    public enum E_SubLogTarget
    {
        mainLog
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Appends the text to the target's log as one line.
    /// </summary>
    public void addGameLog(string text, E_SubLogTarget target = E_SubLogTarget.mainLog)
    {
        string key = "gameLog_" + target;
        SecurePlayerPrefs.SetString(key, SecurePlayerPrefs.GetString(key) + text + "\n");
    }
}
