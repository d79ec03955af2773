/*
 * Decides whether a map goal button is visible and in which state, from saved level, goal status
 * and progress. Each time the object is enabled it reloads the save data, then either hides itself
 * or sets the locked or unlocked look with a progress fill. ShowHelpText relies on the status and
 * level read during that last enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapButton : MonoBehaviour
{
    [Header("GOAL")]
    [SerializeField] int goalNumber;
    [SerializeField] int levelNeededToUnlock;
    [SerializeField] string textGoalDesc;
    [Header("UNLOCKING")]
    [SerializeField] int showOnLevel;
    [SerializeField] bool isTherePreReqToShow;
    [Tooltip("Only required if isTherePreReqToShow is checked")]
    [SerializeField] int goalPreReq;
    [SerializeField] string textUnlockDesc;
    [Header("BUTTON STATES")]
    [SerializeField] GameObject buttonLocked;
    [SerializeField] GameObject buttonUnlocked;
    [SerializeField] GameObject buttonComplete;
    [Header("TEXT")]
    [SerializeField] Text unlockedPercentText;
    [SerializeField] Text completePercentText;
    [SerializeField] Text helpText;

    private int currentLevel;
    private int mapButtonStatus;
    private int preReqStatus;
    private float mapButtonProgress;
    private float goalProgress;

    private void OnEnable()
    {
        gameObject.SetActive(true);
        GetSaveData();
        // With a prerequisite, visibility depends only on that goal's status being above 1,
        // complete; showOnLevel is then ignored.
        if(isTherePreReqToShow)
        {
            preReqStatus = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map" + goalPreReq + "Status"));
            if(preReqStatus > 1)
                SetButtonStates();
            else
                gameObject.SetActive(false);
        }
        else
        {
            if(currentLevel >= showOnLevel)
                SetButtonStates();
            else
                gameObject.SetActive(false);
        }
    }

    void GetSaveData()
    {
        currentLevel = SecurePlayerPrefs.GetInt("levelUp_actualLevel");
        // Status and progress are stored as floats and floored, so 1.9 counts as status 1.
        mapButtonStatus = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map" + goalNumber + "Status"));
        mapButtonProgress = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map" + goalNumber + "Progress"));
        // Progress is loaded only for unfinished goals; 57.8 floors to 57, giving 0.57 and later
        // "57%".
        if(mapButtonStatus < 2)
            goalProgress = Mathf.Clamp(mapButtonProgress / 100, 0f, 1f);
    }

    void SetButtonStates()
    {
        // status 2 = complete
        // status 1 = current goal
        // status 0 = locked
        if(mapButtonStatus == 2)
        {
            // Completed goals hide regardless of level or prerequisite.
            gameObject.SetActive(false);
        }
        else
        {
            // A goal needs both the level and status 1; status 0 stays locked at any level.
            if(currentLevel >= levelNeededToUnlock && mapButtonStatus == 1)
            {
                buttonLocked.SetActive(false);
                buttonUnlocked.SetActive(true);
                // Both layers show together; the complete layer's image fill shows the progress.
                buttonComplete.SetActive(true);
                SetProgress();
            }
            else
            {
                buttonLocked.SetActive(true);
                buttonUnlocked.SetActive(false);
                buttonComplete.SetActive(false);
            }
        }
    }

    void SetProgress()
    {
        buttonComplete.GetComponent<Image>().fillAmount = goalProgress;
        unlockedPercentText.text = Mathf.RoundToInt(goalProgress * 100) + "%";
        completePercentText.text = Mathf.RoundToInt(goalProgress * 100) + "%";
    }

    public void ShowHelpText()
    {
        // Completed goals leave the help text unchanged.
        if(mapButtonStatus != 2)
        {
            if(currentLevel >= levelNeededToUnlock && mapButtonStatus == 1)
                helpText.text = textGoalDesc;
            else
                helpText.text = textUnlockDesc;
        }
    }

}
