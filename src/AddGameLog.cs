/*
 * Writes a line into the game log under the sub-log chosen in subLogSelection, optionally filling
 * survivor-name placeholders first. When addSurvivorNameLog is on, addGameLogText reads saved
 * survivor indices from SecurePlayerPrefs and resolves each to a DailySurvivorData in
 * SurvivorScriptableObjectData.Instance. It then substitutes those names for the tokens before
 * handing the text to GameLogger.instance; otherwise the text passes through unchanged.
 */
using UnityEngine;




public class AddGameLog : MonoBehaviour

{
	/// <summary>
	/// Sub-log passed with every entry, whether or not names are substituted.
	/// </summary>
	public GameLogger.E_SubLogTarget subLogSelection;
    /// <summary>
    /// These survivor fields are refilled on each substituting call and are only read within that
    /// call.
    /// </summary>
    private DailySurvivorData survivor;
	private DailySurvivorData storyChoice1SurvivorData;
    private DailySurvivorData storyChoice2SurvivorData;
    private DailySurvivorData bffSurvivorData;
    private DailySurvivorData loverSurvivorData;
    private DailySurvivorData spouseSurvivorData;
    private DailySurvivorData chosenBanishedSurvivorData;

    [Tooltip("Add [NAME] to the log text to replace with survivor name.")]
    public bool addSurvivorNameLog = false;

	public void addGameLogText(string txt)
	{
        // All seven lookups run whenever this flag is on, even if the text contains none of the
        // tokens, so every saved index must point at a DailySurvivorData entry.
        if(addSurvivorNameLog)
        {
            
            int securePrefsSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("dailySurvivor"));
            int securePrefsBffSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
            int securePrefsLoverSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
            int securePrefsSpouseSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));

            // Story choices and the banished survivor are stored one step removed: the saved value
            // is a slot number, and "Survivor" + slot holds the survivor index, e.g. storyChoice1
            // = 2 reads Survivor2, whose value 5 selects survivorData[5].
            int securePrefsStoryChoice1Int = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice1"));
            int securePrefsStoryChoice2Int = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("storyChoice2"));
            int survivorStoryChoice1Int = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + securePrefsStoryChoice1Int));
            int survivorStoryChoice2Int = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + securePrefsStoryChoice2Int));

            int securePrefsChosenBanishedSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("chosenBanishedSurvivor"));
            int survivorChosenBanishedSurvivorInt = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("Survivor" + securePrefsChosenBanishedSurvivorInt));


            
            survivor = SurvivorScriptableObjectData.Instance.survivorData[securePrefsSurvivorInt] as DailySurvivorData;
            bffSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[securePrefsBffSurvivorInt] as DailySurvivorData;
            loverSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[securePrefsLoverSurvivorInt] as DailySurvivorData;
            spouseSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[securePrefsSpouseSurvivorInt] as DailySurvivorData;


            storyChoice1SurvivorData = SurvivorScriptableObjectData.Instance.survivorData[survivorStoryChoice1Int] as DailySurvivorData;
            storyChoice2SurvivorData = SurvivorScriptableObjectData.Instance.survivorData[survivorStoryChoice2Int] as DailySurvivorData;

            chosenBanishedSurvivorData = SurvivorScriptableObjectData.Instance.survivorData[survivorChosenBanishedSurvivorInt] as DailySurvivorData;

            // Tokens are replaced in this order, and a token that is absent from the text leaves
            // it unchanged.
            string text = txt.Replace("[NAME]", survivor.SurvivorName).Replace("[BFFNAME]", bffSurvivorData.SurvivorName).Replace("[LOVERNAME]", loverSurvivorData.SurvivorName).Replace("[SPOUSENAME]", spouseSurvivorData.SurvivorName).Replace("[CHOICE1NAME]", storyChoice1SurvivorData.SurvivorName).Replace("[CHOICE2NAME]", storyChoice2SurvivorData.SurvivorName).Replace("[BANISHNAME]", chosenBanishedSurvivorData.SurvivorName);
            GameLogger.instance.addGameLog(text, subLogSelection);
        }
        else
        {
            GameLogger.instance.addGameLog(txt, subLogSelection);
            }
         
        
    }
}
