/*
 * Builds one random premium character for display and applies its values through EventScript only
 * when asked. Start hides the new-player marker and runs GenNewPremiumPlayer, whose order matters.
 * ShuffleStatOrder fills the six choose fields that GenPremiumStats and GenPremiumSurname read,
 * then the stat and name fields are copied into valuesToChange, and then UpdateUI shows them. Two
 * stats get high values, two get mid values and the other two keep low values. SaveCharacter later
 * passes each prepared modifier to EventScript.executeValueChange.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GenRandomPremiumPlayer : MonoBehaviour {

	/// <summary>
	/// Shuffled in place; each entry plus 1 is a stat id, where GenPremiumStats reads 1 as
	/// leadership through 6 as health.
	/// </summary>
	public int[] statNumbersList = new int[] {0,1,2,3,4,5};
	/// <summary>
	/// Stat ids from 1 to 6, all different after a shuffle, deciding which stats land in which
	/// band.
	/// </summary>
	int chooseHighStat1, chooseHighStat2, chooseMidStat1, chooseMidStat2, chooseLowStat1, chooseLowStat2;

	/// <summary>
	/// Bands feed Random.Range with an exclusive max, so a high stat is 75 to 89, a mid stat 60 to
	/// 74 and a low stat 45 to 59.
	/// </summary>
	int highStatValueMin = 75;
	int highStatValueMax = 90;

	int midStatValueMin = 60;
	int midStatValueMax = 75;

	int lowStatValueMin = 45;
	int lowStatValueMax = 60;

	int statLeadership, statSmarts, statCharisma, statLuck, statAppeal, statHealth;
	int playerName, playerSurname, playerGender;

	[Header ("Player Data")]
	[SerializeField] GameObject playerDataGameObject;

	[Header ("Player")]
	[SerializeField] Text textPlayerFullName;
	[SerializeField] Image playerPortrait;
	[SerializeField] GameObject newPlayerGameObject;

	[Header ("UI Text")]
	[SerializeField] Text textLeadership;
	[SerializeField] Text textSmarts;
	[SerializeField] Text textCharisma;
	[SerializeField] Text textLuck;
	[SerializeField] Text textAppeal;
	[SerializeField] Text textHealth;

	[Header ("UI Sliders")]
	[SerializeField] Slider sliderLeadership;
	[SerializeField] Slider sliderSmarts;
	[SerializeField] Slider sliderCharisma;
	[SerializeField] Slider sliderLuck;
	[SerializeField] Slider sliderAppeal;
	[SerializeField] Slider sliderHealth;

	[Header ("Premium Player Info")]
	[SerializeField] int playerCost;

	[Header ("Arrays")]
	[Tooltip("Define the value changes when calling 'ChangeValues()'")]
	public EventScript.resultModifier[] valuesToChange;

	// Use this for initialization
	void Start () {
		// Hidden first; GenPremiumName turns it back on only when the unlock flag is set.
		newPlayerGameObject.SetActive (false);
		GenNewPremiumPlayer ();
	}
		
	private void GenNewPremiumPlayer(){
		ShuffleStatOrder (statNumbersList);
		GenPremiumStats ();
		GenPremiumName ();
		GenPremiumSurname ();
		SetValuesToChange ();
		UpdateUI ();
	}

	/// <summary>
	/// Shuffles from the end, and once index i is swapped no later step touches it, so reading a[i]
	/// right after the swap gives its final value. Index 0 feeds high 1, index 1 feeds high 2,
	/// indexes 2 and 3 feed mid, and indexes 4 and 5 feed low, each plus 1. With fewer than six
	/// entries, the unreached choose fields are left unchanged.
	/// </summary>
	private void ShuffleStatOrder(int[] a) {
		for (int i = a.Length - 1; i >= 0; i--) {
			int j = Random.Range (0, i+1);
			int temp = a [i];
			a [i] = a [j];
			a [j] = temp;
			if (i == 0) {
				chooseHighStat1 = a [i] + 1;
			}
			if (i == 1) {
				chooseHighStat2 = a [i] + 1;
			}
			if (i == 2) {
				chooseMidStat1 = a [i] + 1;
			}
			if (i == 3) {
				chooseMidStat2 = a [i] + 1;
			}
			if (i == 4) {
				chooseLowStat1 = a [i] + 1;
			}
			if (i == 5) {
				chooseLowStat2 = a [i] + 1;
			}
		}
	}

	/// <summary>
	/// Logs the six chosen stat ids to the console.
	/// </summary>
	private void ListReorderedStats(){
		Debug.Log ("=== NEW PREMIUM HIGH 1 STAT = " + chooseHighStat1);
		Debug.Log ("=== NEW PREMIUM HIGH 2 STAT = " + chooseHighStat2);
		Debug.Log ("=== NEW PREMIUM MID 1 STAT = " + chooseMidStat1);
		Debug.Log ("=== NEW PREMIUM MID 2 STAT = " + chooseMidStat2);
		Debug.Log ("=== NEW PREMIUM LOW 1 STAT = " + chooseLowStat1);
		Debug.Log ("=== NEW PREMIUM LOW 2 STAT = " + chooseLowStat2);
	}

	/// <summary>
	/// Every stat first gets a low roll, then the two high picks and the two mid picks overwrite
	/// theirs. Because the shuffled ids are distinct, no overwrite hits another pick, and the two
	/// low ids keep their low roll. Example: high ids 3 and 6 with mid ids 1 and 4 leave smarts and
	/// appeal low.
	/// </summary>
	private void GenPremiumStats(){
		SetAllStatsToLowValue ();

		int newStatValue1 = Random.Range (highStatValueMin, highStatValueMax);
		if (chooseHighStat1 == 1) {
			statLeadership = newStatValue1;
		} else if (chooseHighStat1 == 2) {
			statSmarts = newStatValue1;
		} else if (chooseHighStat1 == 3) {
			statCharisma = newStatValue1;
		} else if (chooseHighStat1 == 4) {
			statLuck = newStatValue1;
		} else if (chooseHighStat1 == 5) {
			statAppeal = newStatValue1;
		} else {
	// Any id outside 1 to 5, which after the shuffle means 6, goes to health.
	statHealth = newStatValue1;}
	
		int newStatValue2 = Random.Range (highStatValueMin, highStatValueMax);
		if (chooseHighStat2 == 1) {
			statLeadership = newStatValue2;
		} else if (chooseHighStat2 == 2) {
			statSmarts = newStatValue2;
		} else if (chooseHighStat2 == 3) {
			statCharisma = newStatValue2;
		} else if (chooseHighStat2 == 4) {
			statLuck = newStatValue2;
		} else if (chooseHighStat2 == 5) {
			statAppeal = newStatValue2;
		} else {
			statHealth = newStatValue2;
		}

		int newStatValue3 = Random.Range (midStatValueMin, midStatValueMax);
		if (chooseMidStat1 == 1) {
			statLeadership = newStatValue3;
		} else if (chooseMidStat1 == 2) {
			statSmarts = newStatValue3;
		} else if (chooseMidStat1 == 3) {
			statCharisma = newStatValue3;
		} else if (chooseMidStat1 == 4) {
			statLuck = newStatValue3;
		} else if (chooseMidStat1 == 5) {
			statAppeal = newStatValue3;
		} else {statHealth = newStatValue3;}

		int newStatValue4 = Random.Range (midStatValueMin, midStatValueMax);
		if (chooseMidStat2 == 1) {
			statLeadership = newStatValue4;
		} else if (chooseMidStat2 == 2) {
			statSmarts = newStatValue4;
		} else if (chooseMidStat2 == 3) {
			statCharisma = newStatValue4;
		} else if (chooseMidStat2 == 4) {
			statLuck = newStatValue4;
		} else if (chooseMidStat2 == 5) {
			statAppeal = newStatValue4;
		} else {statHealth = newStatValue4;}
	}

	private void SetAllStatsToLowValue(){
		statLeadership = Random.Range (lowStatValueMin, lowStatValueMax);
		statSmarts = Random.Range (lowStatValueMin, lowStatValueMax);
		statCharisma = Random.Range (lowStatValueMin, lowStatValueMax);
		statLuck = Random.Range (lowStatValueMin, lowStatValueMax);
		statAppeal = Random.Range (lowStatValueMin, lowStatValueMax);
		statHealth = Random.Range (lowStatValueMin, lowStatValueMax);
	}

	/// <summary>
	/// Premium names start at id 50, and the pool grows by one per level. lastAvailableName works
	/// out to 50 + level, so level 5 gives 55 and a random pick from 50 to 54.
	/// </summary>
	private void GenPremiumName(){
		int firstAvailableName = 50;
		int baseNamesAvailable = 3;
		int namesAddPerLevel = 1;
		int currentPlayerLevel = SecurePlayerPrefs.GetInt ("levelUp_actualLevel");
		int lastAvailableName = firstAvailableName + baseNamesAvailable + ((currentPlayerLevel - baseNamesAvailable) * namesAddPerLevel);
		// A positive unlock flag forces the newest id, lastAvailableName - 1, and shows the
		// new-player marker.
		if (SecurePlayerPrefs.GetInt ("showNewPremiumPlayerUnlock") > 0) {
			playerName = lastAvailableName - 1;
			newPlayerGameObject.SetActive (true);
		} else {
			playerName = Random.Range (firstAvailableName, lastAvailableName);
			newPlayerGameObject.SetActive (false);
		}
		// Odd ids from 51 to 69 set gender to 1; any other id leaves playerGender as it was.
		if (playerName == 51 || playerName == 53 || playerName == 55 || playerName == 57 || playerName == 59 || playerName == 61 || 
			playerName == 63 || playerName == 65 || playerName == 67 || playerName == 69) {
			playerGender = 1;
		}
	}

	/// <summary>
	/// isHigh1 (1 or 2) picks which of the two high stats decides the surname, and surnameNumber
	/// picks one of three surnames for it, so stat n gives 46 + 3n up to 48 + 3n. Example:
	/// chooseHighStat2 = 4, isHigh1 = 2 and surnameNumber = 1 give 59. With ids from 1 to 6,
	/// exactly one block matches.
	/// </summary>
	private void GenPremiumSurname(){
		int isHigh1 = Random.Range (1, 3);
		int surnameNumber = Random.Range (0, 3);
		if ((chooseHighStat1 == 1 && isHigh1 == 1) || (chooseHighStat2 == 1 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 49;
			} else if (surnameNumber == 1) {
				playerSurname = 50;
			} else {
				playerSurname = 51;
			}
		}
		if ((chooseHighStat1 == 2 && isHigh1 == 1) || (chooseHighStat2 == 2 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 52;
			} else if (surnameNumber == 1) {
				playerSurname = 53;
			} else {
				playerSurname = 54;
			}
		}
		if ((chooseHighStat1 == 3 && isHigh1 == 1) || (chooseHighStat2 == 3 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 55;
			} else if (surnameNumber == 1) {
				playerSurname = 56;
			} else {
				playerSurname = 57;
			}
		}
		if ((chooseHighStat1 == 4 && isHigh1 == 1) || (chooseHighStat2 == 4 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 58;
			} else if (surnameNumber == 1) {
				playerSurname = 59;
			} else {
				playerSurname = 60;
			}
		}
		if ((chooseHighStat1 == 5 && isHigh1 == 1) || (chooseHighStat2 == 5 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 61;
			} else if (surnameNumber == 1) {
				playerSurname = 62;
			} else {
				playerSurname = 63;
			}
		}
		if ((chooseHighStat1 == 6 && isHigh1 == 1) || (chooseHighStat2 == 6 && isHigh1 == 2)) {
			if (surnameNumber == 0) {
				playerSurname = 64;
			} else if (surnameNumber == 1) {
				playerSurname = 65;
			} else {
				playerSurname = 66;
			}
		}
	}

	/// <summary>
	/// Fixed slot order: slots 0 to 5 hold the stats from leadership to health, then slot 6 name, 7
	/// surname and 8 gender, so valuesToChange needs at least nine entries.
	/// </summary>
	private void SetValuesToChange(){
		valuesToChange [0].valueSet = statLeadership;
		valuesToChange [1].valueSet = statSmarts;
		valuesToChange [2].valueSet = statCharisma;
		valuesToChange [3].valueSet = statLuck;
		valuesToChange [4].valueSet = statAppeal;
		valuesToChange [5].valueSet = statHealth;
		valuesToChange [6].valueSet = playerName;
		valuesToChange [7].valueSet = playerSurname;
		valuesToChange [8].valueSet = playerGender;
	}

	/// <summary>
	/// playerName indexes both playerNames and playerPortraits, so those lists must line up by id.
	/// Each slider gets stat / 100, so 82 becomes 0.82.
	/// </summary>
	private void UpdateUI(){
		textPlayerFullName.text = playerDataGameObject.GetComponent<PlayerData> ().playerNames[playerName] + " " + playerDataGameObject.GetComponent<PlayerData> ().playerSurnames[playerSurname];
		playerPortrait.sprite = playerDataGameObject.GetComponent<PlayerData> ().playerPortraits [playerName];

		textLeadership.text = statLeadership.ToString ();
		textSmarts.text = statSmarts.ToString ();
		textCharisma.text = statCharisma.ToString ();
		textLuck.text = statLuck.ToString ();
		textAppeal.text = statAppeal.ToString ();
		textHealth.text = statHealth.ToString ();

		sliderLeadership.value = statLeadership/100f;
		sliderSmarts.value = statSmarts/100f;
		sliderCharisma.value = statCharisma/100f;
		sliderLuck.value = statLuck/100f;
		sliderAppeal.value = statAppeal/100f;
		sliderHealth.value = statHealth/100f;
	}

	/// <summary>
	/// Hands each modifier that SetValuesToChange filled, in array order, to
	/// EventScript.executeValueChange; nothing is applied before this call.
	/// </summary>
	public void SaveCharacter(){
		foreach (EventScript.resultModifier result in valuesToChange) {
			EventScript.executeValueChange (result);
		}
	}
		
}
