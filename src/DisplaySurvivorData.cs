/*
 * Shows one survivor's card and stages that survivor's stats for applying to the game.
 * DisplaySurvivor records a slot index, used in saved-pref keys, and an asset index. A coroutine
 * then loads the survivor asset and the PlayerData object and runs GetSurvivorData, UpdateUI,
 * SetValuesToChange and CheckIfDefaultPlayerIsNeeded as a fixed chain, each reading the private
 * fields the previous step filled. SaveCharacter later applies the staged values, records the
 * survivor as chosen and swipes the main menu card left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplaySurvivorData : MonoBehaviour
{
    /// <summary>
    /// Asset for this survivor, cast from the shared survivor list; supplies name, portrait,
    /// profession and gender.
    /// </summary>
    private DailySurvivorData survivor;
    private GameObject playerDataGameObject;
    private GameObject selectNewLeaderGameObject;
    /// <summary>
    /// Slot index used to build saved-pref keys such as Survivor3StatLuck; distinct from
    /// survivorDataID, which indexes the asset list.
    /// </summary>
    private int survivorListID;
    private int survivorDataID;
    private string survivorName;
    private string survivorSurname;
    private string survivorProfession;
    private int survivorNameID;
    private int survivorSurnameID;
    /// <summary>
    /// 1 for female, 0 for male, passed on through valuesToChange[8].
    /// </summary>
    private int survivorGender;
    private Sprite survivorPortrait;
    private int statLeadership;
    private int statSmarts;
    private int statCharisma;
    private int statLuck;
    private int statAppeal;
    private int statHealth;
    
    [Header("Survivor")]
    [SerializeField] Text textSurvivorFullName;
    [SerializeField] Image imageSurvivorPortrait;
    [SerializeField] GameObject newPlayerGameObject;
    [SerializeField] Text textSurvivorProfession;
    [SerializeField] Image imageGender;
    [SerializeField] Sprite spriteGenderMale;
    [SerializeField] Sprite spriteGenderFemale;
    [Header("UI Text")]
    [SerializeField] Text textLeadership;
    [SerializeField] Text textSmarts;
    [SerializeField] Text textCharisma;
    [SerializeField] Text textLuck;
    [SerializeField] Text textAppeal;
    [SerializeField] Text textHealth;
    [Header("UI Sliders")]
    [SerializeField] Slider sliderLeadership;
    [SerializeField] Slider sliderSmarts;
    [SerializeField] Slider sliderCharisma;
    [SerializeField] Slider sliderLuck;
    [SerializeField] Slider sliderAppeal;
    [SerializeField] Slider sliderHealth;
    [Header("UI Slider Fills")]
    [SerializeField] Image sliderLeadershipFill;
    [SerializeField] Image sliderSmartsFill;
    [SerializeField] Image sliderCharismaFill;
    [SerializeField] Image sliderLuckFill;
    [SerializeField] Image sliderAppealFill;
    [SerializeField] Image sliderHealthFill;
    [Header("UI Slider Colors")]
    [SerializeField] Color SliderValueHigh;
    [SerializeField] Color SliderValueMedium;
    [SerializeField] Color SliderValueLow;
    [Header("Arrays")]
    [Tooltip("Define the value changes when calling 'ChangeValues()'")]
    public EventScript.resultModifier[] valuesToChange;

    /// <summary>
    /// Only stores the two indices and starts the load; nothing is read until the coroutine
    /// resumes, so two quick calls both use the last indices stored.
    /// </summary>
    public void DisplaySurvivor(int listID, int dataID)
    {
        survivorListID = listID;
        survivorDataID = dataID;
        StartCoroutine(BeginTheProcess());
    }

    IEnumerator BeginTheProcess()
    {
        // Defers every lookup, so the card fills in slightly after DisplaySurvivor returns.
        yield return new WaitForSeconds(0.01f);
        survivor = SurvivorScriptableObjectData.Instance.survivorData[survivorDataID] as DailySurvivorData;
        playerDataGameObject = GameObject.Find("PlayerData");
        GetSurvivorData();
    }

    void GetSurvivorData()
    {
        // The name ID comes from saved prefs while the displayed name comes from the asset; only
        // the ID is staged for applying.
        survivorNameID = SecurePlayerPrefs.GetInt("Survivor" + survivorListID);
        survivorName = survivor.SurvivorName;
        survivorSurnameID = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "Surname");
        // Rereads the surname key instead of using survivorSurnameID; the saved value indexes
        // PlayerData.playerSurnames, so it must lie within that array.
        survivorSurname = playerDataGameObject.GetComponent<PlayerData>().playerSurnames[SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "Surname")];
        survivorPortrait = survivor.SurvivorPortrait;
        survivorProfession = survivor.SurvivorProfession;

        if(survivor.isFemale)
            survivorGender = 1;
        else
            survivorGender = 0;

        // Stats come from saved prefs per slot rather than from the asset, so two slots using one
        // asset keep separate stats.
        statLeadership = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatLeadership");
        statSmarts = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatSmarts");
        statCharisma = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatCharisma");
        statLuck = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatLuck");
        statAppeal = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatAppeal");
        statHealth = SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "StatHealth");
        UpdateUI();
    }

    void UpdateUI()
    {
        // The full-name label also carries the profession, which textSurvivorProfession shows
        // again on its own.
        textSurvivorFullName.text = survivorName + " " + survivorSurname + " " + survivorProfession;
        imageSurvivorPortrait.sprite = survivorPortrait;
        textSurvivorProfession.text = survivorProfession;
        if(survivor.isFemale)
            imageGender.sprite = spriteGenderFemale;
        else
            imageGender.sprite = spriteGenderMale;
        // clear the new survivor prefab
        if (SecurePlayerPrefs.GetInt("Survivor" + survivorListID + "Status") == 2)
        {
            if(Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("days")) > 0)
                newPlayerGameObject.SetActive(true);
            else
                newPlayerGameObject.SetActive(false);

            SecurePlayerPrefs.SetInt("Survivor" + survivorListID + "Status", 3);
        }
        else
            newPlayerGameObject.SetActive(false);

        // Update the text UI for agents stats
        textLeadership.text = statLeadership.ToString();
        textSmarts.text = statSmarts.ToString();
        textCharisma.text = statCharisma.ToString();
        textLuck.text = statLuck.ToString();
        textAppeal.text = statAppeal.ToString();
        textHealth.text = statHealth.ToString();

        // Update the UI slider values and color
        sliderLeadership.value = statLeadership / 100f;
        sliderSmarts.value = statSmarts / 100f;
        sliderCharisma.value = statCharisma / 100f;
        sliderLuck.value = statLuck / 100f;
        sliderAppeal.value = statAppeal / 100f;
        sliderHealth.value = statHealth / 100f;

        // The same bands apply to every stat: above 65 is high, 46 to 65 medium, 45 or less low,
        // so 65 shows medium and 66 high.
        if (statLeadership > 65)
        {
            sliderLeadershipFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statLeadership > 45)
        {
            sliderLeadershipFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderLeadershipFill.GetComponent<Image>().color = SliderValueLow;
        }

        if (statSmarts > 65)
        {
            sliderSmartsFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statSmarts > 45)
        {
            sliderSmartsFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderSmartsFill.GetComponent<Image>().color = SliderValueLow;
        }

        if (statCharisma > 65)
        {
            sliderCharismaFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statCharisma > 45)
        {
            sliderCharismaFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderCharismaFill.GetComponent<Image>().color = SliderValueLow;
        }

        if (statLuck > 65)
        {
            sliderLuckFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statLuck > 45)
        {
            sliderLuckFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderLuckFill.GetComponent<Image>().color = SliderValueLow;
        }

        if (statAppeal > 65)
        {
            sliderAppealFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statAppeal > 45)
        {
            sliderAppealFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderAppealFill.GetComponent<Image>().color = SliderValueLow;
        }

        if (statHealth > 65)
        {
            sliderHealthFill.GetComponent<Image>().color = SliderValueHigh;
        }
        else if (statHealth > 45)
        {
            sliderHealthFill.GetComponent<Image>().color = SliderValueMedium;
        }
        else
        {
            sliderHealthFill.GetComponent<Image>().color = SliderValueLow;
        }

        // used to store our stats and hold the values to apply them later
        SetValuesToChange();
    }

    /// <summary>
    /// Stages values only; nothing reaches the game until executeValueChange runs on them.
    /// </summary>
    void SetValuesToChange()
    {
        valuesToChange[0].valueSet = statLeadership;
        valuesToChange[1].valueSet = statSmarts;
        valuesToChange[2].valueSet = statCharisma;
        valuesToChange[3].valueSet = statLuck;
        valuesToChange[4].valueSet = statAppeal;
        valuesToChange[5].valueSet = statHealth;
        valuesToChange[6].valueSet = survivorNameID;
        valuesToChange[7].valueSet = survivorSurnameID;
        valuesToChange[8].valueSet = survivorGender;

        CheckIfDefaultPlayerIsNeeded();
    }

    void CheckIfDefaultPlayerIsNeeded()
    {
        // On the first game, slot 0 is applied and made active without being chosen.
        if(Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("gamesPlayed")) == 0)
        {
            if(survivorListID == 0)
            {
                foreach(var valueChange in valuesToChange)
                {
                    EventScript.executeValueChange(valueChange);
                }
                SecurePlayerPrefs.SetInt("activeSurvivor", survivorListID);
            }
        }
    }

    /// <summary>
    /// Applies the values staged by the last display, so that chain must have finished first; then
    /// marks the slot with status 5 and makes it active.
    /// </summary>
    public void SaveCharacter()
    {
        foreach(var valueChange in valuesToChange)
            {
                EventScript.executeValueChange(valueChange);
            }
        SecurePlayerPrefs.SetInt("Survivor" + survivorListID + "Status", 5);
        SecurePlayerPrefs.SetInt("activeSurvivor", survivorListID);
        ExecuteLeftSwipeOnSelectNewLeader();
    }

    void ExecuteLeftSwipeOnSelectNewLeader()
    {
        // Looks the card up by name on each call; if no MainMenuCard exists, Find returns null and
        // the next line throws.
        selectNewLeaderGameObject = GameObject.Find("MainMenuCard");
        selectNewLeaderGameObject.GetComponent<EventScript>().onLeftSwipe();
    }
}
