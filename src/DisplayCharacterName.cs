/*
 * Shows the name of the player's best friend, lover or spouse on Awake, chosen by the
 * relationshipType set in the inspector. Each setter rounds a float from SecurePlayerPrefs and
 * uses it as a 1-based index into the SurvivorData component's survivorNames.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayCharacterName : MonoBehaviour {
    [SerializeField] private GameObject survivorDataGameObject;
    [SerializeField] Text survivorNameText;

    private int numBestFriend;
    private int numLover;
    private int numSpouse;

    public enum RelationshipTypeEnum {
        BestFriend, Lover, Spouse
    }
    public RelationshipTypeEnum relationshipType;

    private void Awake ()
    {
        SetRelationshipType();
    }

    private void SetRelationshipType()
    {
        // Any value other than Lover or Spouse, including BestFriend, falls to the best friend
        // case.
        switch (relationshipType) {
            case RelationshipTypeEnum.Lover:
                Debug.Log("Lover");
                SetBestLover();
                break;
            case RelationshipTypeEnum.Spouse:
                Debug.Log("Spouse");
                SetBestSpouse();
                break;
            default:
                Debug.Log("Best Friend");
                SetBestFriend();
                break;
        }
    }

    private void SetBestFriend ()
    {
        numBestFriend = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
        // One is subtracted because the stored number starts at 1: hasBestFriend of 3.0 shows
        // survivorNames[2].
        survivorNameText.text = survivorDataGameObject.GetComponent<SurvivorData>().survivorNames[numBestFriend - 1];
    }

    private void SetBestLover()
    {
        numLover = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
        survivorNameText.text = survivorDataGameObject.GetComponent<SurvivorData>().survivorNames[numLover - 1];
    }

    private void SetBestSpouse()
    {
        numSpouse = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
        survivorNameText.text = survivorDataGameObject.GetComponent<SurvivorData>().survivorNames[numSpouse - 1];
    }
}
