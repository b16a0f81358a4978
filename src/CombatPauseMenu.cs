/*
 * Runs the pause menu during combat. It pauses and resumes through PauseManager and
 * MenuEventManager, shows slash icons for muted BGM and SFX, and quits to the Menu scene. It also
 * locks the menu button until the player's progress reaches a threshold from GameSettings.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatPauseMenu : MonoBehaviour
{
    public GameObject pauseBlock;
    public Button menuButton;
    public GameObject bgmSlash;
    public GameObject sfxSlash;
    static CombatPauseMenu _instance;
    public static CombatPauseMenu Instance { get { return _instance; } }

    void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void TogglePauseMenu() {
        // A time scale of zero is treated as the paused state.
        if (Time.timeScale == 0f) {
            Resume();
        } else {
            PauseGame();
        }
    }

    public void PauseGame() {
        // Pausing is refused while the player controller is engaged, so the toggle does nothing
        // then.
        if ( PlayerController.Instance.isEngaged == false ) {
            AudioManager.Instance.Play( "event:/UI/Confirm" );
            PauseManager.Instance.Pause();
            MenuEventManager.Instance.ShowMenu("CombatPauseMenu");
        }
    }

    public void Resume() {
        AudioManager.Instance.Play( "event:/UI/Back" );
        PauseManager.Instance.Unpause();
        MenuEventManager.Instance.HideMenu("CombatPauseMenu");
    }

    void OnEnable () {
        TogglePauseBlock();

        // A missing key reads as 0, so the slash shows until a value is saved. This method only
        // turns slashes on, while the toggle methods below set either state.
        if (PlayerPrefs.GetInt("BGM") == 0) {
            bgmSlash.SetActive(true);
        }

        if (PlayerPrefs.GetInt("SFX") == 0) {
            sfxSlash.SetActive(true);
        }
    }

    public void ToggleMusic() {
        bool isActive =  AudioManager.Instance.ToggleBGM();

        // The slash marks muted audio, so it shows the opposite of the state ToggleBGM returns.
        bgmSlash.SetActive(!isActive);
    }

    public void ToggleSound() {
        bool isActive = AudioManager.Instance.ToggleSFX();
        sfxSlash.SetActive(!isActive);
    }

    public void Quit() {
        DialogMenu.Instance.EndDialog();
        TransitionManager.Instance.TransitionOut( "Menu" );
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnQuitCombatScene, null);
    }

    public void TogglePauseBlock() {
        if (PlayerDataManager.Instance) {
            // Progress below the threshold shows the block and locks the menu button. Without a
            // PlayerDataManager, both are left as they were.
            if (PlayerDataManager.Instance.GetPlayerProgress() < GameSettings.preventReturningToMenuBeforeProgress ) {
                pauseBlock.SetActive(true);
                menuButton.interactable = false;
            } else {
                pauseBlock.SetActive(false);
                menuButton.interactable = true;
            }
        }
    }
}
