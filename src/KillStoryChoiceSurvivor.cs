/*
 * Each method reads a save slot from storyChoice1 or storyChoice2 and sets that slot's status to
 * 10, which DisplayAllSurvivors lists as dead.
 */
using UnityEngine;

public class KillStoryChoiceSurvivor : MonoBehaviour
{
    public void KillStoryChoice1()
    {
        int saveNum = SecurePlayerPrefs.GetInt("storyChoice1");
        SecurePlayerPrefs.SetInt("Survivor" + saveNum + "Status", 10);
    }

    public void KillStoryChoice2()
    {
        int saveNum = SecurePlayerPrefs.GetInt("storyChoice2");
        SecurePlayerPrefs.SetInt("Survivor" + saveNum + "Status", 10);
    }
}
