using UnityEngine;

/// <summary>
/// Changes the configured values.
/// </summary>
public class addValue : MonoBehaviour
{
    /// <summary>
    /// Value to change when using 'addValues()'
    /// </summary>
    [Tooltip("Define the value changes when calling 'addValues()'")]
    public EventScript.resultModifier[] valuesToChange;

    /// <summary>
    /// Adds values
    /// </summary>
    [System.Obsolete("'addValues()' is obsolete. Please use 'ChangeValues()' of the script 'changeValue.cs' instead. 'addValues()' will be removed in future releases.")]
    public void addValues()
    {
        // Warns on every call and names the game object so callers can be found. The changes are
        // still applied afterwards, one at a time in array order.
        Debug.LogWarning("(" + this.gameObject.name +"):'addValues()' is obsolete. Please use 'ChangeValues()' of the script 'changeValue.cs' instead. 'addValues()' will be removed in future releases.");

        // For each value to change.
        foreach (EventScript.resultModifier valueChange in valuesToChange)
        {
            // Change the value.
            EventScript.executeValueChange(valueChange);
        }
    }
}
