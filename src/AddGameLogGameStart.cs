/*
 * Logs the opening line of a run, "The story of <name> <surname> <profession>.", built from saved
 * indices.
 */
using UnityEngine;




public class AddGameLogGameStart : MonoBehaviour

{
    private string playerName;
    private GameObject valuesGameObject;
    private DailySurvivorData survivor;
    private GameObject playerDataGameObject;


    private void Awake()
    {
        // Requires a scene object named Values that carries a CountryNameGenerator.
        valuesGameObject = GameObject.Find("Values");
        playerName = valuesGameObject.GetComponent<CountryNameGenerator>().fullPlayerName.ToString();
    }

    public void addGameLogStartGameText()
        {
        // The saved name index selects the survivor, and the saved surname index picks from
        // PlayerData.playerSurnames, so a PlayerData object must exist when this is called.
        int securePrefsNameInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("name"));
        survivor = SurvivorScriptableObjectData.Instance.survivorData[securePrefsNameInt] as DailySurvivorData;
        playerDataGameObject = GameObject.Find("PlayerData");
        string surname = playerDataGameObject.GetComponent<PlayerData>().playerSurnames[Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("surname"))];
        string txt = survivor.SurvivorName.ToString() + " " + surname + " " + survivor.SurvivorProfession.ToString();

            GameLogger.instance.addGameLog("The story of " + txt + ".");
        }
    }
