/*
 * Copies saved values from SecurePlayerPrefs into public float fields, once, one frame after
 * Start, so other components can read a snapshot. The snapshot covers name and surname ids, days,
 * group counts, the six stats, kills, relationship flags and sliders, fourteen character values,
 * coins, ad counters and survivor counts. Counters are floored and most other values rounded, and
 * every result is stored as a whole-number float. Later changes to the saved values are not picked
 * up, because GetValues runs only from that coroutine.
 */
using UnityEngine;
using System.Collections;

public class getValuesForAnalytics : MonoBehaviour  {
	/// <summary>
	/// Hidden in the Inspector but public so code can read them; each holds 0 until the delayed
	/// read runs.
	/// </summary>
	[HideInInspector] public float varName, varSurname, varDays, varDaysCurrentPlayer, varSoldiers, varFollowers, varElders, varResources, varLeadership, varSmarts, varCharisma, varLuck, varAppeal, varHealth, 
	varGamesPlayed, varZombieKills, varSurvivorKills, varHasBestFriend, varBestFriendSlider, varHasLover, varLoverSlider, varHasSpouse, varSpouseSlider, varHasBeenBitten, varPlayerLevel, varCharacter1, varCharacter2, varCharacter3, varCharacter4, varCharacter5, 
	varCharacter6, varCharacter7, varCharacter8, varCharacter9, varCharacter10, varCharacter11, varCharacter12, varCharacter13, varCharacter14, varCoins, varAdsPlayedGameOver, varAdsDeclinedGameOver, varAdsPlayedGameOverLifetime, varAdsDeclinedGameOverLifetime, varAdsPlayed, varAdsDeclined, 
	varAdsPlayedLifetime, varAdsDeclinedLifetime, varTotalActiveSurvivors, varDailySurvivor;

	// Use this for initialization
	void Start () {
		StartCoroutine (oneFrame ());
	}

	IEnumerator oneFrame(){
		// Yielding null resumes on the next frame, so the read comes after every Start of the
		// first frame has run.
		yield return null;
		GetValues ();
	}

	private void GetValues(){
		// FloorToInt drops the fraction, so 12.9 stored days become 12.
		varName = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("name"));
		varSurname = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("surname"));
		varDays = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("days"));
		varDaysCurrentPlayer = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("daysCurrentPlayer"));
		// RoundToInt goes to the nearest integer, so a stored 12.6 becomes 13 here, where floor
		// would give 12.
		varSoldiers = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("soldiers"));
		varFollowers = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("followers"));
		varElders = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("elders"));
		varResources = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("resources"));
		varLeadership = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("leadership"));
		varSmarts = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("smarts"));
		varCharisma = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("charisma"));
		varLuck = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("luck"));
		varAppeal = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("appeal"));
		varHealth = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("health"));
		// Games played is floored like the other counters.
		varGamesPlayed = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("gamesPlayed"));
		varZombieKills = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("zombieKills"));
		varSurvivorKills = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("survivorKills"));
		varHasBestFriend = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
		varBestFriendSlider = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("bestFriendSlider"));
		varHasLover = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
		varLoverSlider = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("loverSlider"));
		varHasSpouse = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
		varSpouseSlider = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("spouseSlider"));
		varHasBeenBitten = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBeenBitten"));
		varPlayerLevel = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("playerLevel"));
		// Keys character1 through character14 map one to one onto varCharacter1 through
		// varCharacter14.
		varCharacter1 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character1"));
		varCharacter2 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character2"));
		varCharacter3 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character3"));
		varCharacter4 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character4"));
		varCharacter5 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character5"));
		varCharacter6 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character6"));
		varCharacter7 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character7"));
		varCharacter8 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character8"));
		varCharacter9 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character9"));
		varCharacter10 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character10"));
		varCharacter11 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character11"));
		varCharacter12 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character12"));
		varCharacter13 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character13"));
		varCharacter14 = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("character14"));
		// Coins and the ad counters below are floored.
		varCoins = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("coins"));
		varAdsPlayedGameOver = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsPlayedGameOver"));
		varAdsDeclinedGameOver = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsDeclinedGameOver"));
		// Per-run ad counts are read before the lifetime totals, but each key fills its own field,
		// so the order has no effect.
		varAdsPlayed = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsPlayed"));
		varAdsDeclined = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsDeclined"));
		varAdsPlayedGameOverLifetime = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsPlayedGameOverLifetime"));
		varAdsDeclinedGameOverLifetime = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsDeclinedGameOverLifetime"));
		varAdsPlayedLifetime = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsPlayedLifetime"));
		varAdsDeclinedLifetime = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("adsDeclinedLifetime"));
		// The survivor count and the daily survivor id are floored as well.
		varTotalActiveSurvivors = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("totalActiveSurvivors"));
		varDailySurvivor = Mathf.FloorToInt (SecurePlayerPrefs.GetFloat ("dailySurvivor"));
	}
}
