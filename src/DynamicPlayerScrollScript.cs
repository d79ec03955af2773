/*
 * Builds a scrollable history list of saved players once the object wakes. After a short delay,
 * MakeTheList reads the saved player count and instantiates one prefab row per player. Each row's
 * HistoryPlayerInfo is filled from keys built as "Player" + index + field, and from the survivor
 * and surname tables. A second short delay then moves the scroll view to the bottom or the top,
 * depending on autoScrollToTheBottom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DynamicPlayerScrollScript : MonoBehaviour
{
    /// <summary>
    /// Overwritten by every row GenerateItem builds, so once the list is made it holds only the
    /// last row's survivor.
    /// </summary>
    private DailySurvivorData survivor;
    [SerializeField] private GameObject playerDataGameObject;
    [SerializeField] private ScrollRect scrollView;
    [SerializeField] private GameObject scrollContent;
    [SerializeField] private GameObject scrollItemPrefab;
    [SerializeField] private bool autoScrollToTheBottom;

    private int numSavedPlayers;

    private void Awake()
    {
        StartCoroutine(BeginTheProcess());
    }

    IEnumerator BeginTheProcess()
    {
        // Waits a hundredth of a second, so the list is built at least a frame after Awake rather
        // than inside it.
        yield return new WaitForSeconds(.01f);

        MakeTheList();
    }

    // Generate the list
    private void MakeTheList()
    {
        // The count is stored as a float and rounded; with a count of zero the loop adds no rows.
        numSavedPlayers = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("numSavedPlayers"));
        for (int i = 0; i < numSavedPlayers; i++)
        {
            GenerateItem(i);
        }

        StartCoroutine(ScrollToBottom());
    }

    IEnumerator ScrollToBottom()
    {
        // Waits again so the position is set after the rows have been added to the content.
        yield return new WaitForSeconds(.01f);
        if (autoScrollToTheBottom)
        {
            // For a ScrollRect, a vertical normalized position of 0 is the bottom and 1 is the
            // top.
            scrollView.verticalNormalizedPosition = 0;
        }
        else
        {
            scrollView.verticalNormalizedPosition = 1;
        }
    }

    void GenerateItem(int playerNumber)
    {
        // The saved Name value is an index into the survivor data table, not text; e.g. a stored 3
        // shows survivor 3's name, portrait and profession.
        int playerSurvivor = SecurePlayerPrefs.GetInt("Player" + playerNumber + "Name");

        survivor = (DailySurvivorData)SurvivorScriptableObjectData.Instance.survivorData[playerSurvivor];

        GameObject scrollItem = Instantiate(scrollItemPrefab);
        // Passing false keeps the prefab's local position, rotation and scale under the content
        // instead of preserving its world placement.
        scrollItem.transform.SetParent(scrollContent.transform, false);

        // NAME
        string playerName = survivor.SurvivorName;
        string playerSurname = playerDataGameObject.GetComponent<PlayerData>().playerSurnames[SecurePlayerPrefs.GetInt("Player" + playerNumber + "Surname")];
        string playerProfession = survivor.SurvivorProfession;

        scrollItem.GetComponent<HistoryPlayerInfo>().playerNameText.text = playerName + " " + playerSurname + " " + playerProfession;

        // PORTRAIT
        scrollItem.GetComponent<HistoryPlayerInfo>().playerPortrait.sprite = survivor.SurvivorPortrait;

        // DAY DIED
        scrollItem.GetComponent<HistoryPlayerInfo>().playerDiedText.text = "DAY " + SecurePlayerPrefs.GetInt("Player" + playerNumber + "DayDied");

        // DAYS AS LEADER
        scrollItem.GetComponent<HistoryPlayerInfo>().playerRuledText.text = "" + SecurePlayerPrefs.GetInt("Player" + playerNumber + "DaysLeader") + " Days as Leader";

        // Day Zero Check
        scrollItem.GetComponent<HistoryPlayerInfo>().TurnOnDayZero(playerNumber); 

        // LOG
        scrollItem.GetComponent<HistoryPlayerInfo>().playerLogText.text = "" + SecurePlayerPrefs.GetString("Player" + playerNumber + "Log");

        // END TYPE
        int endType = SecurePlayerPrefs.GetInt("Player" + playerNumber + "EndType");
        // The end type indexes three parallel lists on the row (strings, colors and sprites), so
        // each list needs an entry for every saved end type; one color tints both the text and the
        // image.
        scrollItem.GetComponent<HistoryPlayerInfo>().playerEndText.text = scrollItem.GetComponent<HistoryPlayerInfo>().playerEndStrings[endType];
        scrollItem.GetComponent<HistoryPlayerInfo>().playerEndText.color = scrollItem.GetComponent<HistoryPlayerInfo>().playerEndColors[endType];
        scrollItem.GetComponent<HistoryPlayerInfo>().playerEndImage.sprite = scrollItem.GetComponent<HistoryPlayerInfo>().playerEndSprites[endType];
        scrollItem.GetComponent<HistoryPlayerInfo>().playerEndImage.color = scrollItem.GetComponent<HistoryPlayerInfo>().playerEndColors[endType];

        // Player Number (#)
        string thePlayerNumber = "#" + (playerNumber + 1);
        // Display numbers are one-based: saved player 0 shows as #1.
        scrollItem.GetComponent<HistoryPlayerInfo>().playerNumberText.text = thePlayerNumber;

        scrollItem.GetComponent<HistoryPlayerInfo>().CheckScrollViewStatus();
    }
}
