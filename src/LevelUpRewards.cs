/*
 * On Awake, reads the player's level, works out a reward and fires OnCollectReward. It then fills
 * the screen with the level, the reward and two survivor cards. The reward is only computed and
 * shown here; whatever acts on it runs in the event's listeners, before UpdateUI fills the screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Events;

public class LevelUpRewards : MonoBehaviour {
	[HideInInspector] int currentLevel, currentReward, totalSurvivorsUnlocked;
	
	[Header("Level")]
	public Text levelNumberUI, levelRewardUI;
	[Header("Data")]
	[SerializeField] GameObject playerDataGameObject;
	[SerializeField] GameObject survivorDataGameObject;
	private DailySurvivorData survivor;

	[Header ("Character Gender Sprites")]
	public Sprite spriteGenderMale;
	public Sprite spriteGenderFemale;

	[Header("Survivor 1")]
	[SerializeField] Text newSurvivor1NameText;
	[SerializeField] Image newSurvivor1Image;
	[SerializeField] Image newSurvivor1GenderImage;

	[Header("Survivor 2")]
	[SerializeField] Text newSurvivor2NameText;
	[SerializeField] Image newSurvivor2Image;
	[SerializeField] Image newSurvivor2GenderImage;


	public C_LevelUpEvents events;

	// Use this for initialization
	void Awake () {
		GetReward ();
		UpdateUI ();
	}

	public void GetReward()
	{
		currentLevel = SecurePlayerPrefs.GetInt("levelUp_actualLevel");
        Debug.Log("CURRENT LEVEL = " + currentLevel);
        // Starts at 200 and adds 20 per level above 1, so level 5 gives 280.
        currentReward = 200 + ((currentLevel - 1) * 20);
		AwardRewardNow ();
	}

	void UpdateUI()
	{
		levelNumberUI.text = currentLevel.ToString ();
		levelRewardUI.text = currentReward.ToString ();
		totalSurvivorsUnlocked = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("totalSurvivorsUnlocked"));
		// The cards show survivor slot totalSurvivorsUnlocked and the one after it, so 3 unlocked
		// reads keys Survivor3 and Survivor4. Each slot key holds an index into survivorData, and
		// its Surname key holds an index into playerSurnames.
		int survivor1 = totalSurvivorsUnlocked;
		int whichSurvivor1 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + survivor1));
		DailySurvivorData scriptableObject1 = SurvivorScriptableObjectData.Instance.survivorData[whichSurvivor1] as DailySurvivorData;
		string surname1 = playerDataGameObject.GetComponent<PlayerData> ().playerSurnames [Mathf.RoundToInt (SecurePlayerPrefs.GetFloat ("Survivor" + survivor1 + "Surname"))];
		newSurvivor1NameText.text = scriptableObject1.SurvivorName + " " + surname1 + " " + scriptableObject1.SurvivorProfession;
		newSurvivor1Image.sprite = scriptableObject1.SurvivorPortrait;
		// The gender icon follows the survivor's isFemale flag.
		if (scriptableObject1.isFemale == true) {
			newSurvivor1GenderImage.sprite = spriteGenderFemale;
		} else {
			newSurvivor1GenderImage.sprite = spriteGenderMale;
		}

		int survivor2 = totalSurvivorsUnlocked + 1;
		int whichSurvivor2 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + survivor2));
		DailySurvivorData scriptableObject2 = SurvivorScriptableObjectData.Instance.survivorData[whichSurvivor2] as DailySurvivorData;
		string surname2 = playerDataGameObject.GetComponent<PlayerData> ().playerSurnames [Mathf.RoundToInt (SecurePlayerPrefs.GetFloat ("Survivor" + survivor2 + "Surname"))];
		newSurvivor2NameText.text = scriptableObject2.SurvivorName + " " + surname2 + " " + scriptableObject2.SurvivorProfession;
		newSurvivor2Image.sprite = scriptableObject2.SurvivorPortrait;
		if (scriptableObject2.isFemale == true) {
			newSurvivor2GenderImage.sprite = spriteGenderFemale;
		} else {
			newSurvivor2GenderImage.sprite = spriteGenderMale;
		}
	}

	public void AwardRewardNow()
	{
		events.OnCollectReward.Invoke ();
	}

	/// <summary>
	/// A serializable UnityEvent subclass and a wrapper class, so OnCollectReward can be wired up
	/// in the Inspector.
	/// </summary>
	[System.Serializable]
	public class mEvent : UnityEvent {
	}

	[System.Serializable]
	public class C_LevelUpEvents
	{
		public mEvent OnCollectReward;
	}
}
