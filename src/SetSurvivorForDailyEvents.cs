/*
 * Picks the day's survivor and the kind of event they bring, and stores both. GetSaveData looks up
 * two value entries and starts a chain. CountActiveSurvivors counts eligible survivor slots,
 * ChooseRandomSurvivor draws a position among them, and SetDailySurvivor walks the slots again to
 * find that position. LoadSurvivorData and the Search methods then gather event codes from that
 * survivor's flags, and one code is drawn and saved. On days up to 1 the chain runs from Start;
 * otherwise it runs when StartSetDailySurvivor is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetSurvivorForDailyEvents : MonoBehaviour
{
    private int numSurvivorsToCount;
    private int countTotalActive;
    private int randomSurvivor;
    private int choosenSurvivor;
    private DailySurvivorData survivor;
    /// <summary>
    /// Rebuilt on every run by SearchForDailyEventTypes.
    /// </summary>
    private List<int> possibleEventTypes;

    public valueDefinitions.values vs_type_totalActiveSurvivors;
    private ValueScript vs_totalActiveSurvivors;

    public valueDefinitions.values vs_type_dailySurvivor;
    private ValueScript vs_dailySurvivor;

    private void Start()
    {
        // The day count is stored as a float and rounded before the check.
        if (Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("days")) <= 1)
        {
            GetSaveData();
        }
    }

    public void StartSetDailySurvivor()
    {
        GetSaveData();
    }

    void GetSaveData()
    {
        vs_totalActiveSurvivors = valueManager.instance.getFirstFittingValue(vs_type_totalActiveSurvivors);
        vs_dailySurvivor = valueManager.instance.getFirstFittingValue(vs_type_dailySurvivor);

        // Both passes scan survivor slots 0 to this count minus one.
        numSurvivorsToCount = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
        CountActiveSurvivors();
    }

    void CountActiveSurvivors()
    {
        countTotalActive = 0;

        for (int i = 0; i < numSurvivorsToCount; i++)
        {
            int thisSurvivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i + "Status"));
            // A slot counts when its status is 2 or 3 and its survivor is not the saved best
            // friend, lover or spouse. SetDailySurvivor must apply exactly this filter, or its
            // walk could stop at a different slot or never reach the drawn position.
            if (thisSurvivorStatus == 2 || thisSurvivorStatus == 3)
            {
                int playerBestFriend = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
                int playerLover = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
                int playerSpouse = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
                int thisSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i));

                if (playerBestFriend != thisSurvivor && playerLover != thisSurvivor && playerSpouse != thisSurvivor)
                {
                    countTotalActive++;
                }
            }
        }

        // The total is published to the value manager before a survivor is drawn.
        valueManager.instance.setValue(vs_totalActiveSurvivors.valueType, countTotalActive);

        print("Finished counting survivors. Total = " + countTotalActive);

        ChooseRandomSurvivor();
    }

    void ChooseRandomSurvivor()
    {
        // Draws a one-based position from 1 to countTotalActive inclusive. With no eligible slots
        // the draw is 1 and the walk finds nothing, so choosenSurvivor keeps its earlier value, 0
        // on a fresh component.
        randomSurvivor = Random.Range(1, countTotalActive + 1);

        SetDailySurvivor();
    }

    void SetDailySurvivor()
    {
        int tempSurvivorCount = 0;

        print("Number of Survivors to Count = " + numSurvivorsToCount);
        for (int i = 0; i < numSurvivorsToCount; i++)
        {
            int thisSurvivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i + "Status"));
            if (thisSurvivorStatus == 2 || thisSurvivorStatus == 3)
            {
                int playerBestFriend = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
                int playerLover = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
                int playerSpouse = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
                int thisSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i));

                if (playerBestFriend != thisSurvivor && playerLover != thisSurvivor && playerSpouse != thisSurvivor)
                {
                    tempSurvivorCount++;

                    // E.g. eligible slots 1, 4 and 7 with a draw of 2 stop at slot 4 and take the
                    // survivor stored there.
                    if (tempSurvivorCount == randomSurvivor)
                    {
                        choosenSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + i));
                        break;
                    }
                }
            }
        }

        print("Temp Count Active = " + tempSurvivorCount);
        print("Random Survivor = " + randomSurvivor + " and Choosen Survivor = " + choosenSurvivor);

        valueManager.instance.setValue(vs_dailySurvivor.valueType, choosenSurvivor);

        LoadSurvivorData();
    }

    void LoadSurvivorData()
    {
        // The survivor value is an index into the shared survivor data table.
        survivor = (DailySurvivorData)SurvivorScriptableObjectData.Instance.survivorData[choosenSurvivor];

        SearchForDailyEventTypes();
    }

    void SearchForDailyEventTypes()
    {
        possibleEventTypes = new List<int>();

        SearchLikes();
        SearchProSkills();
        SearchProFactions();
        SearchConFactions();
        SearchConVices();

        ChooseDailyEventType();
    }

    void SearchLikes()
    {
        // Like codes: 101 to 103 pair male with best friend, lover and spouse, and 111 to 113 do
        // the same with female; a survivor flagged for both genders adds both codes.
        if (survivor.likesMale == true && survivor.likesBFF == true)
        {
            possibleEventTypes.Add(101);
        }
        if (survivor.likesFemale == true && survivor.likesBFF == true)
        {
            possibleEventTypes.Add(111);
        }
        if (survivor.likesMale == true && survivor.likesLover == true)
        {
            possibleEventTypes.Add(102);
        }
        if (survivor.likesFemale == true && survivor.likesLover == true)
        {
            possibleEventTypes.Add(112);
        }
        if (survivor.likesMale == true && survivor.likesSpouse == true)
        {
            possibleEventTypes.Add(103);
        }
        if (survivor.likesFemale == true && survivor.likesSpouse == true)
        {
            possibleEventTypes.Add(113);
        }
    }

    void SearchProSkills()
    {
        // Skill codes 201 to 206 follow the stat order from Leadership to Health; faction codes
        // continue at 211.
        if (survivor.proLeadership == true)
        {
            possibleEventTypes.Add(201);
        }
        if (survivor.proSmarts == true)
        {
            possibleEventTypes.Add(202);
        }
        if (survivor.proCharisma == true)
        {
            possibleEventTypes.Add(203);
        }
        if (survivor.proLuck == true)
        {
            possibleEventTypes.Add(204);
        }
        if (survivor.proAppeal == true)
        {
            possibleEventTypes.Add(205);
        }
        if (survivor.proHealth == true)
        {
            possibleEventTypes.Add(206);
        }
    }
    void SearchProFactions()
    {
        if (survivor.proSoldiers == true)
        {
            possibleEventTypes.Add(211);
        }
        if (survivor.proFollowers == true)
        {
            possibleEventTypes.Add(212);
        }
        if (survivor.proElders == true)
        {
            possibleEventTypes.Add(213);
        }
        if (survivor.proResources == true)
        {
            possibleEventTypes.Add(214);
        }
    }

    void SearchConFactions()
    {
        // Con codes start at 301 for factions and at 311 for vices.
        if (survivor.conSoldiers == true)
        {
            possibleEventTypes.Add(301);
        }
        if (survivor.conFollowers == true)
        {
            possibleEventTypes.Add(302);
        }
        if (survivor.conElders == true)
        {
            possibleEventTypes.Add(303);
        }
        if (survivor.conResources == true)
        {
            possibleEventTypes.Add(304);
        }
    }

    void SearchConVices()
    {
        if (survivor.conAddictDrink == true)
        {
            possibleEventTypes.Add(311);
        }
        if (survivor.conAddictPill == true)
        {
            possibleEventTypes.Add(312);
        }
        if (survivor.conSmuggler == true)
        {
            possibleEventTypes.Add(313);
        }
        if (survivor.conTradesSex == true)
        {
            possibleEventTypes.Add(314);
        }
        if (survivor.conTradesDrink == true)
        {
            possibleEventTypes.Add(315);
        }
        if (survivor.conTradesPills == true)
        {
            possibleEventTypes.Add(316);
        }
    }

    void ChooseDailyEventType()
    {
        Debug.Log("List of Daily Event Types = " + string.Join("\n", possibleEventTypes));

        // Every collected code is equally likely. A survivor with no flags set gets 0, the value
        // that a new save reads, as no code fits.
        if (possibleEventTypes.Count == 0)
        {
            possibleEventTypes.Add(0);
        }
        int listRandom = Random.Range(0, possibleEventTypes.Count);

        print("List Length = " + possibleEventTypes.Count);
        print("Chosen Random List # = " + listRandom);
        print("Chosen Random Event = " + possibleEventTypes[listRandom]);

        // Stored as a float, like the other values this class reads.
        SecurePlayerPrefs.SetFloat("dailySurvivorEventType", possibleEventTypes[listRandom]);
    }
}
