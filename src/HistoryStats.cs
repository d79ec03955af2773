/*
 * Shows totals read from SecurePlayerPrefs each time the object is enabled: days reached, leaders
 * created, and zombie and survivor kills summed over the current and previous runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class HistoryStats : MonoBehaviour {
	[SerializeField] Text
	textDays,
	textLeaders,
	textZombies,
	textSurvivors;
	
	void OnEnable () {
		DisplayUpdatedStats();
	}

	private void DisplayUpdatedStats(){
		int dayReached = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat ("days"));
		// Fixed at 0, so the shown total is just the stored days rounded.
		int dayReachedLastRun = 0;
		int totalDayReached = dayReached + dayReachedLastRun;
		textDays.text = totalDayReached.ToString();

		// One more than the stored count, so 4 stored games show 5.
		int leadersCreated = Mathf.RoundToInt (SecurePlayerPrefs.GetFloat ("gamesPlayed")) + 1;
		textLeaders.text = leadersCreated.ToString ();

		int zombiesKilled = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("zombieKills"));
		int zombiesKilledPrevRuns = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("zombieKillsTotal"));
		int totalZombiesKilled = zombiesKilled + zombiesKilledPrevRuns;
		textZombies.text = totalZombiesKilled.ToString();

		int survivorsKilled = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("survivorKills"));
		int survivorsKilledPrevRuns = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("survivorKillsTotal"));
		int totalSurvivorsKilled = survivorsKilled + survivorsKilledPrevRuns;
		textSurvivors.text = totalSurvivorsKilled.ToString();
	}
}
