using UnityEngine;
using UnityEngine.SceneManagement;

public class HideIfStandalone : MonoBehaviour {
	[SerializeField] GameObject objectToShow;

	// Use this for initialization
	void Start () {
		// Hides the target on every platform.
		objectToShow.SetActive (false);
	}
}
