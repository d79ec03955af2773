/*
 * Shows on Awake the PlayerData.playerNames entry whose index is the rounded float saved under
 * name.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplayPlayerName : MonoBehaviour {
    [SerializeField] private GameObject playerDataGameObject;
    [SerializeField] Text playerNameText;
    private int numPlayer;

    private void Awake()
    {
        numPlayer = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"));
        playerNameText.text = playerDataGameObject.GetComponent<PlayerData>().playerNames[numPlayer];
    }
}
