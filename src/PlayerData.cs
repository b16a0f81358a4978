/*
 * Keeps one player's progress record in memory and persists it as JSON, passed through
 * Encrypt.EncryptString, to a file under Application.persistentDataPath. After each write, it
 * schedules an upload of the same encoded text to PlayFab. On Awake the singleton seeds the file
 * from the inspector's initData when no file exists, then loads it. When the player is logged in,
 * the cloud copy is fetched and ResolveLoadedData keeps the copy with the higher transaction
 * count, with ties going to the cloud. The Save and Set methods change activePlayerData and then
 * call SavePlayerData, which bumps the counter, rewrites the file and refreshes the resource
 * display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


/// <summary>
/// Serializable record that JsonUtility round-trips in full, both on disk and in the cloud copy.
/// </summary>
[Serializable]
public class PlayerData
{
    /// <summary>
    /// Flags indexed by trigger number; the list grows with false entries so that any index written
    /// by SaveMainTrigger exists.
    /// </summary>
    public List<bool> mainTriggers = new List<bool>();
    /// <summary>
    /// Star counts per chapter, then per level; SaveStars creates missing chapters on demand.
    /// </summary>
    public List<ChapterStars> chapterStars = new List<ChapterStars>();
    /// <summary>
    /// Timestamps are stored as strings made by TimeTools.ConvertDateTimeToString, and the getters
    /// turn an empty string back into default(DateTime).
    /// </summary>
    public string lastStaminaEvent;
    public string lastSpecialStaminaEvent;
    public int playerLevel;
    public int playerExp;
    public int gold;
    public int crystals;
    public int progress;
    public int keys;
    /// <summary>
    /// Regular stamina; SaveStamina only floors it at 0, and the cloud merge clamps it to
    /// maxStamina.
    /// </summary>
    public int stamina;
    public int maxStamina;
    public int specialStamina;
    /// <summary>
    /// Raised by one per call to SaveChestsPurchased.
    /// </summary>
    public int chestsPurchased;

    // daily cards stuff
    public List<string> currentDailyCards;

    /// <summary>
    /// Per-rarity purchase counters, changed through SaveDailyCardPurchased.
    /// </summary>
    public int commonDailyCardsPurchased;
    public int rareDailyCardsPurchased;
    public int epicDailyCardsPurchased;
    /// <summary>
    /// Saved with the time of day subtracted, so the stored value is the start of that day.
    /// </summary>
    public string lastDailyCardsEvent;

    //daily rewards stuff
    public List<Reward> dailyRewardsData = new List<Reward>();

    /// <summary>
    /// Overwritten as a whole by SaveDailyRewardsClaimed rather than incremented.
    /// </summary>
    public int dailyRewardsClaimed;
    public string lastDailyRewardEvent;

    // periodic reward stuff
    public string lastPeriodicRewardEvent;

    // advertising
    public string lastAdEvent;

    // event stuff
    public int eventProgress;
    public string lastEventName;

    /// <summary>
    /// Purchase counts indexed by item; the list is grown with zeros in SaveEventItemsPurchased and
    /// cleared by ResetEventItemsPurchased.
    /// </summary>
    public List<int> eventItemsPurchased;

    // promo stuff
    public string promoStartTime;

    /// <summary>
    /// Flag written as is by SavePromoBegan.
    /// </summary>
    public bool promoBegan;

    /// <summary>
    /// Save counter, raised on every SavePlayerData call, that decides which copy wins when the
    /// local record is reconciled with the cloud copy.
    /// </summary>
    public int transactions;

    //analytics

    public string lastDailyAnalyticsEvent;
}

/// <summary>
/// One chapter's star counts, indexed by level; JsonUtility does not serialize a list of lists
/// directly, so each chapter's list sits inside its own serializable object.
/// </summary>
[Serializable]
public class ChapterStars
{
    public List<int> levelStarsCount;
}

/// <summary>
/// Scene singleton that owns the live PlayerData and writes every change through to disk and the
/// cloud.
/// </summary>
public class PlayerDataManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances destroy their GameObject.
    /// </summary>
    private static PlayerDataManager _instance;

    public static PlayerDataManager Instance { get { return _instance; } }

    /// <summary>
    /// Gates the optional Debug.Log lines; it has no other effect on saving or loading.
    /// </summary>
    private bool showDebugs;

    /// <summary>
    /// Raised after SavePlayerLevel has saved, whether the level was overwritten or added to.
    /// </summary>
    public delegate void LevelUpEvent();
    public static event LevelUpEvent OnLevelUp;

    /// <summary>
    /// Raised after SavePlayerProgress has saved, in both its add and overwrite modes.
    /// </summary>
    public delegate void ProgressEvent();
    public static event ProgressEvent OnProgress;

    /// <summary>
    /// The live record; SavePlayerData replaces it with whatever object was just saved, and most
    /// accessors load it first when it is null.
    /// </summary>
    private PlayerData activePlayerData;

    /// <summary>
    /// Inspector template for a fresh save; it is copied through JSON before use so the template
    /// itself is never changed.
    /// </summary>
    public PlayerData initData;

    private string dataPath;

    public PlayerResourcesRenderer playerResourcesRenderer;

    public PlayerLevelUpCurve playerLevelUpCurve;

    /// <summary>
    /// The pending upload; restarting it on each save means several saves within its delay produce
    /// one upload of the latest encoded text.
    /// </summary>
    private Coroutine cloudSaveCoroutine;

    /// <summary>
    /// Registers the singleton, fixes the save path, then makes sure a file exists before reading
    /// it.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
            _instance = this;

        // Destroy takes effect at the end of the frame, so the remaining lines of Awake still run
        // on a duplicate instance.
        if (_instance != this)
            Destroy(this.gameObject);

        string saveFileName = "PlayerSaveData";

        dataPath = Path.Combine(Application.persistentDataPath, saveFileName);

        // InitializeData must run before LoadPlayerData so that a first launch finds a file to
        // read.
        InitializeData();
        LoadPlayerData();
    }

    /// <summary>
    /// Writes a fresh save only when no file exists; an existing file is left alone.
    /// </summary>
    private void InitializeData()
    {
        if (!File.Exists(dataPath))
        {
            // The ToJson/FromJson round trip gives a separate copy of initData, so the transaction
            // increment and later edits touch the copy and not the inspector asset.
            SavePlayerData(JsonUtility.FromJson<PlayerData>(JsonUtility.ToJson(initData)));
        }
    }

    /// <summary>
    /// Also callable from the inspector's context menu outside play mode, which is why it
    /// recomputes dataPath instead of relying on Awake.
    /// </summary>
    [ContextMenu("Erase Data")]
    public void EraseData()
    {
        string saveFileName = "PlayerSaveData";

        dataPath = Path.Combine(Application.persistentDataPath, saveFileName);

        File.Delete(dataPath);
        // The file is re-seeded from initData only during play; in edit mode the file is simply
        // deleted.
        if (Application.isPlaying)
        {
            InitializeData();
        }
    }

    #region SAVE_SECTION
    /// <summary>
    /// Single write path: it bumps the counter, encodes, writes the file, adopts the object as live
    /// data, refreshes the display, then queues the cloud upload.
    /// </summary>
    private void SavePlayerData(PlayerData newData)
    {
        // The counter is raised before serializing, so the written text and the uploaded text both
        // carry the new count.
        newData.transactions++;
        string fromData = JsonUtility.ToJson(newData);

        string encoded = Encrypt.EncryptString(fromData);

        File.WriteAllText(dataPath, encoded);
        if (showDebugs)
            Debug.Log("Data Write success");

        // The live record becomes the object passed in, which is how ResolveLoadedData's cloud
        // copy takes over.
        activePlayerData = newData;
        // playerResourcesRenderer must be assigned, since every save refreshes it.
        playerResourcesRenderer.UpdateResourceRenderer();

        // Uses Unity's object truth test, so the upload is skipped when no PlayFabManager exists
        // or it has been destroyed.
        if (PlayFabManager.Instance)
        {
            // Cancels the upload still waiting from an earlier save, so only the newest encoded
            // text goes out.
            if (cloudSaveCoroutine != null)
                StopCoroutine(cloudSaveCoroutine);

            cloudSaveCoroutine = StartCoroutine(CloudSaveRoutine(encoded));
        }
    }

    /// <summary>
    /// Waits about 0.1 seconds, measured with RealTime.deltaTime, before uploading; at 60 frames
    /// per second that is about six frames.
    /// </summary>
    IEnumerator CloudSaveRoutine(string _dataString)
    {
        float time = 0.1f;
        while (time > 0)
        {
            time -= RealTime.deltaTime;
            yield return null;
        }

        // Uploads under the same key that LoadPlayerData reads back from PlayFab.
        PlayFabManager.Instance.SaveDataToPlayFab("PlayerSaveData", _dataString);
    }

    /// <summary>
    /// Rewrites the current record unchanged except for the transaction counter, and triggers a new
    /// upload.
    /// </summary>
    public void ManualSave()
    {
        SavePlayerData(activePlayerData);
    }
    #endregion

    #region LOAD_SECTION
    /// <summary>
    /// The local file is read first in both branches, so the live record is set while the cloud
    /// request is in flight; ResolveLoadedData runs later as the callback.
    /// </summary>
    public void LoadPlayerData()
    {
        if (PlayFabManager.loggedIn)
        {
            LoadLocalData();
            PlayFabManager.Instance.LoadDataFromPlayFab("PlayerSaveData", ResolveLoadedData);
        }
        else
        {
            LoadLocalData();
        }
    }

    /// <summary>
    /// Replaces the live record with the decoded file contents; if the file is missing,
    /// activePlayerData keeps its previous value, which may be null.
    /// </summary>
    private void LoadLocalData()
    {
        if (File.Exists(dataPath))
        {
            string fromDisk = File.ReadAllText(dataPath);

            string decoded = Decrypt.DecryptString(fromDisk);

            activePlayerData = JsonUtility.FromJson<PlayerData>(decoded);
            playerResourcesRenderer.UpdateResourceRenderer();
        }
        else
        {

            if (PlayFabManager.Instance && showDebugs)
            {
                Debug.Log("Can't load data");
            }
            return;
        }
    }

    /// <summary>
    /// Chooses between the cloud copy and the local record, then starts the stamina timer and
    /// reports back to PlayFabManager.
    /// </summary>
    private void ResolveLoadedData(string cloudDataString)
    {
        Debug.Log("Resolving Player Data");
        PlayerData cloudData = new PlayerData();

        // A null or empty response counts as no cloud save, and the local record is saved so that
        // it gets uploaded.
        if (cloudDataString != string.Empty && cloudDataString != null)
        {
            string decoded = Decrypt.DecryptString(cloudDataString);
            cloudData = JsonUtility.FromJson<PlayerData>(decoded);

            // Ties go to the cloud: with 40 local and 40 cloud transactions the cloud copy is
            // used, but with 41 local it is ignored and nothing is written here.
            if (cloudData.transactions >= activePlayerData.transactions)
            {
                if (showDebugs)
                    Debug.Log("Overriding local save data with cloud data");

                // Offline stamina regeneration is applied only when the cloud copy has a stamina
                // timestamp.
                if (cloudData.lastStaminaEvent != string.Empty && cloudData.lastStaminaEvent != null)
                {
                    double secondsSinceCheck = 0;
                    int generateStamina = 0;
                    generateStamina = StaminaManager.Instance.CalculateStaminaGainsFromDateTime(TimeTools.ConvertStringToDateTime(cloudData.lastStaminaEvent), GameSettings.secondsPerStaminaGain, out secondsSinceCheck);
                    // Regeneration is clamped to the range 0 to maxStamina: with 18 of 20 stamina
                    // and 5 gained, the result is 20.
                    cloudData.stamina = Mathf.Clamp(cloudData.stamina + generateStamina, 0, cloudData.maxStamina);

                    if (generateStamina > 0)
                    {
                        // The new timestamp is now minus the seconds returned in
                        // secondsSinceCheck; for example, 30 returned gives now minus 30 s,
                        // keeping that part of the interval for the next gain.
                        DateTime newDateTime = UnbiasedTime.Instance.Now();
                        newDateTime = newDateTime.Subtract(TimeSpan.FromSeconds(secondsSinceCheck));
                        cloudData.lastStaminaEvent = TimeTools.ConvertDateTimeToString(newDateTime);
                    }

                    // Special stamina is regenerated only while the special event is active, using
                    // that event's interval and cap.
                    if (SpecialEventManager.Instance.state == SpecialEventStatus.Active)
                    {
                        double secondsSinceCheckSpecial = 0;
                        int generateSpecialStamina = 0;
                        generateSpecialStamina = StaminaManager.Instance.CalculateStaminaGainsFromDateTime(TimeTools.ConvertStringToDateTime(cloudData.lastSpecialStaminaEvent), SpecialEventManager.Instance.eventData.secondsPerSpecialStaminaGain, out secondsSinceCheckSpecial);
                        cloudData.specialStamina = Mathf.Clamp(cloudData.specialStamina + generateSpecialStamina, 0, SpecialEventManager.Instance.eventData.maxSpecialStamina);

                        if (generateSpecialStamina > 0)
                        {
                            DateTime newDateTimeSpecial = UnbiasedTime.Instance.Now();
                            newDateTimeSpecial = newDateTimeSpecial.Subtract(TimeSpan.FromSeconds(secondsSinceCheckSpecial));
                            cloudData.lastSpecialStaminaEvent = TimeTools.ConvertDateTimeToString(newDateTimeSpecial);
                        }
                    }


                    // The cloud copy becomes live here; SavePlayerData below also makes it live
                    // when no stamina timestamp was present.
                    activePlayerData = cloudData;
                }

                playerResourcesRenderer.UpdateResourceRenderer();

                // Writing the cloud copy locally bumps its counter to cloud plus one and uploads
                // it again.
                SavePlayerData(cloudData);
            }
        }
        else
        {
            if (showDebugs)
                Debug.Log("No Cloud Data");

            SavePlayerData(activePlayerData);
        }

        // Both branches, including the one where the local record wins, end by starting the
        // stamina timer and reporting the resolution.
        StaminaManager.Instance.StartStaminaTimer();

        PlayFabManager.Instance.ReportResolution();
    }
    #endregion

    #region DATA_SECTION
    /// <summary>
    /// Sets or adds to the level, saves, then notifies listeners; adding zero still fires
    /// OnLevelUp.
    /// </summary>
    public void SavePlayerLevel(int newLevel, bool overwrite)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (overwrite)
        {
            activePlayerData.playerLevel = newLevel;
        }
        else
        {
            activePlayerData.playerLevel += newLevel;
        }

        SavePlayerData(activePlayerData);

        if (OnLevelUp != null)
        {
            OnLevelUp();
        }
    }

    /// <summary>
    /// When adding, experience is kept only below the last level the curve covers; for example,
    /// with 10 thresholds, a gain at level 9 is dropped but the record is still saved.
    /// </summary>
    public void SavePlayerExp(int newExp, bool overwrite = false)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (overwrite)
        {
            activePlayerData.playerExp = newExp;
        }
        else
        {
            if (GetPlayerLevel() < playerLevelUpCurve.expRequired.Count - 1)
            {
                activePlayerData.playerExp += newExp;
            }
        }

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// A negative amount is reported as spending with its absolute value before it is applied, even
    /// when overwrite is true; for example, -50 is reported as 50.
    /// </summary>
    public void SavePlayerGold(int newGold, bool overwrite = false)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (newGold < 0)
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSpendCoin, Mathf.Abs(newGold).ToString());
        }

        if (overwrite)
        {
            activePlayerData.gold = newGold;
        }
        else
        {
            
            activePlayerData.gold += newGold;
        }

        SavePlayerData(activePlayerData);

        // The gold-update action is reported only after the new value is on disk.
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUpdateGold);
    }

    public void SavePlayerCrystal(int newCrystal, bool overwrite = false)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (overwrite)
        {
            activePlayerData.crystals = newCrystal;
        }
        else
        {
            activePlayerData.crystals += newCrystal;
        }

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Here true means add and false means overwrite, the opposite pattern from the overwrite flags
    /// on the level, experience, gold and crystal methods.
    /// </summary>
    public void SavePlayerProgress(int newProgress, bool add)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (add)
        {
            activePlayerData.progress += newProgress;
            // The new total, not the increment, is reported, and only in add mode.
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPlayerProgress, activePlayerData.progress.ToString());
        }
        else
        {
            activePlayerData.progress = newProgress;
        }

        SavePlayerData(activePlayerData);

        if (OnProgress != null)
        {
            OnProgress();
        }
    }

    /// <summary>
    /// Same pattern as SavePlayerProgress: add is true to add and false to overwrite.
    /// </summary>
    public void SavePlayerKeys(int newKeys, bool add)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (add)
        {
            activePlayerData.keys += newKeys;
        }
        else
        {
            activePlayerData.keys = newKeys;
        }

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Stores the regular stamina timestamp that GetLastStaminaEvent and the cloud merge read back.
    /// </summary>
    public void SaveStaminaEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastStaminaEvent = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    public void SaveSpecialStaminaEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastSpecialStaminaEvent = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Applies the operation to the current stamina and floors the result at 0; values above
    /// maxStamina are kept.
    /// </summary>
    public void SaveStamina(int value, Operation op)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        int newStamina = activePlayerData.stamina;

        switch (op)
        {
            case Operation.Addition:
                newStamina += value;
                break;

            case Operation.Subtract:
                newStamina -= value;
                break;

            case Operation.Overwrite:
                newStamina = value;
                break;

            default:
                newStamina = value;
                break;
        }

        // For example, 3 stamina with Subtract 5 stores 0.
        if (newStamina < 0)
        {
            newStamina = 0;
        }

        if (op == Operation.Subtract)
        {
            // This reads the stored value from before the change, so with 20 of 20 stamina,
            // spending 5 restarts the timestamp at now before storing 15.
            if (GetPlayerStamina() >= GetPlayerMaxStamina())
            {
                StaminaManager.Instance.lastEvent = UnbiasedTime.Instance.Now();
                // SaveStaminaEvent saves on its own, so this path writes the file twice.
                SaveStaminaEvent(UnbiasedTime.Instance.Now());
            }

            // The requested amount is reported, not the amount actually removed after the floor.
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUseStamina, value.ToString());
        }

        activePlayerData.stamina = newStamina;

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Like SaveStamina, but the result is clamped into the range 0 to the event's
    /// maxSpecialStamina.
    /// </summary>
    public void SaveSpecialStamina(int value, Operation op)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        int newSpecialStamina = activePlayerData.specialStamina;

        switch (op)
        {
            case Operation.Addition:
                newSpecialStamina += value;
                break;

            case Operation.Subtract:
                newSpecialStamina -= value;
                break;

            case Operation.Overwrite:
                newSpecialStamina = value;
                break;

            default:
                newSpecialStamina = value;
                break;
        }

        if (newSpecialStamina < 0)
        {
            newSpecialStamina = 0;
        }

        // For example, with a cap of 10, 8 special stamina plus 5 stores 10.
        if (newSpecialStamina > SpecialEventManager.Instance.eventData.maxSpecialStamina)
        {
            newSpecialStamina = SpecialEventManager.Instance.eventData.maxSpecialStamina;
        }

        if (op == Operation.Subtract)
        {
            // Compares the value from before the change with the event cap, restarting the special
            // timestamp when spending from full.
            if (GetPlayerSpecialStamina() >= SpecialEventManager.Instance.eventData.maxSpecialStamina)
            {
                StaminaManager.Instance.lastSpecialEvent = UnbiasedTime.Instance.Now();
                SaveSpecialStaminaEvent(UnbiasedTime.Instance.Now());
            }

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUseStamina, value.ToString());
        }

        activePlayerData.specialStamina = newSpecialStamina;
        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Applies the operation to maxStamina, flooring at 0; the current stamina is not adjusted.
    /// </summary>
    public void SaveMaxStamina(int value, Operation op)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        int newStamina = activePlayerData.maxStamina;

        switch (op)
        {
            case Operation.Addition:
                newStamina += value;
                break;

            case Operation.Subtract:
                newStamina -= value;
                break;

            case Operation.Overwrite:
                newStamina = value;
                break;

            default:
                newStamina = value;
                break;
        }

        if (newStamina < 0)
        {
            newStamina = 0;
        }

        activePlayerData.maxStamina = newStamina;

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Marks one trigger as done, growing the list first; a negative index throws.
    /// </summary>
    public void SaveMainTrigger(int index)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (activePlayerData.mainTriggers.Count <= index)
        {
            // With 2 flags and index 4, the list grows to 5, indices 2 and 3 become false, and
            // index 4 is then set to true.
            ResizeList(activePlayerData.mainTriggers, index + 1);
        }

        activePlayerData.mainTriggers[index] = true;
        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Overwrites a level's star count rather than keeping the best one, creating chapter and level
    /// slots as needed.
    /// </summary>
    public void SaveStars(int starCount, int chapterIndex, int levelIndex)
    {
        if (showDebugs)
        {
            Debug.Log(string.Format("Saving stars at Chapter {0}, Level {1}, Star Count {2}", chapterIndex, levelIndex, starCount));
        }

        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (activePlayerData.chapterStars.Count <= chapterIndex)
        {
            int firstNewChapter = activePlayerData.chapterStars.Count;
            ResizeList(activePlayerData.chapterStars, chapterIndex + 1);
            if (showDebugs)
            {
                Debug.Log("Resized chapter to " + activePlayerData.chapterStars.Count);
            }

            // ResizeList pads with null for reference types, so each new chapter slot needs a real
            // object and list; for example, with 1 chapter and chapterIndex 3, slots 1 to 3 are
            // filled.
            for (int i = firstNewChapter; i <= chapterIndex; i++)
            {
                activePlayerData.chapterStars[i] = new ChapterStars();
                activePlayerData.chapterStars[i].levelStarsCount = new List<int>();
            }
        }

        if (activePlayerData.chapterStars[chapterIndex].levelStarsCount.Count <= levelIndex)
        {
            // New level slots are padded with 0 stars.
            ResizeList(activePlayerData.chapterStars[chapterIndex].levelStarsCount, levelIndex + 1);
        }

        activePlayerData.chapterStars[chapterIndex].levelStarsCount[levelIndex] = starCount;
        // The total is read from memory after the assignment, so it already includes the new
        // count.
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnEarnStar, totalPlayerStars.ToString());
        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Sums every level of every chapter in memory; with no chapters it returns 0.
    /// </summary>
    public int totalPlayerStars
    {
        get
        {
            int totalStars = 0;
            if (activePlayerData == null) LoadPlayerData();

            for (int i = 0; i < activePlayerData.chapterStars.Count; i++)
            {
                for (int j = 0; j < activePlayerData.chapterStars[i].levelStarsCount.Count; j++)
                {
                    totalStars += activePlayerData.chapterStars[i].levelStarsCount[j];
                }
            }

            return totalStars;
        }
    }

    /// <summary>
    /// Same add, subtract or overwrite pattern, floored at 0.
    /// </summary>
    public void SaveEventProgress(int value, Operation op)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        int newValue = activePlayerData.eventProgress;

        switch (op)
        {
            case Operation.Addition:
                newValue += value;
                break;

            case Operation.Subtract:
                newValue -= value;
                break;

            case Operation.Overwrite:
                newValue = value;
                break;

            default:
                newValue = value;
                break;
        }

        if (newValue < 0)
        {
            newValue = 0;
        }

        activePlayerData.eventProgress = newValue;
        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Stores the name as given; null is accepted.
    /// </summary>
    public void SaveLastEventName(string eventName)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastEventName = eventName;
        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// The periodic, ad and promo timestamp setters below all store the time through
    /// TimeTools.ConvertDateTimeToString and save at once.
    /// </summary>
    public void SavePeriodicRewardEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastPeriodicRewardEvent = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    public void SaveAdEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastAdEvent = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    public void SavePromoStartTime(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.promoStartTime = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    public void SavePromoBegan(bool state)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.promoBegan = state;

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Increments by one per call; there is no way to set the count directly.
    /// </summary>
    public void SaveChestsPurchased()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.chestsPurchased++;

        SavePlayerData(activePlayerData);
    }

    #region HELPER_METHODS

    /// <summary>
    /// Pads with default(T), meaning false, 0 or null, or trims from the end; an equal size does
    /// nothing. With 3 items and size 5, two defaults are added.
    /// </summary>
    private void ResizeList<T>(List<T> list, int size)
    {
        if (size > list.Count)
        {
            while (size - list.Count > 0)
            {
                list.Add(default(T));
            }
        }
        else if (size < list.Count)
        {
            while (list.Count - size > 0)
            {
                list.RemoveAt(list.Count - 1);
            }
        }
    }
    #endregion

    

    #region GET_VARABLES


    /// <summary>
    /// Getters of this form load the record first if it is null, then read one field.
    /// </summary>
    public int GetPlayerLevel()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.playerLevel;
    }

    public int GetPlayerExp()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.playerExp;
    }

    public int GetPlayerGold()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.gold;
    }

    public int GetPlayerCrystal()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.crystals;
    }

    public int GetPlayerProgress()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.progress;
    }

    public int GetPlayerKeys()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.keys;
    }

    /// <summary>
    /// Returns default(DateTime) when the stored string is empty; otherwise TimeTools parses it.
    /// </summary>
    public DateTime GetLastStaminaEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastStaminaEvent != string.Empty && activePlayerData.lastStaminaEvent != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastStaminaEvent);
        }

        return newTime;
    }

    public DateTime GetLastSpecialStaminaEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastSpecialStaminaEvent != string.Empty && activePlayerData.lastSpecialStaminaEvent != string.Empty && activePlayerData.lastSpecialStaminaEvent != null)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastSpecialStaminaEvent);
        }

        return newTime;
    }

    public int GetPlayerStamina()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.stamina;
    }

    public int GetPlayerMaxStamina()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.maxStamina;
    }

    public int GetPlayerSpecialStamina()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.specialStamina;
    }

    /// <summary>
    /// Does not load first; reading past the end grows the list in memory without saving and
    /// returns false.
    /// </summary>
    public bool GetMainTriggerProgress(int index)
    {
        if (activePlayerData.mainTriggers.Count <= index)
        {
            ResizeList(activePlayerData.mainTriggers, index + 1);
        }

        return activePlayerData.mainTriggers[index];
    }

    /// <summary>
    /// Reads the list directly without loading first.
    /// </summary>
    public int GetMainTriggerSize()
    {
        return activePlayerData.mainTriggers.Count;
    }

    /// <summary>
    /// Chapters or levels never saved count as 0 stars.
    /// </summary>
    public int GetPlayerStarsForLevel(int chapterIndex, int levelIndex)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (chapterIndex >= activePlayerData.chapterStars.Count)
        {
            return 0;
        }

        if (levelIndex >= activePlayerData.chapterStars[chapterIndex].levelStarsCount.Count)
        {
            return 0;
        }

        return activePlayerData.chapterStars[chapterIndex].levelStarsCount[levelIndex];
    }

    /// <summary>
    /// Sums one chapter's levels, or returns 0 if that chapter was never saved.
    /// </summary>
    public int GetPlayerStarsForChapter(int chapterIndex)
    {
        int chapterStarCount = 0;
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (chapterIndex >= activePlayerData.chapterStars.Count)
        {
            return 0;
        }

        for (int i = 0; i < activePlayerData.chapterStars[chapterIndex].levelStarsCount.Count; i++)
        {
            chapterStarCount += activePlayerData.chapterStars[chapterIndex].levelStarsCount[i];
        }

        return chapterStarCount;
    }

    public int GetEventProgress()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.eventProgress;
    }

    public string GetLastEventName()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.lastEventName;
    }

    public DateTime GetLastPeriodicRewardEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastPeriodicRewardEvent != string.Empty && activePlayerData.lastPeriodicRewardEvent != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastPeriodicRewardEvent);
        }

        return newTime;
    }

    public DateTime GetLastAdEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastAdEvent != string.Empty && activePlayerData.lastAdEvent != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastAdEvent);
        }

        return newTime;
    }

    public DateTime GetPromoStartTime()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.promoStartTime != string.Empty && activePlayerData.promoStartTime != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.promoStartTime);
        }

        return newTime;
    }

    public bool GetPromoBegan()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.promoBegan;
    }

    public int GetChestsPurchased()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.chestsPurchased;
    }
    #endregion

    #region DAILY_CARDS_DATA
    /// <summary>
    /// Subtracting hours, minutes and seconds moves the time back to the start of that day;
    /// milliseconds remain, so 14:35:20.250 becomes 00:00:00.250.
    /// </summary>
    public void SaveDailyCardsEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }
        DateTime zeroTime = time;
        TimeSpan span = new TimeSpan(zeroTime.Hour, zeroTime.Minute, zeroTime.Second);
        zeroTime = zeroTime.Subtract(span);
        activePlayerData.lastDailyCardsEvent = TimeTools.ConvertDateTimeToString(zeroTime);

        SavePlayerData(activePlayerData);
    }

    public DateTime GetLastDailyCardsEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastDailyCardsEvent != string.Empty && activePlayerData.lastDailyCardsEvent != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastDailyCardsEvent);
        }

        return newTime;
    }

    /// <summary>
    /// Stores the caller's list object itself, so later changes the caller makes to it also change
    /// the live record.
    /// </summary>
    public void SetDailyCards(List<string> dailyCards)
    {
        if(activePlayerData == null)
        {
            LoadPlayerData();
        }
        activePlayerData.currentDailyCards = dailyCards;

        SavePlayerData(activePlayerData);

    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<string> GetDailyCards()
    {
        if(activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.currentDailyCards;
    }


    /// <summary>
    /// Adjusts one rarity's counter; an Operation other than these three, or a rarity other than
    /// these three, changes nothing but still saves.
    /// </summary>
    public void SaveDailyCardPurchased(Rarity rarity, int quantity, Operation op = Operation.Addition)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        switch (rarity)
        {
            case Rarity.COMMON:
                if (op == Operation.Addition)
                {
                    activePlayerData.commonDailyCardsPurchased += quantity;
                }
                else if (op == Operation.Subtract)
                {
                    activePlayerData.commonDailyCardsPurchased -= quantity;
                }
                else if (op == Operation.Overwrite)
                {
                    activePlayerData.commonDailyCardsPurchased = quantity;
                }

                break;
            case Rarity.RARE:

                if (op == Operation.Addition)
                {
                    activePlayerData.rareDailyCardsPurchased += quantity;
                }
                else if (op == Operation.Subtract)
                {
                    activePlayerData.rareDailyCardsPurchased -= quantity;
                }
                else if (op == Operation.Overwrite)
                {
                    activePlayerData.rareDailyCardsPurchased = quantity;
                }

                break;
            case Rarity.EPIC:

                if (op == Operation.Addition)
                {
                    activePlayerData.epicDailyCardsPurchased += quantity;
                }
                else if (op == Operation.Subtract)
                {
                    activePlayerData.epicDailyCardsPurchased -= quantity;
                }
                else if (op == Operation.Overwrite)
                {
                    activePlayerData.epicDailyCardsPurchased = quantity;
                }

                break;
        }

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Rarities other than the three listed return 0.
    /// </summary>
    public int GetDailyCardsPurchased(Rarity rarity)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        int quantity = 0;

        switch (rarity)
        {
            case Rarity.COMMON:
                quantity = activePlayerData.commonDailyCardsPurchased;
                break;
            case Rarity.RARE:
                quantity = activePlayerData.rareDailyCardsPurchased;
                break;
            case Rarity.EPIC:
                quantity = activePlayerData.epicDailyCardsPurchased;
                break;
        }

        return quantity;
    }
    #endregion

    #region EVENT_ITEMS_DATA

    /// <summary>
    /// Clears the list in memory only, without loading first or saving; the change is written by
    /// the next save.
    /// </summary>
    public void ResetEventItemsPurchased()
    {
        activePlayerData.eventItemsPurchased = new List<int>();
    }

    /// <summary>
    /// Grows the list with zeros, then adds; on an empty list, index 2 gives [0, 0, quantity].
    /// </summary>
    public void SaveEventItemsPurchased(int index, int quantity)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (index >= activePlayerData.eventItemsPurchased.Count)
        {
            ResizeList(activePlayerData.eventItemsPurchased, index + 1);
        }

        activePlayerData.eventItemsPurchased[index] += quantity;

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Items never purchased return 0.
    /// </summary>
    public int GetEventItemsPurchased(int index)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        if (index >= activePlayerData.eventItemsPurchased.Count)
        {
            return 0;
        }

        return activePlayerData.eventItemsPurchased[index];
    }
    #endregion

    #region DAILY_REWARDS_DATA

    /// <summary>
    /// Moves the time back to the start of its day, as SaveDailyCardsEvent does, and logs the
    /// stored value.
    /// </summary>
    public void SaveDailyRewardsEvent(DateTime time)
    {
        if (activePlayerData == null)
            LoadPlayerData();

        DateTime zeroTime = time;
        TimeSpan span = new TimeSpan(zeroTime.Hour, zeroTime.Minute, zeroTime.Second);
        zeroTime = zeroTime.Subtract(span);
        activePlayerData.lastDailyRewardEvent = TimeTools.ConvertDateTimeToString(zeroTime);

        SavePlayerData(activePlayerData);

        Debug.Log(string.Format("<color=cyan>New Time: {0}</color>", zeroTime));
    }

    public DateTime GetLastDailyRewardsEvent()
    {
        if (activePlayerData == null)
            LoadPlayerData();

        DateTime newTime = new DateTime();

        if (activePlayerData.lastDailyRewardEvent != string.Empty && activePlayerData.lastDailyRewardEvent != string.Empty)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastDailyRewardEvent);
        }

        return newTime;
    }

    /// <summary>
    /// Stores the caller's list object as the live field.
    /// </summary>
    public void SaveDailyRewardsData(List<Reward> _rewards)
    {
        if (activePlayerData == null)
            LoadPlayerData();

        activePlayerData.dailyRewardsData = _rewards;
        SavePlayerData(activePlayerData);
    }

    public List<Reward> GetDailyRewardsData()
    {
        if (activePlayerData == null)
            LoadPlayerData();

        return activePlayerData.dailyRewardsData;
    }

    /// <summary>
    /// Overwrites the claimed count with the value given.
    /// </summary>
    public void SaveDailyRewardsClaimed(int _claimed)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }
        

        activePlayerData.dailyRewardsClaimed = _claimed;
        SavePlayerData(activePlayerData);
    }

    public int GetDailyRewardsClaimed()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        return activePlayerData.dailyRewardsClaimed;
    }
    #endregion

    #region ANALYTICS_DATA

    /// <summary>
    /// Stores the daily analytics timestamp as given, without moving it to the start of the day.
    /// </summary>
    public void SaveDailyAnalyticsEvent(DateTime time)
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.lastDailyAnalyticsEvent = TimeTools.ConvertDateTimeToString(time);

        SavePlayerData(activePlayerData);
    }

    /// <summary>
    /// Returns default(DateTime) when nothing has been stored.
    /// </summary>
    public DateTime GetLastDailyAnalyticsEvent()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        DateTime newTime = new DateTime();

        if (activePlayerData.lastDailyAnalyticsEvent != string.Empty && activePlayerData.lastDailyAnalyticsEvent != string.Empty && activePlayerData.lastDailyAnalyticsEvent != null)
        {
            newTime = TimeTools.ConvertStringToDateTime(activePlayerData.lastDailyAnalyticsEvent);
        }

        return newTime;
    }

    #endregion

    #region LEVELING_INFORMATION

    /// <summary>
    /// True once the level reaches the last index of expRequired; with 10 thresholds, level 9 is
    /// the maximum.
    /// </summary>
    public bool isMaxLevel
    {
        get
        {
            bool state = false;

            if (GetPlayerLevel() < playerLevelUpCurve.expRequired.Count - 1)
            {
                state = false;
            }
            else
            {
                state = true;
            }

          return state;
        }
    }

    /// <summary>
    /// Compares experience with the threshold at the next level's index; at level 2 with
    /// expRequired[3] equal to 300, an experience of 300 returns true.
    /// </summary>
    public bool canPlayerLevelUp
    {
        get {
            bool state = false;

            if (GetPlayerLevel() < playerLevelUpCurve.expRequired.Count - 1)
            {
                if (GetPlayerExp() >= playerLevelUpCurve.expRequired[GetPlayerLevel() + 1])
                {
                    state = true;
                }
                else
                {
                    state = false;
                }
            }
            else
            {
                state = false;
            }

            return state;
        }
    }

    /// <summary>
    /// Indexes the curve directly, so a level outside the list throws.
    /// </summary>
    public int GetExpRequired(int level)
    {
        return playerLevelUpCurve.expRequired[level];
    }

    /// <summary>
    /// Indexes the reward list directly, so a level outside the list throws.
    /// </summary>
    public Reward GetLevelUpReward(int level)
    {
        return playerLevelUpCurve.rewards[level];
    }
    #endregion

    /// <summary>
    /// Clears every trigger flag and saves, so later reads and writes regrow the list from empty.
    /// </summary>
    public void ResetTrigger()
    {
        if (activePlayerData == null)
        {
            LoadPlayerData();
        }

        activePlayerData.mainTriggers = new List<bool>();

        SavePlayerData(activePlayerData);
    }
    #endregion
}
