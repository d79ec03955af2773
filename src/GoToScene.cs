/*
 * Loads the scene named in sceneName when LoadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour {
	public string sceneName;

	public void LoadScene()
	{
		SceneManager.LoadScene (sceneName);
	}
}
