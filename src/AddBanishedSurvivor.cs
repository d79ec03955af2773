/*
 * Sets the save slot stored under chosenBanishedSurvivor to status 3, which DisplayAllSurvivors
 * lists with the living.
 */
using UnityEngine;

public class AddBanishedSurvivor : MonoBehaviour
{
    public void RejoinBanishedSurvivorToGroup ()
    {
        int saveNum = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("chosenBanishedSurvivor"));
        SecurePlayerPrefs.SetInt("Survivor" + saveNum + "Status", 3);
    }
}
