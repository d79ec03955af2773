using UnityEngine;

/// <summary>
/// Sits on the object named "Values" and gives the leader's name.
/// </summary>
public class CountryNameGenerator : MonoBehaviour
{
    /// <summary>
    /// The saved name and surname of the PlayerData on the object named "PlayerData", worked out
    /// each time it is read.
    /// </summary>
    public string fullPlayerName
    {
        get
        {
            PlayerData playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
            return playerData.playerNames[Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"))] + " " + playerData.playerSurnames[Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("surname"))];
        }
    }
}
