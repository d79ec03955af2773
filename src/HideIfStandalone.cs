using UnityEngine;
using UnityEngine.SceneManagement;

public class HideIfStandalone : MonoBehaviour {
	[SerializeField] GameObject objectToShow;

	// Use this for initialization
	void Start () {
		// Hides the target on the standalone players only.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
			objectToShow.SetActive (false);
	}
}
