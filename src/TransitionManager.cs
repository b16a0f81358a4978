using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the current scene for another one, keeping the name of the scene left in
/// lastLoadedScene, and reports OnLoadedIntroScene, OnLoadedMenuScene or OnLoadedCombatScene once
/// the "Intro", "Menu" or "Game" scene has loaded. Lives on the persistent GameManager object.
/// A transition fades out for fadeSeconds (real time) before the scene loads.
/// </summary>
public class TransitionManager : MonoBehaviour
{
    private static TransitionManager _instance;

    /// <summary>
    /// The scene left most recently.
    /// </summary>
    public string lastLoadedScene = string.Empty;

    public float fadeSeconds = 0.5f;

    public static TransitionManager Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }
    }

    public void TransitionOut(string scene)
    {
        Time.timeScale = 1f;
        StartCoroutine(FadeOut(() => SceneManager.LoadScene(scene)));
    }

    public void TransitionOut(int buildIndex)
    {
        StartCoroutine(FadeOut(() => SceneManager.LoadScene(buildIndex)));
    }

    IEnumerator FadeOut(System.Action load)
    {
        yield return new WaitForSecondsRealtime(fadeSeconds);
        lastLoadedScene = SceneManager.GetActiveScene().name;
        load();
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "Intro":
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedIntroScene);
                break;
            case "Menu":
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedMenuScene);
                break;
            case "Game":
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedCombatScene);
                break;
        }
    }
}
