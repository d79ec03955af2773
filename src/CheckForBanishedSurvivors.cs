/*
 * Counts saved survivors whose status is 7 and publishes the result through valueManager: a flag
 * set to 1 or 0 and, when at least one exists, the slot index of one picked at random.
 * StartCheckForBanishedSurvivor is the entry point; it resolves both value entries before
 * counting, because CountBanishedSurvivors writes through their valueType.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckForBanishedSurvivors : MonoBehaviour
{
    int numSurvivorsToCount;
    int countTotalBanished;

    public valueDefinitions.values vs_type_isBanishedAvailable;
    ValueScript vs_isBanishedAvailable;

    public valueDefinitions.values vs_type_chosenBanishedSurvivor;
    ValueScript vs_chosenBanishedSurvivor;

    public void StartCheckForBanishedSurvivor ()
    {
        GetSaveData();
    }

    private void GetSaveData ()
    {
        vs_isBanishedAvailable = valueManager.instance.getFirstFittingValue(vs_type_isBanishedAvailable);
        vs_chosenBanishedSurvivor = valueManager.instance.getFirstFittingValue(vs_type_chosenBanishedSurvivor);

        // Only slots 0 to totalSurvivorsUnlocked minus 1 are scanned.
        numSurvivorsToCount = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
        CountBanishedSurvivors();
    }

    List<int> listOfBanishedSurvivors = new List<int>();

    private void CountBanishedSurvivors ()
    {
        countTotalBanished = 0;
        // Cleared on each run so repeated checks do not keep entries from an earlier count.
        listOfBanishedSurvivors.Clear();
        for (int i = 0; i < numSurvivorsToCount; i++) {
            int survivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i + "Status"));

            if (survivorStatus == 7) {
                listOfBanishedSurvivors.Add(i);
                countTotalBanished += 1;
            }
        }

        print ("Finished counting banished survivors. Total = " + countTotalBanished);
        print("Banished Survivor List = " + listOfBanishedSurvivors.Count);

        if (countTotalBanished > 0) {
            valueManager.instance.setValue(vs_isBanishedAvailable.valueType, 1f);
            // Random.Range with ints excludes the upper bound; with banished slots {1, 3} it
            // yields 0 or 1, giving slot 1 or slot 3.
            int chosenSurvivorListNum = Random.Range(0, listOfBanishedSurvivors.Count);
            print("Random Banished Survivor = " + chosenSurvivorListNum);
            int survivor = listOfBanishedSurvivors[chosenSurvivorListNum];
            print("Chosen Banished Survivor = " + survivor);
            valueManager.instance.setValue(vs_chosenBanishedSurvivor.valueType, survivor);
        } else {
            valueManager.instance.setValue(vs_isBanishedAvailable.valueType, 0f);
        }
    }
}
