/*
 * Fills an ending screen's title, question and two answer labels with randomly chosen lines, after
 * swapping in the player's survivor name and an end-faction name. Awake starts a coroutine that
 * waits briefly and then loads the player's survivor and end-faction number from
 * SecurePlayerPrefs. It resolves factionName and then calls the four text pickers. Every picker
 * reads survivor and factionName, so GetFactionType must run before them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerEndEvents : MonoBehaviour
{
    [Header("TEXT UI ELEMENTS")]
    public Text eventTitleText;
    public Text eventQuestionText;
    public Text eventAnswerLeftText;
    public Text eventAnswerRightText;

    [Header("FACTION NAMES")]
    public string faction1Soliders;
    public string faction2Followers;
    public string faction3Elders;
    public string faction4Resources;
    public string faction5BestFriend;
    public string faction6Lover;
    public string faction7Spouse;

    [Header("TITLE")]
    public string[] Title;

    [Header("QUESTIONS")]
    [TextArea]
    public string[] Questions;

    [Header("ANSWER LEFT")]
    public string[] AnswersLeft;

    [Header("ANSWER RIGHT")]
    public string[] AnswersRight;
    /// <summary>
    /// Looked up in survivorData by playerID. Every picker dereferences it, so it must be set
    /// before they run.
    /// </summary>
    private DailySurvivorData survivor;

    private int playerID;
    private int playerEndFaction;
    private string factionName;
    private void Awake()
    {
        StartCoroutine(GetStarted());
    }

    private IEnumerator GetStarted()
    {
        // Resumes on a later frame, so the prefs and survivor data below are read after this
        // frame's Awake calls have finished.
        yield return new WaitForSeconds(.01f);
        // The id is stored as a float and rounded to an index, so a stored 3.0 selects
        // survivorData[3].
        playerID = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"));
        survivor = SurvivorScriptableObjectData.Instance.survivorData[playerID] as DailySurvivorData;
        playerEndFaction = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("playerEndFaction"));

        // GetFactionType comes first because each picker below substitutes factionName into its
        // line.
        GetFactionType();
        GetTitle();
        GetQuestion();
        GetRandomLeft();
        GetRandomRight();
    }

    /// <summary>
    /// Values 1 to 6 pick their own faction, and anything else, including 0, falls through to
    /// faction7Spouse.
    /// </summary>
    private void GetFactionType()
    {
        if (playerEndFaction == 1)
        {
            factionName = faction1Soliders;
        }
        else if (playerEndFaction == 2)
        {
            factionName = faction2Followers;
        }
        else if (playerEndFaction == 3)
        {
            factionName = faction3Elders;
        }
        else if (playerEndFaction == 4)
        {
            factionName = faction4Resources;
        }
        else if (playerEndFaction == 5)
        {
            factionName = faction5BestFriend;
        }
        else if (playerEndFaction == 6)
        {
            factionName = faction6Lover;
        }
        else
        {
            factionName = faction7Spouse;
        }
    }

    private void GetTitle()
    {
        // Random.Range with int bounds excludes its max, so textNum runs from 0 to Title.Length -
        // 1, and Title needs at least one entry. Replace swaps every occurrence, so a line holding
        // [NAME] twice gets the name in both places.
        int textNum = Random.Range(0, Title.Length);
        eventTitleText.text = Title[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
    }

    private void GetQuestion()
    {
        // Same pick-and-replace as GetTitle, but over Questions, with an index drawn separately
        // from the title's.
        int textNum = Random.Range(0, Questions.Length);
        eventQuestionText.text = Questions[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
    }

    private void GetRandomLeft()
    {
        // Each answer label draws its own index, so the left and right answers are independent
        // picks.
        int textNum = Random.Range(0, AnswersLeft.Length);
        eventAnswerLeftText.text = AnswersLeft[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
    }

    private void GetRandomRight()
    {
        int textNum = Random.Range(0, AnswersRight.Length);
        eventAnswerRightText.text = AnswersRight[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
    }
}
