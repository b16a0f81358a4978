/*
 * Runs the intro story as a sequence of scene objects, showing one at a time behind a transition
 * animation. Next and previous requests move storyProgress and play the transition.
 * OnAnimPlayCurrentScene then hides every scene and shows the current one, or leaves for combat or
 * the menu once the story runs past its last scene. isLoading blocks new requests until a scene is
 * shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroStoryController : MonoBehaviour
{
    /// <summary>
    /// Only the first instance is kept; any later one destroys its object in Awake.
    /// </summary>
    private static IntroStoryController _instance;

    bool isLoading;
    /// <summary>
    /// Starts at -1 so that the first LoadNextScene, called from Start, shows scene 0.
    /// </summary>
    int storyProgress = -1;
    [SerializeField] GameObject[] scenes;
    [SerializeField] Animator transitionAnim;
    [SerializeField] LevelData levelData;

    public static IntroStoryController Instance { get { return _instance; } }

    // Use this for initialization
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        AudioManager.Instance.PlayBGM("event:/BGM/MarchLoop");
        LoadNextScene();
    }

    public void LoadNextScene()
    {
        if (isLoading)
        {
            return;
        }

        isLoading = true;
        storyProgress++;
        transitionAnim.Play("Transition");

    }

    public void LoadPreviousScene()
    {
        // At the first scene there is nothing to go back to, so an error sound plays instead.
        if (storyProgress == 0)
        {
            //Warning SFX
            AudioManager.Instance.Play("event:/UI/Error");
            return;
        }

        if (isLoading)
        {
            return;
        }

        isLoading = true;
        storyProgress--;
        transitionAnim.Play("Transition");
    }

    public void OnAnimPlayCurrentScene()
    {
        DeactivateAllScenes();

        // isLoading is cleared only when a scene is shown. With three scenes, progress 3 loads the
        // next game scene and leaves isLoading set, so further taps are ignored.
        if (storyProgress < scenes.Length)
        {
            scenes[storyProgress].SetActive(true);
            isLoading = false;

            return;
        }

        LoadCombatScene();
    }

    void DeactivateAllScenes()
    {
        for (int i = 0; i < scenes.Length; i++)
        {
            if (scenes[i].activeSelf)
            {
                scenes[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Leaves at once, without waiting for the transition animation.
    /// </summary>
    public void Skip()
    {
        LoadCombatScene();
    }

    void LoadCombatScene()
    {
        // Players with progress below 1 go into the levelData level; everyone else goes to the
        // menu.
        if (PlayerDataManager.Instance.GetPlayerProgress() < 1)
        {
            Debug.Log("Loading " + levelData.name);
            GameManager.Instance.SetLevelData(levelData);
            TransitionManager.Instance.TransitionOut("Game");
        }
        else
        {
            TransitionManager.Instance.TransitionOut("Menu");
        }
    }
}
