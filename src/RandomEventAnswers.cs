/*
 * Fills an event's title, question and two answer labels with random lines, optionally swapping
 * placeholder tokens for survivor names and gender pronouns. Four inspector flags choose which
 * survivors the coroutine loads from SecurePlayerPrefs and SurvivorScriptableObjectData: the daily
 * survivor, the two story-choice survivors, the best friend, lover and spouse, and the chosen
 * banished survivor. The four pickers then run the same replacement chain on their chosen line,
 * reading those loaded records. Token replacement happens only when replaceNameAndGender is set;
 * otherwise lines are shown as written.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RandomEventAnswers : MonoBehaviour
{
    /// <summary>
    /// The daily survivor. Its isFemale flag drives every [HE/SHE] and [HIS/HER] swap.
    /// </summary>
    private DailySurvivorData survivor;

    private DailySurvivorData storyChoice1SurvivorData;
    private DailySurvivorData storyChoice2SurvivorData;

    private DailySurvivorData bffSurvivorData;
    private DailySurvivorData loverSurvivorData;
    private DailySurvivorData spouseSurvivorData;

    /// <summary>
    /// Resolved through the two-step slot lookup, and read only when replaceChosenBanishedName is
    /// set.
    /// </summary>
    private DailySurvivorData chosenBanishedSurvivorData;

    [Header("TEXT UI ELEMENTS")]
    public Text eventTitleText;
    public Text eventQuestionText;
    public Text eventAnswerLeftText;
    public Text eventAnswerRightText;

    [Header("SEARCH TEXT TO REPLACE FOR NAME AND GENDER?")]
    public bool replaceNameAndGender;

    [Header("REPLACE STORY CHOICE NAMES?")]
    public bool replaceStoryChoiceNames;

    [Header("REPLACE BFF / LOVER / SPOUSE NAMES?")]
    public bool replaceRelationshipNames;

    [Header("REPLACE CHOSEN BANISHED NAME?")]
    public bool replaceChosenBanishedName;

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
    /// These are raw indexes read from SecurePlayerPrefs. storyChoice1, storyChoice2 and
    /// chosenBanishedSurvivor are slot numbers resolved through a "Survivor" key, whereas bffName,
    /// loverName and spouseName index survivorData directly.
    /// </summary>
    private int dailySurvivor;

    private int storyChoice1;
    private int storyChoice2;

    private int bffName;
    private int loverName;
    private int spouseName;

    private int chosenBanishedSurvivor;

    /// <summary>
    /// Copied from survivor.isFemale during loading. False selects he and his.
    /// </summary>
    private bool isSurvivorFemale;
    private bool isStoryChoice1Female;
    private bool isStoryChoice2Female;

    private void Awake()
    {
        StartCoroutine(GetRandomAnswers());
    }

    private IEnumerator GetRandomAnswers()
    {
        // Resumes on a later frame, so the prefs and survivor data are read after this frame's
        // Awake calls have run.
        yield return new WaitForSeconds(.01f);

        if (replaceNameAndGender)
        {
            // The stored float is rounded to an index, so 6.0 selects survivorData[6].
            dailySurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("dailySurvivor"));
            survivor = SurvivorScriptableObjectData.Instance.survivorData[dailySurvivor] as DailySurvivorData;
            isSurvivorFemale = survivor.isFemale;
        }

        if (replaceStoryChoiceNames)
        {
            storyChoice1 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice1"));
            storyChoice2 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice2"));

            // This is a two-step lookup: a story choice is a slot number, and the key "Survivor"
            // plus that slot holds the survivor's data index. With storyChoice1 = 2 the code reads
            // "Survivor2", and if that holds 7, survivorData[7] is used.
            int story1SurvivorNumber = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + storyChoice1));
            int story2SurvivorNumber = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + storyChoice2));

            storyChoice1SurvivorData = SurvivorScriptableObjectData.Instance.survivorData[story1SurvivorNumber] as DailySurvivorData;
            storyChoice2SurvivorData = SurvivorScriptableObjectData.Instance.survivorData[story2SurvivorNumber] as DailySurvivorData;
        }

        if (replaceRelationshipNames)
        {
            // These keys hold survivorData indexes directly, with no slot lookup in between.
            bffName = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
            loverName = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
            spouseName = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));

            bffSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[bffName] as DailySurvivorData;
            loverSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[loverName] as DailySurvivorData;
            spouseSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[spouseName] as DailySurvivorData;
        }

        if (replaceChosenBanishedName)
        {
            chosenBanishedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("chosenBanishedSurvivor"));
            // Same two-step lookup as the story choices. The banished slot number selects a
            // "Survivor" key whose value indexes survivorData.
            int chosenBanish = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + chosenBanishedSurvivor));
            chosenBanishedSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[chosenBanish] as DailySurvivorData;
        }

        // Title and question are optional. An empty array or an unassigned label skips them,
        // leaving the label's existing text.
        if (Title.Length > 0 && eventTitleText != null)
        {
            GetTitle();
        }

        if (Questions.Length > 0 && eventQuestionText != null)
        {
            GetQuestion();
        }

        // The answers have no such guard, so AnswersLeft and AnswersRight need at least one entry
        // and both answer labels must be assigned.
        GetRandomLeft();
        GetRandomRight();
    }

    private void GetTitle()
    {
        // Random.Range with int bounds excludes its max, so textNum is 0 to Title.Length - 1.
        int textNum = Random.Range(0, Title.Length);
        if (replaceNameAndGender)
        {
            // Each step feeds the next, in this order: [NAME], then [BFFNAME], [LOVERNAME] and
            // [SPOUSENAME], then [CHOICE1NAME] and [CHOICE2NAME], then [BANISHNAME], then
            // [HE/SHE], then [HIS/HER]. Replace swaps every occurrence, and a disabled step passes
            // the string through unchanged.
            string survivorName = Title[textNum].Replace("[NAME]", survivor.SurvivorName);

            string relationshipName;
            if (replaceRelationshipNames)
            {
                // Needs the three relationship records, which are loaded only when
                // replaceRelationshipNames was set during the coroutine.
                relationshipName = survivorName.Replace("[BFFNAME]", bffSurvivorData.SurvivorName).Replace("[LOVERNAME]", loverSurvivorData.SurvivorName).Replace("[SPOUSENAME]", spouseSurvivorData.SurvivorName);
            }
            else
            {
                relationshipName = survivorName;
            }

            string storyChoice;
            if (replaceStoryChoiceNames)
            {
                // Needs storyChoice1SurvivorData and storyChoice2SurvivorData, which are loaded
                // only under replaceStoryChoiceNames.
                storyChoice = relationshipName.Replace("[CHOICE1NAME]", storyChoice1SurvivorData.SurvivorName).Replace("[CHOICE2NAME]", storyChoice2SurvivorData.SurvivorName);
            }
            else
            {
                storyChoice = relationshipName;
            }

            string replaceBanishName;
            if (replaceChosenBanishedName)
            {
                // Needs chosenBanishedSurvivorData, which is loaded only under
                // replaceChosenBanishedName.
                replaceBanishName = storyChoice.Replace("[BANISHNAME]", chosenBanishedSurvivorData.SurvivorName);
            } 
            else
            {
                replaceBanishName = storyChoice;
            }

            string heSheName;
            // Pronouns follow the daily survivor's gender only, even in lines that name other
            // survivors. Matching is case-sensitive, so only the exact tokens [HE/SHE] and
            // [HIS/HER] are swapped.
            if (isSurvivorFemale)
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "she");
            } 
            else
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "he");
            }

            string hisHerName;
            if (isSurvivorFemale)
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "her");
            } 
            else
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "his");
            }

            eventTitleText.text = hisHerName;
        } else
        {
            // Without replaceNameAndGender the line is shown as written, tokens included.
            eventTitleText.text = Title[textNum];
        }
    }

    private void GetQuestion()
    {
        // Same chain as GetTitle, over Questions. The index is drawn separately, so the title and
        // question can come from different positions.
        int textNum = Random.Range(0, Questions.Length);
        if (replaceNameAndGender)
        {
            string survivorName = Questions[textNum].Replace("[NAME]", survivor.SurvivorName);

            string relationshipName;
            if (replaceRelationshipNames)
            {
                relationshipName = survivorName.Replace("[BFFNAME]", bffSurvivorData.SurvivorName).Replace("[LOVERNAME]", loverSurvivorData.SurvivorName).Replace("[SPOUSENAME]", spouseSurvivorData.SurvivorName);
            }
            else
            {
                relationshipName = survivorName;
            }

            string storyChoice;
            if (replaceStoryChoiceNames)
            {
                storyChoice = relationshipName.Replace("[CHOICE1NAME]", storyChoice1SurvivorData.SurvivorName).Replace("[CHOICE2NAME]", storyChoice2SurvivorData.SurvivorName);
            }
            else
            {
                storyChoice = relationshipName;
            }

            string replaceBanishName;
            if (replaceChosenBanishedName)
            {
                replaceBanishName = storyChoice.Replace("[BANISHNAME]", chosenBanishedSurvivorData.SurvivorName);
            }
            else
            {
                replaceBanishName = storyChoice;
            }

            string heSheName;
            if (isSurvivorFemale)
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "she");
            }
            else
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "he");
            }

            string hisHerName;
            if (isSurvivorFemale)
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "her");
            }
            else
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "his");
            }

            eventQuestionText.text = hisHerName;
        }
        else
        {
            eventQuestionText.text = Questions[textNum];
        }
    }

    private void GetRandomLeft()
    {
        int textNum = Random.Range(0, AnswersLeft.Length);
        // When enabled, the chain below repeats GetTitle's order exactly. A change to the token
        // set has to be made in all four pickers to keep the labels consistent.
        if (replaceNameAndGender)
        {
            string survivorName = AnswersLeft[textNum].Replace("[NAME]", survivor.SurvivorName);

            string relationshipName;
            if (replaceRelationshipNames)
            {
                relationshipName = survivorName.Replace("[BFFNAME]", bffSurvivorData.SurvivorName).Replace("[LOVERNAME]", loverSurvivorData.SurvivorName).Replace("[SPOUSENAME]", spouseSurvivorData.SurvivorName);
            }
            else
            {
                relationshipName = survivorName;
            }

            string storyChoice;
            if (replaceStoryChoiceNames)
            {
                storyChoice = relationshipName.Replace("[CHOICE1NAME]", storyChoice1SurvivorData.SurvivorName).Replace("[CHOICE2NAME]", storyChoice2SurvivorData.SurvivorName);
            }
            else
            {
                storyChoice = relationshipName;
            }

            string replaceBanishName;
            if (replaceChosenBanishedName)
            {
                replaceBanishName = storyChoice.Replace("[BANISHNAME]", chosenBanishedSurvivorData.SurvivorName);
            }
            else
            {
                replaceBanishName = storyChoice;
            }

            string heSheName;
            if (isSurvivorFemale)
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "she");
            }
            else
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "he");
            }

            string hisHerName;
            if (isSurvivorFemale)
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "her");
            }
            else
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "his");
            }

            // Only the final string, after all six steps, reaches the label.
            eventAnswerLeftText.text = hisHerName;
        }
        else
        {
            eventAnswerLeftText.text = AnswersLeft[textNum];
        }
    }

    private void GetRandomRight()
    {
        // Drawn independently of the left answer, so the two labels may show lines from the same
        // index or from different ones.
        int textNum = Random.Range(0, AnswersRight.Length);
        if (replaceNameAndGender)
        {
            string survivorName = AnswersRight[textNum].Replace("[NAME]", survivor.SurvivorName);

            string relationshipName;
            if (replaceRelationshipNames)
            {
                relationshipName = survivorName.Replace("[BFFNAME]", bffSurvivorData.SurvivorName).Replace("[LOVERNAME]", loverSurvivorData.SurvivorName).Replace("[SPOUSENAME]", spouseSurvivorData.SurvivorName);
            }
            else
            {
                relationshipName = survivorName;
            }

            string storyChoice;
            if (replaceStoryChoiceNames)
            {
                storyChoice = relationshipName.Replace("[CHOICE1NAME]", storyChoice1SurvivorData.SurvivorName).Replace("[CHOICE2NAME]", storyChoice2SurvivorData.SurvivorName);
            }
            else
            {
                storyChoice = relationshipName;
            }

            string replaceBanishName;
            if (replaceChosenBanishedName)
            {
                replaceBanishName = storyChoice.Replace("[BANISHNAME]", chosenBanishedSurvivorData.SurvivorName);
            }
            else
            {
                replaceBanishName = storyChoice;
            }

            string heSheName;
            if (isSurvivorFemale)
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "she");
            }
            else
            {
                heSheName = replaceBanishName.Replace("[HE/SHE]", "he");
            }

            string hisHerName;
            if (isSurvivorFemale)
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "her");
            }
            else
            {
                hisHerName = heSheName.Replace("[HIS/HER]", "his");
            }

            eventAnswerRightText.text = hisHerName;
        }
        else
        {
            // The raw line keeps every token as written, exactly as in the other three pickers.
            eventAnswerRightText.text = AnswersRight[textNum];
        }
    }
}
