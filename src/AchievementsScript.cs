/*
 * Stores achievements as saved flags: addAchievement writes 1 and setAchievementCounter writes a
 * count under the same key plus "_counter", reached through the instance set in Awake.
 */
using UnityEngine;

/// <summary>
/// The game's achievements, saved with SecurePlayerPrefs under "achievement_" and their name.
/// </summary>
public class AchievementsScript : MonoBehaviour
{
    public static AchievementsScript instance;

    public enum achievementTyp
    {
        firstLeader,
        survivedTenDays,
        zombieKiller
    }

    void Awake()
    {
        instance = this;
    }

    public void addAchievement(achievementTyp achievement)
    {
        SecurePlayerPrefs.SetInt("achievement_" + achievement, 1);
    }

    public void setAchievementCounter(achievementTyp achievement, int counter)
    {
        // survivedTenDays with 3 writes "3" under "achievement_survivedTenDays_counter".
        SecurePlayerPrefs.SetInt("achievement_" + achievement + "_counter", counter);
    }
}
