using UnityEngine;

/// <summary>
/// One game value in the scene, loaded from its saved value.
/// </summary>
public class ValueScript : MonoBehaviour
{
    public valueDefinitions.values valueType;
    public float value;

    void Awake()
    {
        value = SecurePlayerPrefs.GetFloat(valueType.ToString());
    }
}
