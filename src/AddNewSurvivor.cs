/*
 * Sets status 2 on a run of survivor slots starting at the saved unlocked count.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddNewSurvivor : MonoBehaviour
{
    [Header("Number of New Survivors to Add")]
    [Range(1,3)]
    public int NumberOfNewSurvivorsToAdd = 1;
    
    public void UnlockNewSurvivor ()
    {
        for(int s = 0; s < NumberOfNewSurvivorsToAdd; s++)
        {
            // Count 4 with two to add marks slots 4 and 5.
            int newSurvivorID = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
            newSurvivorID += s;
            SecurePlayerPrefs.SetInt("Survivor" + newSurvivorID + "Status", 2);
        }
    }

}
