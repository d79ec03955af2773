using UnityEngine;

/// <summary>
/// The leaders' names, surnames and portraits, set in the inspector on the object named
/// "PlayerData".
/// </summary>
public class PlayerData : MonoBehaviour
{
    public string[] playerNames;
    public string[] playerSurnames;
    public Sprite[] playerPortraits;
}
