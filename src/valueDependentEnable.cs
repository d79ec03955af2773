using UnityEngine;

public class valueDependentEnable : MonoBehaviour {
    //Initial value script
    [Tooltip("Reference to an value script, which contains the compare information for enabling/disabling the gameobject.")]
    public ValueScript value;

    //game object, which is enabled/disabled
    [Tooltip("Gameobject, which should be enabled/disabled depending on value. The gameobject is enabled, if the value of the value script is higher than the limit.")]
    public GameObject go;

    //Limit for enable/disable
    [Tooltip("Limit for enable/disable.")]
    public float limitToEnable = 0.5f;

    /// <summary>
    /// value and go must both be assigned, or this throws every frame. A value equal to the limit
    /// enables go, and the activeSelf checks skip SetActive when the state already matches.
    /// </summary>
    void Update() {
        //Check if value is higher than limit and go if currently disabled. If so, enable gameobject
        if (value.value >= limitToEnable && !go.activeSelf) {
            go.SetActive(true);
        }

        //Check if value is lower than limit and go if currently enabled. If so, disable gameobject
        if (value.value < limitToEnable && go.activeSelf) {
            go.SetActive(false);
        }
    }
}
