/*
 * Routes the Back key, read as Escape, once per frame: the most recently registered handler gets
 * the press, and otherwise the active scene's name picks the action. Every inhibitor that is
 * enabled pauses it until it is disabled. Quitting runs as a chain of
 * prompt callbacks: confirm, show a save notice, then save online and quit once the save finishes,
 * or quit after a delay when offline or not logged in.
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

    // things like popup menus may pause the ABB; counts the inhibitors that pause it
    [SerializeField] private int pausedByInhibitor = 0;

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
    /// Runs after the new scene's handlers and inhibitors have registered in OnEnable, so it keeps
    /// them: it drops the handlers destroyed with the previous scene and counts the inhibitors now
    /// enabled, so a pause set by an old popup does not block Back in the new scene.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode) {
        pausedByInhibitor = FindObjectsOfType<AndroidBackButtonInhibitor>().Length;
        handlerList.RemoveAll(h => !h);
    }

    public void PauseBackButton() {
        pausedByInhibitor++;
    }

    public void UnpauseBackButton() {
        if (pausedByInhibitor > 0) pausedByInhibitor--;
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
            if ( pausedByInhibitor > 0 || DialogMenu.Instance && DialogMenu.Instance.dialogState == DialogState.Active ) {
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
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.ExitGame).GetStringDataByIndex(GameManager.language),
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.ExitGameDescription).GetStringDataByIndex(GameManager.language),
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
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.WaitAMoment).GetStringDataByIndex(GameManager.language),
            Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.SavingGame).GetStringDataByIndex(GameManager.language),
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
                // QuitGame runs only when the save-complete event fires.
                PlayFabManager.OnDataSaved += QuitGame;
            } else {
                // Not logged in, the save stays local, so the game quits as it does offline.
                Invoke("QuitGame", 2);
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
