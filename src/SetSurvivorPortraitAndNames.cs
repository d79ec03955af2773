/*
 * Shows one survivor's name, portrait and full name on optional UI elements, choosing the survivor
 * by relationshipType. Each time the object is enabled, SetRelationshipType resolves a survivor
 * index from saved values. A coroutine then waits 0.1 seconds, reads that index from the survivor
 * data table and fills the UI. Some types read the survivor index directly; NewSurvivor, the story
 * choices and BanishedSurvivor read a slot number first and then take the survivor saved in that
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetSurvivorPortraitAndNames : MonoBehaviour
{
    private DailySurvivorData survivor;
    private GameObject playerDataGameObject;

    public enum RelationshipTypeEnum
    {
        Player,
        DailySurvivor,
        BestFriend,
        Lover,
        Spouse,
        NewSurvivor,
        StoryChoice1,
        StoryChoice2,
        BanishedSurvivor
    }

    public RelationshipTypeEnum relationshipType;

    [Header("IF NEW SURVIVOR")]
    [Range(1, 3)] public int NewSurvivorNumber = 1;

    [Header("UI")]
    public Text survivorNameText;
    public Image survivorPortraitImage;
    public Text survivorFullNameText;

    /// <summary>
    /// Set before the coroutine starts and read only after its wait, so two updates within 0.1
    /// seconds both show the later selection.
    /// </summary>
    int selectedSurvivor;

    private void OnEnable()
    {
        UpdateSurvivorPortraitAndNames();
    }

    public void UpdateSurvivorPortraitAndNames()
    {
        SetRelationshipType();
        StartCoroutine(GetSurvivorData());
    }

    void SetRelationshipType()
    {
        switch (relationshipType)
        {
            case RelationshipTypeEnum.DailySurvivor:
                Debug.Log("Daily Survivor");
                SetDailySurvivor();
                break;
            case RelationshipTypeEnum.BestFriend:
                Debug.Log("Best Friend");
                SetBestFriend();
                break;
            case RelationshipTypeEnum.Lover:
                Debug.Log("Lover");
                SetBestLover();
                break;
            case RelationshipTypeEnum.Spouse:
                Debug.Log("Spouse");
                SetBestSpouse();
                break;
            case RelationshipTypeEnum.NewSurvivor:
                Debug.Log("New Survivor");
                SetNewSurvivor();
                break;

            case RelationshipTypeEnum.StoryChoice1:
                Debug.Log("Story Choice 1");
                SetStoryChoice1();
                break;
            case RelationshipTypeEnum.StoryChoice2:
                Debug.Log("Story Choice 2");
                SetStoryChoice2();
                break;
            case RelationshipTypeEnum.BanishedSurvivor:
                Debug.Log("Banished Survivor");
                SetBanishedSurvivor();
                break;
            // Player has no case of its own and lands here, as does any unlisted value.
            default:
                Debug.Log("Player");
                SetPlayer();
                break;
        }
    }

    void SetPlayer()
    {
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"));
    }

    void SetDailySurvivor()
    {
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("dailySurvivor"));
    }

    void SetBestFriend()
    {
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
    }

    void SetBestLover()
    {
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
    }

    void SetBestSpouse()
    {
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
    }

    void SetNewSurvivor()
    {
        // The unlocked count is stored as a float and rounded.
        int totalUnlocked = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
        // NewSurvivorNumber, 1 to 3, picks one of the three slots starting at the unlocked count;
        // e.g. 5 unlocked and number 2 gives slot 6.
        totalUnlocked = totalUnlocked + NewSurvivorNumber - 1;
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + totalUnlocked));
    }

    void SetStoryChoice1()
    {
        int choice1 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice1"));
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + choice1));
    }
    void SetStoryChoice2()
    {
        int choice2 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice2"));
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + choice2));
    }

    void SetBanishedSurvivor()
    {
        int chosenBanishedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("chosenBanishedSurvivor"));
        selectedSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + chosenBanishedSurvivor));
    }

    System.Collections.IEnumerator GetSurvivorData()
    {
        // The index was already chosen synchronously; only the table read and UI update wait.
        yield return new WaitForSeconds(0.1f);

        survivor = (DailySurvivorData)SurvivorScriptableObjectData.Instance.survivorData[selectedSurvivor];

        UpdateSurvivor();
    }

    void UpdateSurvivor()
    {
        // Each UI target may be left unassigned, and is then skipped.
        if (survivorNameText != null)
        {
            survivorNameText.text = ("" + survivor.SurvivorName);
        }

        if (survivorPortraitImage != null)
        {
            survivorPortraitImage.sprite = survivor.SurvivorPortrait;
        }

        if (survivorFullNameText != null)
        {
            // Looks up the object named PlayerData on every full-name update; if none exists in a
            // loaded scene, Find returns null and the next line fails.
            playerDataGameObject = GameObject.Find("PlayerData");

            // The surname index is read from the saved surname value and rounded.
            string playerSurname = playerDataGameObject.GetComponent<PlayerData>().playerSurnames[Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("surname"))];

            survivorFullNameText.text = ("" + survivor.SurvivorName) + " " + playerSurname + " " + ("" + survivor.SurvivorProfession);
        }
    }
}
