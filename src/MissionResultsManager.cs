using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages all effects after a mission has ended.
/// Includes party updating, loot rewards, xp rewards, etc.
/// </summary>
public class MissionResultsManager : MonoBehaviour
{
    #region Variables & Properties
    #region Local Variables

    private float routineSpeed = 1f;
    private List<MissionLogRenderer> logQueue = new List<MissionLogRenderer>();

    private MissionEntry missionEntry;
    private MissionData missionData;
    private bool isMissionSuccess;

    #endregion

    #region Fields

    [Header("Prefabs")]
    public Text missionTitleLabel;
    public ScrollRect scrollRect;
    public RectTransform contentRect;
    public Transform contentPanel;
    public Transform tempPanel;
    public GameObject eventMissionLogPrefab;
    public GameObject heroMissionLogPrefab;
    public GameObject[] skillsIcon;

    [Header("Log Lists")]
    public MissionLogSets positiveLogSets;
    public MissionLogSets negativeLogSets;

    [Header("Texts")]
    public SuccessRateRenderer successRateRenderer;
    public GameObject missionSuccessPanel;
    public GameObject missionFailedPanel;
    public GameObject endMissionButton;
    public GameObject skipButton;

    // Party Data related Variables
    List<Character> characterDatas;
    List<string> heroDisplayNames;
    List<Sprite> heroIcons;
    List<Google2u.MissionLogDB.rowIds> heroLogs;
    List<float> heroLogChances;
    List<float> heroLogValue;

    // Mission Result Reward related variables
    private Loot missionLoot;
    private int finalLootRewardQuantity;
    private int finalGoldRewardQuantity;
    private int finalExpRewardQuantity;

    private static MissionResultsManager _instance;

    #endregion

    #region Properties

    public static MissionResultsManager Instance { get { return _instance; } }

    #endregion
    #endregion

    #region Unity Defaults

    private void Awake()
    {
        // singleton
        if (_instance == null)
            _instance = this;
        else if (_instance != this)
            Destroy(gameObject);
    }

    #endregion

    #region Functions & Coroutines

    /// <summary>
    /// Triggers the prompt for Mission Results page.
    /// </summary>
    /// <param name="_missionEntry">The mission that has finished.</param>
    public void ShowResults(MissionEntry _missionEntry, MissionData _missionData)
    {
        // Report action
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMissionResultsMenu);

        // set variables
        missionEntry = _missionEntry;
        missionData = _missionData;

        // initialize
        missionTitleLabel.text = missionEntry.nameLabel.text;

        for(int i=0; i < skillsIcon.Length; i++)
        {
            if(missionData.lowestSkillIndex == i)
            {
                skillsIcon[i].SetActive(true);
            }
            else
            {
                skillsIcon[i].SetActive(false);
            }
            
        }

        // hide results toggles
        successRateRenderer.gameObject.SetActive(true);
        missionSuccessPanel.SetActive(false);
        missionFailedPanel.SetActive(false);
        endMissionButton.SetActive(false);
        skipButton.SetActive(true);

        // initialize the success rate for later appending
        successRateRenderer.InitializeSuccessRate(missionEntry.missionSuccessRate);

        // Party Data instantiation
        GetHeroInformation();
        GenerateMissionLogs();

        // update data memory
        UpdatePartyData();
        UpdateLootData();

        // show the rest of the results
        StartCoroutine("ShowResultsRoutine");
    }

    /// <summary>
    /// Shows results after a bit of a delay after player clicks on End Mission.
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowResultsRoutine()
    {
        AudioManager.Instance.PlayBGM("event:/BGM/MarchLoop");

        routineSpeed = 1f;

        // standard waiting time
        yield return new WaitForSeconds(0.5f * routineSpeed);

        // set the event delay time
        float waitTime = 1.1f;

        // loop through the events, one by one
        for (int i = 0; i < logQueue.Count; i++)
        {
            logQueue[i].RenderLog();
            successRateRenderer.UpdateSuccessRate(logQueue[i].logValue, logQueue[i].logState);
            StartCoroutine("ControlScrollRectRoutine");
            yield return new WaitForSeconds(waitTime * routineSpeed);
        }

        // hide skip button
        skipButton.SetActive(false);

        // final waiting
        yield return new WaitForSeconds(1f*routineSpeed);

        // hide success rate panel
        successRateRenderer.gameObject.SetActive(false);
        // show end results
        if (isMissionSuccess)
        {
            // mission success
            missionSuccessPanel.SetActive(true);
        }
        else
        {
            // mission not success
            missionFailedPanel.SetActive(true);
        }

        // play fanfare
        AudioManager.Instance.Play("event:/Stingers/MissionResults", 2f);
        AudioManager.Instance.PlayBGM("event:/BGM/ThemeBGM");

        // final timing
        yield return new WaitForSeconds(1f*routineSpeed);
        skipButton.SetActive(false);

        // show end mission button
        endMissionButton.SetActive(true);

        // enable scrolling of scroll rect
        scrollRect.enabled = true;

        // Report action
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMissionResults);

        // stop show on event coroutine
        StopAllCoroutines();
    }

    /// <summary>
    /// Control the scroll rect.
    /// </summary>
    /// <returns></returns>
    IEnumerator ControlScrollRectRoutine()
    {
        // wait until next frame (allow the log queue to fully instantiate)
        yield return null;

        // disable scroll rect
        scrollRect.enabled = false;

        // setup delta within view
        Vector2 delta = Vector2.zero;
        delta.y = Mathf.Clamp(contentRect.rect.height - 734, 0, 10000);

        // time for anchored position vector2 lerp
        float time = 0;

        while (true)
        {
            yield return null;

            // lerp it so it does not immediately snap down

            contentRect.anchoredPosition = Vector2.Lerp(contentRect.anchoredPosition, delta, time);

            if (time >= 1)
            {
                StopCoroutine("ControlScrollRectRoutine");
            }
            else
            {
                time += Time.deltaTime * (1/routineSpeed);
            }            
        }
    }

    /// <summary>
    /// Generates a new list of mission logs based on Negative and Positive list.
    /// </summary>
    private void GenerateMissionLogs()
    {
        // first erase old items
        ClearMissionLogs();

        // for each log sets, choose 1 event to render
        for (int i = 0; i < 10; i++)
        {
            // choose which hero first
            int hero1 = Random.Range(0, heroDisplayNames.Count);
            int hero2 = (hero1 + Random.Range(1, 3)) % 3; // dont allow same hero

            // choose whether positive or negative
            MissionLogSets logSet;
            MissionLogState state;

            if (Random.value >= 0.5)
            {
                logSet = positiveLogSets;
                state = MissionLogState.POSITIVE;
            }
            else
            {
                logSet = negativeLogSets;
                state = MissionLogState.NEGATIVE;
            }

                int index = Random.Range(0, logSet.logs.Count);
                Google2u.MissionLogDB.rowIds id = logSet.logs[index];

            logQueue.Add(CreateLog(heroMissionLogPrefab, state, heroIcons[hero1],
                        Google2u.MissionLogDB.Instance.GetRow(id).GetStringDataByIndex(GameManager.language) , heroDisplayNames[hero1], heroDisplayNames[hero2], logSet.logValues[index]));
        }

        // output the hero logs for effect
        for (int i = 0; i < 3; i++)
        {
            // roll hero chance to encounter special
            if (Random.Range(0, 100f) <= heroLogChances[i])
            {               
                logQueue.Add(CreateLog(heroMissionLogPrefab, MissionLogState.SPECIAL, heroIcons[i],
                Google2u.MissionLogDB.Instance.GetRow(heroLogs[i]).GetStringDataByIndex(GameManager.language) , heroDisplayNames[i], heroDisplayNames[(i + Random.Range(1, 3)) % 3], heroLogValue[i]));
            }
        }

        // randomize the order of these logs
        for (int i = 0; i < logQueue.Count; i++)
        {
            MissionLogRenderer temp = logQueue[i];
            int randomIndex = Random.Range(i, logQueue.Count);
            logQueue[i] = logQueue[randomIndex];
            logQueue[randomIndex] = temp;
        }

        // unparent first
        for (int i = 0; i < logQueue.Count; i++)
        {
            logQueue[i].transform.SetParent(tempPanel);
        }

        // parent to follow random order
        for (int i = 0; i < logQueue.Count; i++)
        {
            logQueue[i].transform.SetParent(contentPanel);
        }

        // add the last log, which is the Start Encounter log
        MissionLogRenderer startEncounter = CreateLog(eventMissionLogPrefab, MissionLogState.NULL, null,
            Google2u.MissionLogDB.Instance.GetRow(Google2u.MissionLogDB.rowIds.StartEncounter).GetStringDataByIndex(GameManager.language), string.Empty, string.Empty, 0);
        startEncounter.transform.SetAsFirstSibling();
        logQueue.Insert(0, startEncounter);
    }

    /// <summary>
    /// Clear the current mission log, and prepare the system for generating another log routine
    /// </summary>
    void ClearMissionLogs()
    {
        for (int i = 0; i < logQueue.Count; i++)
        {
            Destroy(logQueue[i].gameObject);
        }

        logQueue = new List<MissionLogRenderer>();
    }

    /// <summary>
    /// Gets the list of hero display names
    /// </summary>
    void GetHeroInformation()
    {
        // first, fill data
        characterDatas = new List<Character>();
        heroDisplayNames = new List<string>();
        heroIcons = new List<Sprite>();
        heroLogs = new List<Google2u.MissionLogDB.rowIds>();
        heroLogChances = new List<float>();
        heroLogValue = new List<float>();

        for (int i = 0; i < 3; i++)
        {
            characterDatas.Add(CharacterDataManager.Instance.GetCharacterData(missionEntry.heroEntityNames[i], 0));
            heroDisplayNames.Add(characterDatas[i].GetEntityDisplayName(EntityType.PUFF));
            heroIcons.Add(characterDatas[i].GetCard());
            heroLogs.Add(characterDatas[i].missionLog);
            heroLogChances.Add(GetHeroLogChances(characterDatas[i].level));
            heroLogValue.Add(characterDatas[i].missionLogValue);
        }
    }

    float GetHeroLogChances(int level)
    {
        return 20 + (level);
    }

    /// <summary>
    /// Creates a single log
    /// </summary>
    MissionLogRenderer CreateLog(GameObject prefab, MissionLogState state, Sprite icon, string logText, string logParam0, string logParam1, float logValue)
    {
        // instantiate prefab on the panel
        GameObject spawnedLog = Instantiate(prefab, contentPanel);

        // fill in the hero names
        if (logText.Contains("{0}") && logText.Contains("{1}"))
        {
            logText = string.Format(logText, logParam0, logParam1);
        }
        else if (logText.Contains("{0}"))
        {
            logText = string.Format(logText, logParam0);
        }

        // get MissionLogRenderer component
        MissionLogRenderer spawnedLogRenderer = spawnedLog.GetComponent<MissionLogRenderer>();
        spawnedLogRenderer.Initialize(state, icon, logText, logValue);

        // return
        return spawnedLogRenderer;
    }

    /// <summary>
    /// Remove the party data that participated in this mission.
    /// </summary>
    void UpdatePartyData()
    {
        PartyData partyData = PartyDataManager.Instance.GetActivePartyData();

        // remove the mission from the active list
        for (int j = 0; j < partyData.activeMissionsList.Count; j++)
        {
            if (partyData.activeMissionsList[j].id == missionData.id)
            {
                partyData.activeMissionsList.RemoveAt(j);
            }
        }

        // remove all the squad members
        for (int j = partyData.heroesInMissionsList.Count - 1; j >= 0; j--)
        {
            if (partyData.heroesInMissionsList[j].id == missionData.id)
            {
                partyData.heroesInMissionsList.RemoveAt(j);
            }
        }

        // save the new data
        PartyDataManager.Instance.SaveNewParty(partyData);

        // refresh the hero panel, with Squad Mission Mode
        HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);

        // refresh the specific mission in the mission list
        MissionListManager.Instance.RefreshEntryInList(missionEntry);
    }

    /// <summary>
    /// Computes loot & xp rewards depending on the mission modifiers.
    /// </summary>
    private void UpdateLootData()
    {
        // get the original mission loot
        missionLoot = missionData.lootReward.lootType;

        // compute it:
        float successRate = missionEntry.missionSuccessRate;

        // sum all modifiers
        for (int i = 0; i < logQueue.Count; i++)
        {
            successRate += logQueue[i].logValue;
        }

        if (Random.Range(0, 100f) <= successRate)
        {
            // means that the party succeeded
            isMissionSuccess = true;
        }
        else
        {
            // means not
            isMissionSuccess = false;
        }

        // set multipliers
        finalLootRewardQuantity = missionData.lootReward.quantity;
        finalGoldRewardQuantity = missionData.goldReward;
        finalExpRewardQuantity = missionData.expReward;

        if (!isMissionSuccess)
        {
            finalLootRewardQuantity = Mathf.CeilToInt(finalLootRewardQuantity / 2f);
            finalGoldRewardQuantity = Mathf.CeilToInt(finalGoldRewardQuantity / 2f);
            finalExpRewardQuantity = Mathf.CeilToInt(finalExpRewardQuantity / 2f);
        }


        // create rewards based on these
        List<Reward> rewards = new List<Reward>();

        if(missionLoot != Loot.None)
            rewards.Add(new Reward(missionLoot, finalLootRewardQuantity, !LootDataManager.Instance.HasLoot(missionLoot)));

        rewards.Add(new Reward(RewardType.COIN, finalGoldRewardQuantity));
        rewards.Add(new Reward(RewardType.EXP, finalExpRewardQuantity));

        
        // save these rewards into this manager
        RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, false);
    }

    /// <summary>
    /// Reduction of time for this routine to wait for when skipping.
    /// </summary>
    public void SkipMission()
    {
        routineSpeed = 0.1f;
    }

    /// <summary>
    /// Shows the reward page (which overlaps on top of this one) after the mission results.
    /// </summary>
    public void EndMission()
    {
        Debug.Log("Call Rewards Page");
        RewardManager.Instance.ShowRewardMenu(true);
    }

    #endregion
}
