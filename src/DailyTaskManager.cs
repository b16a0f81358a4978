/*
 * Keeps the player's daily tasks in an encrypted JSON file under the persistent data path, writing
 * initData as the first save when no file exists and loading the file in Awake. Once the file is
 * loaded, a coroutine checks the unbiased clock each second. When more than 24 hours have passed
 * since the stored event time, it builds four new task slots, resets their requirements and flags,
 * and saves a new event time. Progress counters live in the PlayerPrefs keys DailyTask0 to
 * DailyTask3, while the task list, requirements and flags live in the file, so a new cycle resets
 * both. Public getters and setters load lazily when activeData is null, and reaching a requirement
 * shows a one-time notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskManager : MonoBehaviour
{
    /// <summary>
    /// Time elapsed since the last task event. TimerRoutine refreshes it each second, and the menu
    /// countdown reads it through timeSpan.
    /// </summary>
    private TimeSpan _timeSpan;

    public TimeSpan timeSpan { get { return _timeSpan; } }

    #region Singleton

    /// <summary>
    /// The first instance to wake becomes the singleton, and any later instance destroys its own
    /// game object.
    /// </summary>
    private static DailyTaskManager _instance;

    public static DailyTaskManager Instance
    {
        get { return _instance; }
    }
    bool showDebugs = false;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }

        string fileName = "DailyTaskData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);

        // InitializeData must run first so LoadDailyTaskData finds a file. Without a file, loading
        // does nothing and no timer starts.
        InitializeData();
        LoadDailyTaskData();
    }
    #endregion

    [SerializeField] private Animator anim;
    [SerializeField] private Text notificationLabel;

    private DailyTaskData activeData;
    public DailyTaskData initData;

    private string dataPath;

    /// <summary>
    /// When no file exists, writes initData as the first save. SaveDailyTaskData also makes
    /// initData the active object until the file is read back.
    /// </summary>
    private void InitializeData()
    {
        if (!File.Exists(dataPath))
        {
            SaveDailyTaskData(initData);
        }
    }

    /// <summary>
    /// Can be run from the inspector context menu, where Awake may not have run, so the path is
    /// rebuilt here before the file is deleted.
    /// </summary>
    [ContextMenu("Erase Data")]
    public void EraseData()
    {
        string fileName = "DailyTaskData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);
        File.Delete(dataPath);

        // Outside play mode this only deletes the file. In play mode the initial data is written
        // again right away.
        if (Application.isPlaying)
        {
            InitializeData();
        }
    }

    /// <summary>
    /// Serializes to JSON, encrypts, overwrites the file and then makes the saved object the active
    /// one, so callers may pass activeData itself.
    /// </summary>
    private void SaveDailyTaskData(DailyTaskData newData)
    {
        string serializedData = JsonUtility.ToJson(newData);
        string encryptedString = Encrypt.EncryptString(serializedData);

        File.WriteAllText(dataPath, encryptedString);
        if(showDebugs)
        Debug.Log("Data Write success");

        activeData = newData;
    }

    /// <summary>
    /// Stores the midnight-rounded time of the last task generation, cached from the save file by
    /// TimerRoutine and GenerateNewTasks.
    /// </summary>
    [Header("Setup")]
    [SerializeField]
    private DateTime lastEvent = new DateTime();

    
    /// <summary>
    /// Replaces activeData with the decrypted file contents and starts a timer coroutine. When the
    /// file is missing, activeData stays as it was and no timer starts.
    /// </summary>
    public void LoadDailyTaskData()
    {
        if (File.Exists(dataPath))
        {
            string encryptedString = File.ReadAllText(dataPath);
            string dataString = Decrypt.DecryptString(encryptedString);

            activeData = JsonUtility.FromJson<DailyTaskData>(dataString);

            StartCoroutine(TimerRoutine());
        }
    }

    /// <summary>
    /// A single one-second wait object reused by every yield in this component.
    /// </summary>
    WaitForSeconds delay = new WaitForSeconds(1);

    IEnumerator TimerRoutine()
    {
        // Waits one second before the first read of the stored event time, then rechecks once per
        // second.
        yield return delay;

        lastEvent = GetLastDailyTaskEvent();

        while (true)
        {
            _timeSpan = UnbiasedTime.Instance.Now() - lastEvent;

            // The check is strictly more than 24 hours. Because the stored time is rounded to
            // midnight, tasks made at 14:35 are stored as that day's 00:00, so the next set is
            // generated just after the following midnight. An empty stored time gives the default
            // DateTime, so the span is huge and tasks are generated at once.
            if (_timeSpan.TotalHours > 24)
            {
                GenerateNewTasks();
            }

            yield return delay;
        }
    }

    /// <summary>
    /// Fills slots 0 to 2 with tasks picked by index into the enum's names and slot 3 with
    /// CompleteAll. It then rebuilds requirements, claim flags, notify flags and PlayerPrefs
    /// progress for all four slots, and finally saves the new event time.
    /// </summary>
    private void GenerateNewTasks()
    {
        activeData.dailyTaskList = new List<DailyTask>();
        string[] allTasks = Enum.GetNames(typeof(DailyTask));

        List<int> tempChosenNumberList = new List<int>();

        // Adds first random number (other than 0) to temp list
        tempChosenNumberList.Add(UnityEngine.Random.Range(2, allTasks.Length));

        for (int i = 0; i < 3; i++)
        {
            int taskIndex = tempChosenNumberList[0];
            // finds task index
            do
            {
                // Random.Range with ints excludes the upper bound, so picks run from index 2 to
                // the last name. The loop rejects any index already in tempChosenNumberList,
                // including the seed value added above, so that seed index is never chosen.
                taskIndex = UnityEngine.Random.Range(2, allTasks.Length);
            } while (tempChosenNumberList.Contains(taskIndex));

            if (i == 2) // Last task, check community
            {
                // if player hasnt visited community in 72 hours, auto pick community
                if ((UnbiasedTime.Instance.Now() - GetLastViewedCommunityEvent()).TotalHours > 72)
                {
                    // The enum value is used as an index into allTasks, which matches the right
                    // name only while the enum values run 0, 1, 2 and so on without gaps.
                    taskIndex = (int)DailyTask.CheckCommunity;
                }
            }

            // records index
            tempChosenNumberList.Add(taskIndex);

            // Adds new Daily Task from all tasks
            activeData.dailyTaskList.Add((DailyTask)Enum.Parse(typeof(DailyTask), allTasks[taskIndex]));
        }

        // CompleteAll always sits in slot 3, which DailyTaskObserver increments on each completed
        // task.
        activeData.dailyTaskList.Add(DailyTask.CompleteAll);
        

        activeData.dailyTaskRequirements = new List<int>();

        // Requirements are appended in slot order, so dailyTaskRequirements[i] belongs to
        // dailyTaskList[i]. Damage goals scale with player level: level 4 gives 2000 total damage
        // or 200 damage in one turn.
        for (int i = 0; i < 4; i++)
        {
            switch (activeData.dailyTaskList[i])
            {
                case DailyTask.CompleteAll:
                    activeData.dailyTaskRequirements.Add(3);
                    break;
                case DailyTask.CheckCommunity:
                    activeData.dailyTaskRequirements.Add(1);
                    break;
                case DailyTask.GetTotalDamage:
                    activeData.dailyTaskRequirements.Add(PlayerDataManager.Instance.GetPlayerLevel() * 500);
                    break;
                case DailyTask.GetTotalDamageInOneTurn:
                    activeData.dailyTaskRequirements.Add(PlayerDataManager.Instance.GetPlayerLevel() * 50);
                    break;
                case DailyTask.UseSuper:
                    activeData.dailyTaskRequirements.Add(6);
                    break;
                case DailyTask.PlayLevel:
                    activeData.dailyTaskRequirements.Add(3);
                    break;
                case DailyTask.UseStamina:
                    activeData.dailyTaskRequirements.Add(30);
                    break;
                case DailyTask.KillEnemies:
                    activeData.dailyTaskRequirements.Add(25);
                    break;
                case DailyTask.CompleteMission:
                    activeData.dailyTaskRequirements.Add(3);
                    break;
                case DailyTask.WatchAd:
                    activeData.dailyTaskRequirements.Add(3);
                    break;
                case DailyTask.BreakBlocks:
                    activeData.dailyTaskRequirements.Add(100);
                    break;
                case DailyTask.SpendCoin:
                    activeData.dailyTaskRequirements.Add(1500);
                    break;
                default:
                    break;
            }
        }

        activeData.dailyTaskClaimStates = new List<bool>();

        for (int i = 0; i < 4; i++)
        {
            activeData.dailyTaskClaimStates.Add(false);
        }

        activeData.dailyTaskCompleteNotified = new List<bool>();

        for (int i = 0; i < 4; i++)
        {
            activeData.dailyTaskCompleteNotified.Add(false);
        }

        // Progress counters are kept in PlayerPrefs rather than the save file, so they are zeroed
        // here separately.
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("DailyTask" + i, 0);
        }

        // Saves the current time, rounded to midnight, and reads it back so the next elapsed span
        // is measured from the stored value.
        SaveDailyTaskEvent(UnbiasedTime.Instance.Now());
        lastEvent = GetLastDailyTaskEvent();

        // Sets the PlayerPrefs flags for the menu button badge and the new-task label to 1.
        SetNoticeBadge();
        PlayerPrefs.SetInt("NewDailyTaskLabel", 1);

    }

    /// <summary>
    /// Removes the hours, minutes and seconds from the given time (milliseconds stay), so 14:35:10
    /// becomes 00:00:00 of the same date. It then saves the whole data object.
    /// </summary>
    public void SaveDailyTaskEvent(DateTime time)
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        DateTime temp = time;

        TimeSpan clear = new TimeSpan(temp.Hour, temp.Minute, temp.Second);

        temp = temp.Subtract(clear);

        activeData.lastDailyTaskEvent = TimeTools.ConvertDateTimeToString(temp);

        SaveDailyTaskData(activeData);

        Debug.Log(string.Format("<color=cyan>New Task Time: {0}</color>", temp));
    }

    /// <summary>
    /// Returns the parsed stored time, or the default DateTime (year 1) when the string is empty.
    /// </summary>
    public DateTime GetLastDailyTaskEvent()
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        DateTime time = new DateTime();

        if (activeData.lastDailyTaskEvent != string.Empty && activeData.lastDailyTaskEvent != string.Empty)
        {
            time = TimeTools.ConvertStringToDateTime(activeData.lastDailyTaskEvent);
        }

        return time;
    }

    /// <summary>
    /// Lists task types by slot. DailyTaskObserver calls IndexOf on this list to find which
    /// progress slot a task uses.
    /// </summary>
    public List<DailyTask> taskList
    {
        get
        {
            if (activeData == null)
            {
                LoadDailyTaskData();
            }

            return activeData.dailyTaskList;
        }
    }

    /// <summary>
    /// Replaces the claim list with the caller's list object and writes the file.
    /// </summary>
    public void SaveDailyTaskClaimStates(List<bool> _newState)
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        activeData.dailyTaskClaimStates = _newState;

        SaveDailyTaskData(activeData);
    }

    public List<bool> GetDailyTaskClaimStates()
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        return activeData.dailyTaskClaimStates;
    }

    /// <summary>
    /// Applies the change to the PlayerPrefs counter for this slot, then shows a notice the first
    /// time the counter reaches the requirement. The notified flag blocks repeats until the next
    /// generation resets it. For example, if KillEnemies needs 25, progress 24 plus 1 gives 25, so
    /// the notice shows and later kills only raise the counter.
    /// </summary>
    public void SaveDailyTaskProgress(int index, int change, Operation ops)
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        int currentProgress = GetDailyTaskProgress(index);

        switch (ops)
        {
            case Operation.Overwrite:
                currentProgress = change;
                break;
            case Operation.Addition:
                currentProgress += change;
                break;
            case Operation.Subtract:
                currentProgress -= change;
                break;
            default:
                break;
        }

        PlayerPrefs.SetInt("DailyTask" + index, currentProgress);

        if (currentProgress >= activeData.dailyTaskRequirements[index])
        {
            if (!activeData.dailyTaskCompleteNotified[index])
            {
                ShowNotification(index);

                activeData.dailyTaskCompleteNotified[index] = true;
                SaveDailyTaskData(activeData);
            }
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 when the key has never been set.
    /// </summary>
    public int GetDailyTaskProgress(int index)
    {
        return PlayerPrefs.GetInt("DailyTask" + index);
    }

    public List<int> GetDailyTaskRequirements()
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        return activeData.dailyTaskRequirements;
    }

    /// <summary>
    /// Stores the exact time, unlike SaveDailyTaskEvent, which rounds to midnight. GenerateNewTasks
    /// forces CheckCommunity into slot 2 when this time is more than 72 hours old.
    /// </summary>
    public void SaveLastViewedCommunityEvent(DateTime time)
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        activeData.lastViewedCommunity = TimeTools.ConvertDateTimeToString(time);

        SaveDailyTaskData(activeData);
    }

    /// <summary>
    /// Returns the default DateTime when nothing has been stored, which always counts as more than
    /// 72 hours ago.
    /// </summary>
    public DateTime GetLastViewedCommunityEvent()
    {
        if (activeData == null)
        {
            LoadDailyTaskData();
        }

        DateTime time = new DateTime();

        if (activeData.lastViewedCommunity != string.Empty && activeData.lastViewedCommunity != string.Empty)
        {
            time = TimeTools.ConvertStringToDateTime(activeData.lastViewedCommunity);
        }

        return time;
    }

    private void SetNoticeBadge()
    {
        PlayerPrefs.SetInt("DailyTaskButtonNotice", 1);
    }
    
    /// <summary>
    /// Looks up the localized completion text for the task, fills {0} with the requirement (25 for
    /// a KillEnemies task needing 25), shows the text, plays a sound, restarts the completion
    /// animation, reports the action and sets the badge flag.
    /// </summary>
    private void ShowNotification(int index)
    {
        string taskRequirementsDescription = string.Empty;

        int num = activeData.dailyTaskRequirements[index];
        DailyTask task = activeData.dailyTaskList[index];
        // Enum.Parse returns a boxed DailyTask, which is then cast to the row id. The row is
        // therefore chosen by the task's numeric value, so both enums must keep matching values.
        Google2u.DailyTaskDB.rowIds taskName = (Google2u.DailyTaskDB.rowIds)Enum.Parse(typeof(DailyTask), task.ToString());
        string completeDescription = Google2u.DailyTaskDB.Instance.GetRow(taskName).GetStringDataByIndex(GameManager.language);

        if (completeDescription.Contains("{0}"))
        {
            completeDescription = string.Format(completeDescription, num);
        }

        notificationLabel.text = completeDescription;

        AudioManager.Instance.Play("event:/UI/Notice", 1, Vector3.zero);

        // Normalized time 0 on layer 0 restarts the clip from the beginning even if it is already
        // playing.
        anim.Play("ShowDailyTaskComplete", 0, 0);

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnNotifyTaskComplete);

        SetNoticeBadge();
    }
}
