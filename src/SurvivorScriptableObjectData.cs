using UnityEngine;

/// <summary>
/// The survivor assets, each a DailySurvivorData, read by index.
/// </summary>
public class SurvivorScriptableObjectData : MonoBehaviour
{
    public static SurvivorScriptableObjectData Instance;

    public ScriptableObject[] survivorData;

    void Awake()
    {
        Instance = this;
    }
}
