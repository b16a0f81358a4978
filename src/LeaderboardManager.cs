/*
 * Shows the special-event leaderboard and reports endless-mode matches to PlayFab. Opening it runs
 * StartRequestLeaderboard, CheckLogin, KTPlayManager.VerifyLogin and then RequestLeaderboardData.
 * That last step fetches up to 100 entries around the player, stores the event end date in
 * nextReset, builds one row per entry and starts a countdown that updates once per second. In the
 * Game scene, starting endless combat logs a fresh random match id through the LogTime cloud
 * script, and finishing endless mode submits the score with that id. Every PlayFab failure goes
 * through ShowErrorAndQuit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using PlayFab.DataModels;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class LeaderboardManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playButton;

    [SerializeField]
    private GameObject entryTemplate;

    [SerializeField]
    private Transform contentPanel;

    [SerializeField]
    private Text challengeTimeLabel;

    private DateTime nextReset = new DateTime();
    private string localizedCountdownText = string.Empty;

    /// <summary>
    /// leaderboard holds the last fetched result; entryInstanceList tracks the spawned row objects
    /// so the next render can destroy them.
    /// </summary>
    private List<PlayerLeaderboardEntry> leaderboard = new List<PlayerLeaderboardEntry>();
    private List<GameObject> entryInstanceList = new List<GameObject>();

    /// <summary>
    /// A pool of 62 letters and digits used to draw match ids.
    /// </summary>
    private const string alphanum = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz" + "1234567890";
    /// <summary>
    /// The same field is shared by LogMatchSession and SubmitScore, so a submit only carries the
    /// logged id when LogMatchSession ran first.
    /// </summary>
    private string gameMatchID = "NasiLemak";
    private static LeaderboardManager _instance;

    /// <summary>
    /// A single WaitForSeconds is cached and reused on every countdown tick instead of creating a
    /// new one each second.
    /// </summary>
    WaitForSeconds delay = new WaitForSeconds(1.0f);

    #region Properties

    public static LeaderboardManager Instance
    {
        get
        {
            return _instance;
        }
    }

    #endregion

    /// <summary>
    /// The first instance becomes the singleton; any later copy fails the second check and destroys
    /// its GameObject.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    #region EventSystem (delegates)

    void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    void OnDestroy()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    /// <summary>
    /// Acts only in the "Game" scene with the Endless play type. OnFinishEndlessMode expects
    /// param[0] to be integer text: int.Parse throws on non-numeric text, and an empty array throws
    /// on the index.
    /// </summary>
    void HandlePlayerAction(PlayerAction action, string[] param)
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            if (action == PlayerAction.OnCombatStart)
            {
                if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
                {
                    LogMatchSession();
                }
                else
                {
                    return;
                }
            }
            else if (action == PlayerAction.OnFinishEndlessMode)
            {
                if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
                {
                    SubmitScore(int.Parse(param[0]));
                }
                else
                {
                    return;
                }
            }
        }
        else
        {
            return;
        }
    }

    #endregion

    #region Leaderboard UI Actions
    /// <summary>
    /// This subroutine will start the process of requesting leaderboard data 
    /// </summary>
    public void ShowLeaderboard()
    {
        // No data is fetched here; the countdown uses whatever nextReset holds. Before any fetch
        // that is the default DateTime, so the time left is negative and the label shows the
        // event-ended text at once.
        Time.timeScale = 1.0f;
        StartCountdown();
        MenuEventManager.Instance.ShowMenu("LeaderboardMenu");
    }
    /// <summary>
    /// DEBUG UNIT: This subroutine will start the process of requesting leaderboard data
    /// </summary>
    [ContextMenu("Start Request Leaderboard")]
    public void StartRequestLeaderboard()
    {
        if (CheckLogin())
        {
            Time.timeScale = 1.0f; // set time scale back to normal, because it may be paused

            // The busy screen is hidden later by either RenderLeaderboard or ShowErrorAndQuit,
            // depending on the outcome.
            BusyScreen.Instance.Show();
            KTPlayManager.Instance.VerifyLogin(RequestAccountLeaderboard);
        }
    }

    void RequestAccountLeaderboard(bool result)
    {
        if (result)
        {
            RequestLeaderboardData();
        }
        else
        {
            ShowErrorAndQuit("PFAB: Cannot login for leaderboard");
        }
    }

    void RequestLeaderboardData()
    {
        GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest();

        // A cheater value of 0 reads the "Dominance" statistic at the event's leaderboard version;
        // any other value reads "DominanceCheater" without setting a version.
        if (GameConfig.Instance.cheater == 0) // game leaderboard
        {
            request.MaxResultsCount = 100;
            request.StatisticName = "Dominance";
            request.Version = SpecialEventManager.Instance.eventData.leaderboardVersion;
        }
        else // cheater leaderboard
        {
            request.MaxResultsCount = 100;
            request.StatisticName = "DominanceCheater";
        }

        PlayFabClientAPI.GetLeaderboardAroundPlayer(request,
        (GetLeaderboardAroundPlayerResult obj) =>
        {
            Debug.Log(SpecialEventManager.Instance.eventData.endDate);

            // The event's end date string is parsed and converted to local time before the
            // countdown compares it with UnbiasedTime.
            nextReset = TimeTools.ConvertStringToDateTime(SpecialEventManager.Instance.eventData.endDate);
            nextReset = nextReset.ToLocalTime();
            RenderLeaderboard(obj);
            StartCountdown();
            // The action reported depends on the scene: the Menu scene counts as viewing the
            // special event, and any other scene as viewing the leaderboard.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
            {
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewSpecialEventMenu);
            }
            else
            {
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewLeaderboardMenu);
            }
        },
        (PlayFabError obj) =>
        {
            ShowErrorAndQuit(obj.ErrorMessage);
        });
    }

    void RenderLeaderboard(GetLeaderboardAroundPlayerResult result)
    {
        // Old rows are destroyed first, so opening the leaderboard again does not stack duplicate
        // rows.
        ClearEntryInstanceList(); // to clear previous entry

        leaderboard = result.Leaderboard;

        for (int i = 0; i < leaderboard.Count; i++)
        {
            GameObject e = Instantiate(entryTemplate, contentPanel);
            entryInstanceList.Add(e);
            // Each spawned row is filled by its LeaderboardEntry component from the entry at the
            // same index.
            e.GetComponent<LeaderboardEntry>().RenderEntry(leaderboard[i]);
        }

        TogglePlayButton();

        MenuEventManager.Instance.ShowMenu("LeaderboardMenu");
        MenuEventManager.Instance.ShowMenu("PlayerResourcesMenu");
        BusyScreen.Instance.Hide();
    }

    /// <summary>
    /// In Menu, Active shows the play button, PostGame hides it, and any other state leaves it
    /// unchanged and logs an error. In Game the button is always hidden.
    /// </summary>
    void TogglePlayButton()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
        {
            if (SpecialEventManager.Instance.state == SpecialEventStatus.Active)
            {
                playButton.SetActive(true);
            }
            else if (SpecialEventManager.Instance.state == SpecialEventStatus.PostGame)
            {
                playButton.SetActive(false);
            }
            else
            {
                Debug.LogError("Leaderboard error");
            }
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            playButton.SetActive(false);
        }
    }

    void ClearEntryInstanceList()
    {
        foreach (GameObject e in entryInstanceList)
        {
            Destroy(e);
        }

        entryInstanceList = new List<GameObject>();
    }
    #endregion

    #region Log Match Session
    [ContextMenu("Log Match Session")]
    public void LogMatchSession()
    {
        // A fresh 8-character id is drawn at every endless combat start and sent to LogTime; on
        // success the result is only logged.
        gameMatchID = RandomizeMatchID();

        ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest
        {
            FunctionName = "LogTime",
            FunctionParameter = new { GameMatchID = gameMatchID },
            GeneratePlayStreamEvent = true
        };

        PlayFabClientAPI.ExecuteCloudScript(request,
        (ExecuteCloudScriptResult obj) =>
        {
            Debug.Log("Time Logged");
        },
        (PlayFabError obj) =>
        {
            ShowErrorAndQuit(obj.ErrorMessage);
        });
    }
    #endregion

    #region Submit Score
    public void SubmitScore(int newScore)
    {
        ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest
        {
            FunctionName = "SubmitScore",
            FunctionParameter = new { Score = newScore, GameMatchID = gameMatchID },
            GeneratePlayStreamEvent = true
        };

        PlayFabClientAPI.ExecuteCloudScript(request,
        (ExecuteCloudScriptResult obj) =>
        {
            Debug.Log("Score Submitted");
        },
        (PlayFabError obj) =>
        {
            ShowErrorAndQuit(obj.ErrorMessage);
        });
        // The id is replaced right after the request is built, not after it succeeds. The request
        // already holds the old string, so reassigning the field does not change what is sent.
        gameMatchID = RandomizeMatchID();//randomize again for more safety
    }

    string RandomizeMatchID()
    {
        string randomMatchID = string.Empty;

        // Random.Range with int arguments excludes the maximum, so each of the 8 picks is an index
        // from 0 to 61.
        for (int i = 0; i < 8; i++)
        {
            randomMatchID += alphanum[UnityEngine.Random.Range(0, alphanum.Length)];
        }

        return randomMatchID;
    }

    #endregion

    #region Countdown Timer

    void StartCountdown()
    {
        // The localized text is used as a format string with Days, Hours, Minutes and Seconds as
        // arguments 0 to 3; for example 1 day 2 h 3 min 4 s fills them with 1, 2, 3 and 4.
        localizedCountdownText = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.EventEnd).GetStringDataByIndex(GameManager.language);
        // StopAllCoroutines stops every coroutine on this component, so repeated calls never leave
        // two countdowns writing the label.
        StopAllCoroutines();
        StartCoroutine(CountdownRoutine());
    }

    IEnumerator CountdownRoutine()
    {
        bool count = true;

        while (count == true)
        {
            TimeSpan timeLeft = nextReset - UnbiasedTime.Instance.Now();

            // Once no time is left, the label switches to the localized EventEnded text and the
            // loop exits after one more one-second wait.
            if (timeLeft.TotalSeconds > 0)
            {
                challengeTimeLabel.text = string.Format(localizedCountdownText, timeLeft.Days, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
            }
            else
            {
                count = false;
                challengeTimeLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.EventEnded).GetStringDataByIndex(GameManager.language);
            }

            yield return delay;
        }
        StopAllCoroutines();
    }

    #endregion

    #region NAVIGATIONS
    /// <summary>
    /// Sets up combat with the event's endless level data. It only hides the menu, so unlike
    /// CloseLeaderboard it leaves the countdown running and reports no action.
    /// </summary>
    public void ShowEventCombatSetup()
    {
        EventCombatSetupManager.Instance.InitializeCombatSetup(SpecialEventManager.Instance.endlessLevelData);
        HideLeaderboard();
    }

    public void CloseLeaderboard()
    {
        // Stops the countdown, then reports a scene-specific action: in Game it also hides the
        // resources menu that RenderLeaderboard showed.
        StopAllCoroutines();

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewEndlessModeResult);
            MenuEventManager.Instance.HideMenu("PlayerResourcesMenu");
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
        }

        MenuEventManager.Instance.HideMenu("LeaderboardMenu");
    }

    public void HideLeaderboard()
    {
        MenuEventManager.Instance.HideMenu("LeaderboardMenu");
    }
    #endregion

    /// <summary>
    /// When PlayFab is not logged in, it shows the error prompt itself and returns false, so the
    /// caller just stops.
    /// </summary>
    bool CheckLogin()
    {
        if (PlayFabManager.loggedIn)
        {
            return true;
        }
        else
        {
            ShowErrorAndQuit("Not Logged In");
            return false;
        }
    }

    /// <summary>
    /// The common failure path: it clears the busy screen and the leaderboard menu, then shows a
    /// red prompt with the localized UhOh title and the given message.
    /// </summary>
    public void ShowErrorAndQuit(string message)
    {
        BusyScreen.Instance.Hide();
        MenuEventManager.Instance.HideMenu("LeaderboardMenu");
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                                                                                   message, null, null, PopUpColor.RED));
    }

}
