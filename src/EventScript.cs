using UnityEngine;

/// <summary>
/// A swipe card, and the value changes that the scripts apply.
/// </summary>
public class EventScript : MonoBehaviour
{
    [System.Serializable]
    public class resultModifier
    {
        public valueDefinitions.values modifier;
        public float valueSet;
    }

    /// <summary>
    /// Sets the targeted value to valueSet.
    /// </summary>
    public static void executeValueChange(resultModifier result)
    {
        valueManager.instance.setValue(result.modifier, result.valueSet);
    }

    /// <summary>
    /// The left swipe closes the card.
    /// </summary>
    public void onLeftSwipe()
    {
        gameObject.SetActive(false);
    }
}
