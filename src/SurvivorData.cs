using UnityEngine;

/// <summary>
/// The survivors' names, set in the inspector.
/// </summary>
public class SurvivorData : MonoBehaviour
{
    public string[] survivorNames;
}
