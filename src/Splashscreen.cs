/*
 * Waits 0.2 seconds after start, then loads the Preloader scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splashscreen : MonoBehaviour 
{
	void Start()
	{
		Invoke ("LoadPreloader", 0.2f);
	}

	void LoadPreloader()
	{
		SceneManager.LoadScene("Preloader");
	}
}
