/*
 * Writes survivor-specific text into an event's labels, picking the wording by the inspector's
 * eventType. After a short delay, the coroutine reads the daily survivor's index from
 * SecurePlayerPrefs, loads that record and caches its name. GetEventText then dispatches to one
 * handler per event type. Most handlers set only the question label from the cached name. The
 * story handler also sets the title and picks one of five story texts from the survivor record.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReplaceSurvivorEventText : MonoBehaviour
{
    private DailySurvivorData survivor;

    public Text eventTitleText;
    public Text eventQuestionText;

    /// <summary>
    /// Chosen in the inspector. GetEventText maps each member to one handler.
    /// </summary>
    public EventType eventType;

    public enum EventType
    {
        Story,
        DailyEvent,
        PossibleBFF,
        NewBFF,
        NewBFFRejected,
        NewBFFSuccess,
        PossibleLover,
        NewLover,
        NewLoverRejected,
        NewLoverSuccess,
        PossibleSpouse,
        NewSpouse,
        NewSpouseRejected,
        NewSpouseSuccess
    }

    private int dailySurvivor;
    /// <summary>
    /// Cached from survivor.SurvivorName so each handler can build its sentence without rereading
    /// the record.
    /// </summary>
    private string dailySurvivorName;
    private void Awake()
    {
        StartCoroutine(GetDailySurvivor());
    }

    private IEnumerator GetDailySurvivor()
    {
        // Resumes on a later frame, so the read below runs after this frame's Awake calls.
        yield return new WaitForSeconds(.01f);

        // Rounded from the stored float, so 9.0 selects survivorData[9].
        dailySurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("dailySurvivor"));
        print("Loaded Survivor # = " + dailySurvivor);

        // survivor must be set before GetEventText, because the story handler and the
        // rejected-best-friend handler read its fields directly.
        survivor = SurvivorScriptableObjectData.Instance.survivorData[dailySurvivor] as DailySurvivorData;
        dailySurvivorName = survivor.SurvivorName;

        GetEventText();
    }

    private void GetEventText()
    {
        switch(eventType)
        {
            case EventType.Story:
                ChooseStoryText();
                break;
            case EventType.DailyEvent:
                ChooseDailyEventText();
                break;
            case EventType.PossibleBFF:
                PossibleBFFText();
                break;
            case EventType.NewBFF:
                NewBFFText();
                break;
            case EventType.NewBFFRejected:
                NewBFFRejectedText();
                break;
            case EventType.NewBFFSuccess:
                NewBFFSuccessText();
                break;
            case EventType.PossibleLover:
                PossibleLoverText();
                break;
            case EventType.NewLover:
                NewLoverText();
                break;
            case EventType.NewLoverRejected:
                NewLoverRejectedText();
                break;
            case EventType.NewLoverSuccess:
                NewLoverSuccessText();
                break;
            case EventType.PossibleSpouse:
                PossibleSpouseText();
                break;
            case EventType.NewSpouse:
                NewSpouseText();
                break;
            case EventType.NewSpouseRejected:
                NewSpouseRejectedText();
                break;
            case EventType.NewSpouseSuccess:
                NewSpouseSuccessText();
                break;
            // Reached only by values outside the named members, such as a cast integer, which then
            // fall back to story text.
            default:
                ChooseStoryText();
                break;
        }
    }

    private void ChooseStoryText()
    {
        // The only handler that writes the title label.
        eventTitleText.text = "Chat with " + dailySurvivorName;

        // The int overload of Random.Range excludes its max, so this yields 1 to 5, giving each
        // story text equal odds. The final else takes the value 5.
        int survivorStoryTextSelector = UnityEngine.Random.Range(1, 6);

        if (survivorStoryTextSelector == 1)
        {
            eventQuestionText.text = survivor.txtStory1;
        } else if (survivorStoryTextSelector == 2)
        {
            eventQuestionText.text = survivor.txtStory2;
        } else if (survivorStoryTextSelector == 3)
        {
            eventQuestionText.text = survivor.txtStory3;
        }
        else if (survivorStoryTextSelector == 4)
        {
            eventQuestionText.text = survivor.txtStory4;
        }
        else
        {
            eventQuestionText.text = survivor.txtStory5;
        }
    }

    private void ChooseDailyEventText()
    {

    }

    private void PossibleBFFText()
    {

    }

    private void NewBFFText()
    {
        // Like every handler except ChooseStoryText, this sets only the question label and leaves
        // the title as the scene has it.
        eventQuestionText.text = dailySurvivorName + " always has your back.";
    }

    private void NewBFFRejectedText()
    {
        // The pronoun comes from the survivor's isFemale flag: true gives "she" and false gives
        // "he".
        eventQuestionText.text = dailySurvivorName + " tells you " + (survivor.isFemale ? "she" : "he") + " doesn't want to be your best friend. (TIP: Improve your CHARISMA)";
    }

    private void NewBFFSuccessText()
    {
        eventQuestionText.text = dailySurvivorName + " becomes your best friend.";
    }

    private void PossibleLoverText()
    {

    }

    private void NewLoverText()
    {
        eventQuestionText.text = dailySurvivorName + " makes you feel things you didn't think were possible in the apocalypse.";
    }

    private void NewLoverRejectedText()
    {
        eventQuestionText.text = dailySurvivorName + " doesn't want to be your lover. (TIP: Improve your APPEAL)";
    }

    private void NewLoverSuccessText()
    {
        eventQuestionText.text = dailySurvivorName + " becomes your lover.";
    }

    private void PossibleSpouseText()
    {
        eventQuestionText.text = "Rumor around camp is that " + dailySurvivorName + " is secretly in love with you.";
    }

    private void NewSpouseText()
    {
        eventQuestionText.text = dailySurvivorName + " is the love of my life and a true partner is every sense of the word.";
    }

    private void NewSpouseRejectedText()
    {
        eventQuestionText.text = dailySurvivorName + " is not ready to marry right now. (TIP: Improve your SMARTS)";
    }

    private void NewSpouseSuccessText()
    {
        eventQuestionText.text = dailySurvivorName + " accepts your proposal and is now your spouse.";
    }
}
