/*
 * Chooses two survivors for story choices and stores their numbers in game values through
 * valueManager. After a delay, the coroutine resolves the two ValueScripts from the inspector
 * types. CheckForStoryChoices, called from outside, then reads the unlocked-survivor count. It
 * either takes the two lowest-numbered survivors whose status is 2 or 3, or takes the two
 * highest-numbered ones, or zeroes both values when at most one survivor is unlocked.
 */
using System.Collections;
using UnityEngine;

public class SetStoryChoices : MonoBehaviour
{
    [Header("CHOICE 1")]
    public valueDefinitions.values vs_type_storyChoice1;
    /// <summary>
    /// Filled only once StartTheProcess resumes. CheckForStoryChoices dereferences it, so that
    /// method must not run before then.
    /// </summary>
    private ValueScript vs_storyChoice1;

    [Header("CHOICE 2")]
    public valueDefinitions.values vs_type_storyChoice2;
    private ValueScript vs_storyChoice2;

    [Header("ONLY USE AFTER ADDING 2 NEW SURVIVORS")]
    public bool SetChoicesToNewestSurvivors;

    /// <summary>
    /// Shared between the two ascending scans. CheckForStoryChoice1 leaves it one past its match,
    /// so CheckForStoryChoice2 continues from there.
    /// </summary>
    private int numSurvivorsCounted;
    private int numSurvivorsToCount;

    private void Awake()
    {
        StartCoroutine(StartTheProcess());
    }

    private IEnumerator StartTheProcess()
    {
        yield return new WaitForSeconds(.1f);

        vs_storyChoice1 = valueManager.instance.getFirstFittingValue(vs_type_storyChoice1);
        vs_storyChoice2 = valueManager.instance.getFirstFittingValue(vs_type_storyChoice2);
    }

    public void CheckForStoryChoices()
    {
        numSurvivorsToCount = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
        // With 0 or 1 survivors unlocked no pair exists, so both choice values are reset to 0.
        if (numSurvivorsToCount > 1)
        {
            if (SetChoicesToNewestSurvivors)
            {
                SetStoryChoicesToNewestSurvivors();
                return;
            }
            else
            {
                // Order matters, because CheckForStoryChoice2 starts from numSurvivorsCounted as
                // CheckForStoryChoice1 left it. With statuses 1, 2 and 3 for survivors 0 to 2,
                // choice 1 becomes survivor 1, the second scan starts at 2, and choice 2 becomes
                // survivor 2.
                CheckForStoryChoice1();
                CheckForStoryChoice2();
            }
        } else
        {
            valueManager.instance.setValue(vs_storyChoice1.valueType, 0f);
            valueManager.instance.setValue(vs_storyChoice2.valueType, 0f);
        }
    }

    private void CheckForStoryChoice1()
    {
        numSurvivorsCounted = 0;
        // If no survivor qualifies, the loop ends with numSurvivorsCounted equal to the count and
        // the second scan does nothing. Neither value is written, so both keep their earlier
        // values.
        for (int survivorNum = 0; survivorNum < numSurvivorsToCount; survivorNum++)
        {
            int survivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + survivorNum + "Status"));
            // Counted before the status test, so a match at survivor n leaves the counter at n +
            // 1.
            numSurvivorsCounted++;

            if (survivorStatus == 2 || survivorStatus == 3)
            {
                valueManager.instance.setValue(vs_storyChoice1.valueType, survivorNum);
                Debug.Log("=====STORY CHOICE 1 = Survivor " + survivorNum + " =====");
                break;
            }
        }
    }

    private void CheckForStoryChoice2()
    {
        // This starts where choice 1 stopped.
        for (int survivorNum = numSurvivorsCounted; survivorNum < numSurvivorsToCount; survivorNum++)
        {
            int survivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + survivorNum + "Status"));
            numSurvivorsCounted++;

            if (survivorStatus == 2 || survivorStatus == 3)
            {
                valueManager.instance.setValue(vs_storyChoice2.valueType, survivorNum);
                Debug.Log("=====STORY CHOICE 2 = Survivor " + survivorNum + " =====");
                break;
            }
        }
    }

    private void SetStoryChoicesToNewestSurvivors()
    {
        int numSetChoice1 = 0;
        int numSetChoice2 = 0;

        // Scans downward from numSurvivorsToCount through 0. The first qualifying survivor found,
        // the highest number, becomes choice 2, and the next one down becomes choice 1. With
        // qualifying survivors 5 and 3, choice 2 is 5 and choice 1 is 3.
        for (int survivorNum = numSurvivorsToCount; survivorNum >= 0; survivorNum--)
        {
            int survivorStatus = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + survivorNum + "Status"));

            if (survivorStatus == 2 || survivorStatus == 3)
            {
                // Choice 2 is filled first. The break after choice 1 ends the scan once both are
                // set.
                if (numSetChoice2 == 0)
                {
                    numSetChoice2 = survivorNum;
                    valueManager.instance.setValue(vs_storyChoice2.valueType, survivorNum);
                    Debug.Log("=====STORY CHOICE 2 = Survivor " + survivorNum + " =====");
                } else
                {
                    if (numSetChoice1 == 0)
                    {
                        numSetChoice1 = survivorNum;
                        valueManager.instance.setValue(vs_storyChoice1.valueType, survivorNum);
                        Debug.Log("=====STORY CHOICE 1 = Survivor " + survivorNum + " =====");
                        break;
                    }
                }
            }
        }
    }
}
