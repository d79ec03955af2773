using UnityEngine;

/// <summary>
/// Finds the scene's ValueScripts by value type, and saves values under the value's own name.
/// </summary>
public class valueManager : MonoBehaviour
{
    public static valueManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The first ValueScript in the scene whose valueType is the one asked for, or null.
    /// </summary>
    public ValueScript getFirstFittingValue(valueDefinitions.values valueType)
    {
        foreach (ValueScript vs in FindObjectsOfType<ValueScript>())
        {
            if (vs.valueType == valueType)
            {
                return vs;
            }
        }
        return null;
    }

    /// <summary>
    /// The key is valueType.ToString(), the name that the scripts read back, such as
    /// "dailySurvivor".
    /// </summary>
    public void setValue(valueDefinitions.values valueType, float newValue)
    {
        ValueScript vs = getFirstFittingValue(valueType);
        if (vs != null)
        {
            vs.value = newValue;
        }
        SecurePlayerPrefs.SetFloat(valueType.ToString(), newValue);
    }
}
