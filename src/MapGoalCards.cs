/*
 * Shows a goal's saved progress as an image fill and two percentage labels, refreshed on each
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapGoalCards : MonoBehaviour
{
    /// <summary>
    /// Selects the saved key read, e.g. 3 reads map3Progress.
    /// </summary>
    [SerializeField] int goalNumber;
    [SerializeField] GameObject Complete;
    [SerializeField] Text unlockedPercentText;
    [SerializeField] Text completePercentText;

    private int currentLevel;
    private float mapButtonProgress;
    private float goalProgress;

    private void OnEnable()
    {
        GetSaveData();
    }

    void GetSaveData()
    {
        currentLevel = SecurePlayerPrefs.GetInt("levelUp_actualLevel");
        // Floors the stored float before scaling: 140 clamps to 1 and shows 100%, and 33.9 shows
        // 33%.
        mapButtonProgress = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map" + goalNumber + "Progress"));
        goalProgress = Mathf.Clamp(mapButtonProgress / 100, 0f, 1f);
        SetProgress();
    }

    void SetProgress()
    {
        Complete.GetComponent<Image>().fillAmount = goalProgress;
        unlockedPercentText.text = Mathf.RoundToInt(goalProgress * 100) + "%";
        completePercentText.text = Mathf.RoundToInt(goalProgress * 100) + "%";

    }
}
