/*
 * Routes the Back key, read as Escape, once per frame: the most recently registered handler gets
 * the press, and otherwise the active scene's name picks the action. Handlers and the pause flag
 * are reset on every scene load, so each scene registers its own. Quitting runs as a chain of
 * prompt callbacks: confirm, show a save notice, then save online and quit once the save finishes,
 * or quit after a delay when offline.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Manages how the Back button works based on the scene that is currently active.
/// </summary>
public class AndroidBackButtonManager : MonoBehaviour {
    /// <summary>
    /// Used as a stack: AddHandlerToStack appends, and Update always sends the press to the last
    /// element, so the newest handler wins.
    /// </summary>
    public List<AndroidBackButtonHandler> handlerList = new List<AndroidBackButtonHandler>();

    // things like popup menus may pause the ABB
    [SerializeField] private bool pausedByInhibitor = false;

    private static AndroidBackButtonManager _instance;
    public static AndroidBackButtonManager Instance { get { return _instance; } }

    /// <summary>
    /// Keeps the first instance as the shared one, and any later copy destroys its whole
    /// GameObject.
    /// </summary>
    private void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    private void OnEnable() {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable() {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// A fresh list drops handlers left from the previous scene, and unpausing stops a pause set by
    /// an old popup from blocking Back in the new scene.
    /// </summary>
    private void OnSceneLoaded(Scene arg0, LoadSceneMode arg1) {
        UnpauseBackButton();
        handlerList = new List<AndroidBackButtonHandler>();
    }

    public void PauseBackButton() {
        pausedByInhibitor = true;
    }

    public void UnpauseBackButton() {
        pausedByInhibitor = false;
    }

    public void AddHandlerToStack( AndroidBackButtonHandler h ) {
        handlerList.Add( h );
    }

    public void RemoveHandlerFromStack( AndroidBackButtonHandler h ) {
        handlerList.Remove( h );
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // do nothing when back button is pressed while a dialog menu is active or AndroidBackButtonManager is paused
            if ( pausedByInhibitor || DialogMenu.Instance && DialogMenu.Instance.dialogState == DialogState.Active ) {
                // Both cases swallow the press with an error sound, before any handler or scene
                // logic runs.
                AudioManager.Instance.Play( "event:/UI/Error" );
                return;
            }

            // handle according to which scene is active
            if ( handlerList.Count>0 ) {
                handlerList[handlerList.Count-1].InvokeBackCommand();
            } 
            else if (SceneManager.GetActiveScene().name == "Menu") {
                // The first press scrolls to panel 2, and a press while already on panel 2 asks to
                // quit.
                if (ScrollSwipeManager.Instance.GetCurrentPanel() != 2) {
                    AudioManager.Instance.Play("event:/UI/Back");
                    ScrollSwipeManager.Instance.FocusPanel(2);
                } else {
                    ShowQuitPrompt();
                }
            } 
            // if in Combat and endGameMenu is not active and player progress allows it
            else if (SceneManager.GetActiveScene().name == "Game" && !EndGameManager.Instance.endGameMenuActive 
            && PlayerDataManager.Instance.GetPlayerProgress() >= GameSettings.preventReturningToMenuBeforeProgress) {
                CombatPauseMenu.Instance.TogglePauseMenu();
            } 
            else if (SceneManager.GetActiveScene().name == "Intro") {
                IntroStoryController.Instance.LoadPreviousScene();
            }
            else {
                // Also reached in Game when the end-game menu is open or player progress is below
                // the threshold.
                AudioManager.Instance.Play( "event:/UI/Error" );
            }
        }
    }

    private void ShowQuitPrompt() {
        
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.ExitGame).GetStringDataByIndex((int)GameManager.language),
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.ExitGameDescription).GetStringDataByIndex((int)GameManager.language),
            null,
            null,
            PopUpColor.VIOLET,
            ButtonOption.DOUBLE,
            ShowSaveNotice));
    }

    private void ShowSaveNotice(bool result) {
        // A false result means the quit prompt was declined, so nothing further happens.
        if (!result) return;

        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.WaitAMoment).GetStringDataByIndex((int)GameManager.language),
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.SavingGame).GetStringDataByIndex((int)GameManager.language),
            null,
            null,
            PopUpColor.VIOLET,
            ButtonOption.SINGLE,
            ShowSavingGame));
    }

    private void ShowSavingGame(bool result) {
        // The result is ignored, since the notice has a single button.
        BusyScreen.Instance.Show();
        if (Application.internetReachability != NetworkReachability.NotReachable) {
            if (PlayFabManager.loggedIn) {
                PlayerDataManager.Instance.ManualSave();
                // QuitGame runs only when the save-complete event fires, and when the network is
                // reachable but not logged in, neither branch schedules a quit.
                PlayFabManager.OnDataSaved += QuitGame;
            }
        } else {
            // Invoke finds the method by its name string, so renaming QuitGame would break this
            // path without a compile error.
            Invoke("QuitGame", 2);
        }
    }

    private void QuitGame() {
        Application.Quit();
    }
}
