/*
 * Sets a subtitle on Awake from the saved tutorialSteps value: the first-time text when it floors
 * to 0, the other text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseLeaderText : MonoBehaviour {
    [SerializeField] Text subTextUI;

    private int tutorialSteps;

    [TextArea]
    [SerializeField] string firstTimeSubText;

    [TextArea]
    [SerializeField] string allOtherSubText;

    private void Awake ()
    {
        DisplayCorrectText();
    }

    private void DisplayCorrectText ()
    { 
        // A stored 0.7 floors to 0 and still counts as the first time.
        tutorialSteps = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("tutorialSteps"));

        if (tutorialSteps == 0) {
            subTextUI.text = firstTimeSubText.ToString();
        }
        else {
            subTextUI.text = allOtherSubText.ToString();
        }
    }    
}
