/*
 * Shows on Awake the PlayerData.playerNames entry whose 0-based index is the rounded float saved
 * under dailySurvivor.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplayDailySurvivorName : MonoBehaviour {
    [SerializeField] private GameObject playerDataGameObject;
    [SerializeField] Text dailySurvivorNameText;
    private int numSurvivor;

    private void Awake()
    {
        numSurvivor = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("dailySurvivor"));
        dailySurvivorNameText.text = playerDataGameObject.GetComponent<PlayerData>().playerNames[numSurvivor];
    }
}
