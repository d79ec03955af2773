/*
 * Sets status 10 for the slot found by rounding the float stored under chosenBanishedSurvivor.
 */
using UnityEngine;

public class KilledBanishedSurvivor : MonoBehaviour
{
    public void KillBanishedSurvivor ()
    {
        int saveNum = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("chosenBanishedSurvivor"));
        SecurePlayerPrefs.SetInt("Survivor" + saveNum + "Status", 10);
    }
}
