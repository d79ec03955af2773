/*
 * Fills an ending screen with random lines drawn from either a death set or a life set of arrays,
 * chosen by the inspector's endType. After a short delay, the coroutine loads the player's
 * survivor and end-faction number from SecurePlayerPrefs and maps the faction number to a name. It
 * then turns endType into numEndType and fills the title, the question and both answers. The four
 * pickers share survivor, factionName and numEndType, so GetFactionType and GetEndType must run
 * before them. Each picked line has its [NAME] and [FACTION] tokens replaced.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerEndLiveOrDie : MonoBehaviour
{
    [Header("LIST OF END TYPES")]
    public EndType endType;

    public enum EndType
    {
        Death,
        Life 
    }

    /// <summary>
    /// 1 means the life set and 0 the death set. It is written by GetEndType and read by every
    /// picker.
    /// </summary>
    private int numEndType;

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

    [Header("TITLES")]
    public string[] TitleEndDeath;
    public string[] TitleEndLife;

    [Header("QUESTION ENDS")]
    [TextArea]
    public string[] QuestionEndDeath;
    [TextArea]
    public string[] QuestionEndLife;

    [Header("ANSWER DEATH")]
    public string[] AnswersLeftDeath;
    public string[] AnswersRightDeath;

    [Header("ANSWER LIFE")]
    public string[] AnswersLeftLife;
    public string[] AnswersRightLife;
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
        // Resumes on a later frame, so SecurePlayerPrefs and the survivor data instance are read
        // after this frame's Awake calls.
        yield return new WaitForSeconds(.01f);
        playerID = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"));
        // playerID is the rounded stored float, so 4.0 gives survivorData[4]. The as-cast yields
        // null if that entry is not a DailySurvivorData.
        survivor = SurvivorScriptableObjectData.Instance.survivorData[playerID] as DailySurvivorData;
        playerEndFaction = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("playerEndFaction"));

        GetFactionType();
        // GetEndType must precede the pickers, because numEndType stays at its default 0, the
        // death set, until this runs.
        GetEndType();
        GetTitle();
        GetQuestion();
        GetRandomLeft();
        GetRandomRight();
    }

    /// <summary>
    /// Only 1 to 6 map to their own faction; every other value uses faction7Spouse.
    /// </summary>
    private void GetFactionType()
    {
        if(playerEndFaction == 1)
        {
            factionName = faction1Soliders;
        } else if(playerEndFaction == 2)
        {
            factionName = faction2Followers;
        } else if (playerEndFaction == 3)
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

    private void GetEndType()
    {
        switch (endType)
        {
            // Only Life maps to 1. Death, and any value cast from a number outside the enum, falls
            // to the default branch and the death arrays.
            case EndType.Life:
                numEndType = 1;
                break;

            default:
                numEndType = 0;
                break;
        }
    }


    private void GetTitle()
    {
        // The branch taken needs at least one entry in its array. Random.Range excludes its int
        // max, so textNum is 0 to Length - 1.
        if(numEndType == 1)
        {
            int textNum = Random.Range(0, TitleEndLife.Length);
            eventTitleText.text = TitleEndLife[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        } else
        {
            int textNum = Random.Range(0, TitleEndDeath.Length);
            eventTitleText.text = TitleEndDeath[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
    }

    private void GetQuestion()
    {
        // Same life-or-death choice as GetTitle. The question index is drawn separately, so the
        // title and question may sit at different positions in their arrays.
        if (numEndType == 1)
        {
            int textNum = Random.Range(0, QuestionEndLife.Length);
            eventQuestionText.text = QuestionEndLife[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        } else
        {
            int textNum = Random.Range(0, QuestionEndDeath.Length);
            eventQuestionText.text = QuestionEndDeath[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
    }

    private void GetRandomLeft()
    {
        // Left and right answers each draw their own index. With three entries, the left may take
        // index 0 while the right takes index 2.
        if (numEndType == 1)
        {
            int textNum = Random.Range(0, AnswersLeftLife.Length);
            eventAnswerLeftText.text = AnswersLeftLife[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
        else
        {
            int textNum = Random.Range(0, AnswersLeftDeath.Length);
            eventAnswerLeftText.text = AnswersLeftDeath[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
    }

    private void GetRandomRight()
    {
        if (numEndType == 1)
        {
            int textNum = Random.Range(0, AnswersRightLife.Length);
            eventAnswerRightText.text = AnswersRightLife[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
        else
        {
            int textNum = Random.Range(0, AnswersRightDeath.Length);
            eventAnswerRightText.text = AnswersRightDeath[textNum].Replace("[NAME]", survivor.SurvivorName).Replace("[FACTION]", factionName);
        }
    }
}
