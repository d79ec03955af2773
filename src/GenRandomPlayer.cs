/*
 * Rolls a random starting character for one selection slot and shows it, holding the result until
 * SaveCharacter commits it. Start runs one pass. The zero-based entries of statNumbersList are
 * shuffled and become stat numbers 1 to 6 (Leadership, Smarts, Charisma, Luck, Appeal, Health),
 * assigned to one high role, two middle roles and three low roles. GenStats rolls a value for each
 * role, GenName picks a survivor index and may set gender, and GenSurname picks a surname index
 * from the high role or the smallest low role. SetValuesToChange copies the results into
 * valuesToChange, UpdateUI displays them, and SaveCharacter passes each entry to
 * EventScript.executeValueChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenRandomPlayer : MonoBehaviour
{
    /// <summary>
    /// Each holds a stat number from 1 to 6, set by ShuffleStatOrder; because they come from one
    /// shuffled array, all six are different.
    /// </summary>
    private int chooseHighStat, chooseMidStat1, chooseMidStat2, chooseLowStat1, chooseLowStat2, chooseLowStat3;
    private int statLeadership, statSmarts, statCharisma, statLuck, statAppeal, statHealth;
    private int playerName, playerSurname, playerGender;

    /// <summary>
    /// Random.Range with ints excludes the maximum, so high stats roll 70 to 84, middle stats 50 to
    /// 64 and low stats 30 to 44.
    /// </summary>
    int highStatValueMin = 70;
    int highStatValueMax = 85;
    int midStatValueMin = 50;
    int midStatValueMax = 65;
    int lowStatValueMin = 30;
    int lowStatValueMax = 45;

    [Header("Player Data")]
    [SerializeField] private GameObject playerDataGameObject;

    [Header("Slot Number")]
    [SerializeField] private int slotNumber;

    [Header("Player")]
    [SerializeField] private Text textPlayerFullName;
    [SerializeField] private Image playerPortrait;
    [SerializeField] private GameObject newPlayerGameObject;

    [Header("UI Text")]
    [SerializeField] private Text textLeadership;
    [SerializeField] private Text textSmarts;
    [SerializeField] private Text textCharisma;
    [SerializeField] private Text textLuck;
    [SerializeField] private Text textAppeal;
    [SerializeField] private Text textHealth;

    [Header("UI Sliders")]
    [SerializeField] private Slider sliderLeadership;
    [SerializeField] private Slider sliderSmarts;
    [SerializeField] private Slider sliderCharisma;
    [SerializeField] private Slider sliderLuck;
    [SerializeField] private Slider sliderAppeal;
    [SerializeField] private Slider sliderHealth;

    [Header("Arrays")]
    [Tooltip("Define the value changes when calling 'ChangeValues()'")]
    public EventScript.resultModifier[] valuesToChange;
    /// <summary>
    /// Shuffled in place by ShuffleStatOrder and left shuffled afterwards; its entries are
    /// zero-based, which is why one is added when they become stat numbers.
    /// </summary>
    public int[] statNumbersList = new int[] { 0, 1, 2, 3, 4, 5 };

    // Start is called before the first frame update
    void Start()
    {
        // Hidden first; GenName decides whether it is shown.
        newPlayerGameObject.SetActive(false);

        GenNewPlayer();
    }

    void GenNewPlayer()
    {
        // The order matters: GenStats and GenSurname read the roles set by the shuffle, GenSurname
        // reads the gender GenName sets, and the last two steps read everything produced before
        // them.
        ShuffleStatOrder(statNumbersList);
        GenStats();
        GenName();
        GenSurname();
        SetValuesToChange();
        UpdateUI();
    }

    // Shuffle Numbers
    void ShuffleStatOrder(int[] statNumbersList)
    {
        // Fisher-Yates shuffle from the end: once position i has been swapped it is never touched
        // again, so its value is final and can become a role right away.
        for (int i = statNumbersList.Length - 1; i >= 0; i--)
        {
            // Picks from 0 to i inclusive; at i = 0 the pick is always 0, a swap with itself.
            int randomIndex = Random.Range(0, i + 1);
            int temp = statNumbersList[randomIndex];
            statNumbersList[randomIndex] = statNumbersList[i];
            statNumbersList[i] = temp;

            if (i == 0)
            {
                // Position 0 becomes the high stat, positions 1 and 2 the middle stats and 3 to 5
                // the low stats; e.g. a 2 here gives stat number 3, Charisma.
                chooseHighStat = statNumbersList[i] + 1;
            }
            if (i == 1)
            {
                chooseMidStat1 = statNumbersList[i] + 1;
            }
            if (i == 2)
            {
                chooseMidStat2 = statNumbersList[i] + 1;
            }
            if (i == 3)
            {
                chooseLowStat1 = statNumbersList[i] + 1;
            }
            if (i == 4)
            {
                chooseLowStat2 = statNumbersList[i] + 1;
            }
            if (i == 5)
            {
                chooseLowStat3 = statNumbersList[i] + 1;
            }
        }
    }

    /// <summary>
    /// Logs the six role assignments; it changes no state.
    /// </summary>
    void ListReorderedStats()
    {
        Debug.Log("=== NEW HIGH STAT = " + chooseHighStat);
        Debug.Log("=== NEW MID 1 STAT = " + chooseMidStat1);
        Debug.Log("=== NEW MID 2 STAT = " + chooseMidStat2);
        Debug.Log("=== NEW LOW 1 STAT = " + chooseLowStat1);
        Debug.Log("=== NEW LOW 2 STAT = " + chooseLowStat2);
        Debug.Log("=== NEW LOW 3 STAT = " + chooseLowStat3);
    }

    void GenStats()
    {
        // Every stat is rolled low first; the high roll and the two middle rolls then overwrite
        // three of them, so the other three keep their low values.
        SetAllStatsToLowValue();

        int firstStat = Random.Range(highStatValueMin, highStatValueMax);

        // Stat numbers map 1 Leadership, 2 Smarts, 3 Charisma, 4 Luck, 5 Appeal, and anything else
        // Health; the middle-stat blocks below use the same mapping.
        if (chooseHighStat == 1)
        {
            statLeadership = firstStat;
        }
        else if (chooseHighStat == 2)
        {
            statSmarts = firstStat;
        }
        else if (chooseHighStat == 3)
        {
            statCharisma = firstStat;
        }
        else if (chooseHighStat == 4)
        {
            statLuck = firstStat;
        }
        else if (chooseHighStat == 5)
        {
            statAppeal = firstStat;
        }
        else
        {
            statHealth = firstStat;
        }

        // Each middle stat is rolled separately, so the two can differ.
        int secondStat = Random.Range(midStatValueMin, midStatValueMax);

        if (chooseMidStat1 == 1)
        {
            statLeadership = secondStat;
        }
        else if (chooseMidStat1 == 2)
        {
            statSmarts = secondStat;
        }
        else if (chooseMidStat1 == 3)
        {
            statCharisma = secondStat;
        }
        else if (chooseMidStat1 == 4)
        {
            statLuck = secondStat;
        }
        else if (chooseMidStat1 == 5)
        {
            statAppeal = secondStat;
        }
        else
        {
            statHealth = secondStat;
        }

        int thirdStat = Random.Range(midStatValueMin, midStatValueMax);

        if (chooseMidStat2 == 1)
        {
            statLeadership = thirdStat;
        }
        else if (chooseMidStat2 == 2)
        {
            statSmarts = thirdStat;
        }
        else if (chooseMidStat2 == 3)
        {
            statCharisma = thirdStat;
        }
        else if (chooseMidStat2 == 4)
        {
            statLuck = thirdStat;
        }
        else if (chooseMidStat2 == 5)
        {
            statAppeal = thirdStat;
        }
        else
        {
            statHealth = thirdStat;
        }
    }

    void SetAllStatsToLowValue()
    {
        statLeadership = Random.Range(lowStatValueMin, lowStatValueMax);
        statSmarts = Random.Range(lowStatValueMin, lowStatValueMax);
        statCharisma = Random.Range(lowStatValueMin, lowStatValueMax);
        statLuck = Random.Range(lowStatValueMin, lowStatValueMax);
        statAppeal = Random.Range(lowStatValueMin, lowStatValueMax);
        statHealth = Random.Range(lowStatValueMin, lowStatValueMax);
    }

    void GenName()
    {
        // Playable Survivors = slots 0-19
        // For the FIRST character card, check to see if we should display a new character. We want to display the player selection with the highest number possible.

        // CALCULATE HOW MANY SLOTS WE HAVE AVAILABLE
        int startingSlot = 20;
        // Each level adds this many survivors to the pool; e.g. level 3 gives 20 + 3 = 23
        // selectable indices, 0 to 22.
        int increaseByThisAmount = 1;

        int currentLevel = SecurePlayerPrefs.GetInt("levelUp_actualLevel");
        Debug.Log("CURRENT LEVEL = " + currentLevel);

        // Calculate highest available player to unlock
        int highestAvailablePlayer = startingSlot + (currentLevel * increaseByThisAmount);
        Debug.Log("HIGHEST PLAYER AVAILABLE = " + highestAvailablePlayer);

        // How many new players did we unlock?  How many to show?
        if (SecurePlayerPrefs.GetInt("showNewPlayerUnlock") > 0 && slotNumber == 1)
        {
            // Slot 1 with a pending unlock shows the newest survivor, the top index; e.g. 23
            // available gives index 22. Any other case draws uniformly from 0 to one below the
            // limit.
            playerName = highestAvailablePlayer - 1;
            newPlayerGameObject.SetActive(true);
        }
        else
        {
            //Gen random specific player
            playerName = Random.Range(0, highestAvailablePlayer);
            newPlayerGameObject.SetActive(false);
        }

        // The listed survivor indices set gender 1; for any other index playerGender keeps its
        // previous value, which is 0 on a new component because GenNewPlayer runs once from Start.
        if (playerName == 5 || playerName == 6 || playerName == 7 || playerName == 8 ||
            playerName == 9 || playerName == 10 || playerName == 11 || playerName == 12 ||
            playerName == 21 || playerName == 23 || playerName == 25 || playerName == 27 ||
            playerName == 29 || playerName == 31 || playerName == 33 || playerName == 35 ||
            playerName == 37 || playerName == 39)
        {
            playerGender = 1;
        }
    }

    void GenSurname()
    {
        // About two thirds of survivors get high stat surnames, the rest get low stat surnames
        int randomSurname = Random.Range(0, 3);

        // Rolls 1 and 2 of the 0 to 2 draw take the high-stat path, so two picks in three use the
        // high stat's surnames.
        if (randomSurname > 0)
        {
            // Each high stat owns a block of three surname indices: stat 1 gives 0 to 2, stat 2
            // gives 3 to 5, stat 3 gives 6 to 8, stat 4 gives 9 to 11 and stat 6 gives 15 to 17.
            int randomSurnameNumber = Random.Range(0, 3);

            if (chooseHighStat == 1)
            {
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 0;
                }
                else if (randomSurnameNumber == 1)
                {
                    playerSurname = 1;
                }
                else
                {
                    playerSurname = 2;
                }
            }

            if (chooseHighStat == 2)
            {
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 3;
                }
                else if (randomSurnameNumber == 1)
                {
                    playerSurname = 4;
                }
                else
                {
                    playerSurname = 5;
                }
            }

            if (chooseHighStat == 3)
            {
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 6;
                }
                else if (randomSurnameNumber == 1)
                {
                    playerSurname = 7;
                }
                else
                {
                    playerSurname = 8;
                }
            }

            if (chooseHighStat == 4)
            {
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 9;
                }
                else if (randomSurnameNumber == 1)
                {
                    playerSurname = 10;
                }
                else
                {
                    playerSurname = 11;
                }
            }

            if (chooseHighStat == 5)
            {
                // Appeal works differently: a roll of 0 gives 14, and the other two rolls give 12
                // for gender 1 or 13 otherwise, which is why GenName must run first.
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 14;
                }
                else
                {
                    if (playerGender == 1)
                    {
                        playerSurname = 12;
                    }
                    else
                    {
                        playerSurname = 13;
                    }
                }
            }

            if (chooseHighStat == 6)
            {
                if (randomSurnameNumber == 0)
                {
                    playerSurname = 15;
                }
                else if (randomSurnameNumber == 1)
                {
                    playerSurname = 16;
                }
                else
                {
                    playerSurname = 17;
                }
            }

        }
        else // Low stat surname choose by lowest 30-45 stat
        {
            int lowestStat;

            // Compares the stat numbers of the three low roles, not their rolled values, and keeps
            // the smallest. The three are distinct, so when neither of the first two is smallest,
            // the third is; e.g. low roles 5, 2 and 4 give 2, Smarts.
            if (chooseLowStat1 < chooseLowStat2 && chooseLowStat1 < chooseLowStat3)
            {
                lowestStat = chooseLowStat1;
            }
            else if (chooseLowStat2 < chooseLowStat1 && chooseLowStat2 < chooseLowStat3)
            {
                lowestStat = chooseLowStat2;
            }
            else
            {
                lowestStat = chooseLowStat3;
            }

            int surnameNumber = Random.Range(0, 3);


            // The low blocks follow the high ones: stat 1 gives 18 to 20, stat 2 gives 21 to 23,
            // and so on in threes up to 33 to 35.
            if(lowestStat == 1)
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 18;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 19;
                }
                else
                {
                    playerSurname = 20;
                }
            }
            else if(lowestStat == 2)
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 21;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 22;
                }
                else
                {
                    playerSurname = 23;
                }
            }
            else if (lowestStat == 3)
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 24;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 25;
                }
                else
                {
                    playerSurname = 26;
                }
            }
            else if (lowestStat == 4)
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 27;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 28;
                }
                else
                {
                    playerSurname = 29;
                }
            }
            else if (lowestStat == 5)
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 30;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 31;
                }
                else
                {
                    playerSurname = 32;
                }
            }
            else
            {
                if (surnameNumber == 0)
                {
                    playerSurname = 33;
                }
                else if (surnameNumber == 1)
                {
                    playerSurname = 34;
                }
                else
                {
                    playerSurname = 35;
                }
            }
        }
    }

    void SetValuesToChange()
    {
        // These indices fix what each entry means; nothing is applied until SaveCharacter runs.
        valuesToChange[0].valueSet = statLeadership;
        valuesToChange[1].valueSet = statSmarts;
        valuesToChange[2].valueSet = statCharisma;
        valuesToChange[3].valueSet = statLuck;
        valuesToChange[4].valueSet = statAppeal;
        valuesToChange[5].valueSet = statHealth;
        valuesToChange[6].valueSet = playerName;
        valuesToChange[7].valueSet = playerSurname;
        valuesToChange[8].valueSet = playerGender;

    }

    void UpdateUI()
    {
        // playerName and playerSurname index the PlayerData name, surname and portrait lists,
        // which must cover every index GenName and GenSurname can produce.
        textPlayerFullName.text = playerDataGameObject.GetComponent<PlayerData>().playerNames[playerName] + " " + playerDataGameObject.GetComponent<PlayerData>().playerSurnames[playerSurname];
        playerPortrait.sprite = playerDataGameObject.GetComponent<PlayerData>().playerPortraits[playerName];

        textLeadership.text = statLeadership.ToString();
        textSmarts.text = statSmarts.ToString();
        textCharisma.text = statCharisma.ToString();
        textLuck.text = statLuck.ToString();
        textAppeal.text = statAppeal.ToString();
        textHealth.text = statHealth.ToString();

        // Divides by 100f so a stat of 72 sets the slider to 0.72; integer division would give 0.
        sliderLeadership.value = statLeadership / 100f;
        sliderSmarts.value = statSmarts / 100f;
        sliderCharisma.value = statCharisma / 100f;
        sliderLuck.value = statLuck / 100f;
        sliderAppeal.value = statAppeal / 100f;
        sliderHealth.value = statHealth / 100f;
    }

    public void SaveCharacter()
    {
        // Applies every entry in array order, committing the rolled stats, name, surname and
        // gender.
        foreach (EventScript.resultModifier valueChange in valuesToChange)
        {
            EventScript.executeValueChange(valueChange);
        }
    }
}
