using UnityEngine;

/// <summary>
/// Lets UI events unlock the selected achievement or set its counter. Both calls do nothing when no
/// AchievementsScript instance exists, so they can be wired up in scenes that lack one.
/// </summary>
public class addAchievement : MonoBehaviour
{
    /// <summary>
    /// The achievement type.
    /// </summary>
    public AchievementsScript.achievementTyp achievement;

    /// <summary>
    /// Adds required achievement.
    /// </summary>
    public void add_Achievement()
    {
        // If there is an instance to work with.
        if (AchievementsScript.instance != null)
        {
            // Add the achievement.
            AchievementsScript.instance.addAchievement(achievement);
        }
    }

    /// <summary>
    /// Sets the counter for a repeatable achievement.
    /// </summary>
    /// <param name="newAchievementCounter">New value for the achievement counter.</param>
    public void set_AchievementCounter(int newAchievementCounter)
    {
        // If there is an instance to work with.
        if (AchievementsScript.instance != null)
        {
            // Set the achievement counter.
            AchievementsScript.instance.setAchievementCounter(achievement, newAchievementCounter);
        }
    }
}
