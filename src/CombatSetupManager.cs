/*
 * Runs the pre-battle setup screen for normal levels. InitializeCombatSetup fills in the stars,
 * stamina cost and reward icon for a LevelData, moves the shared hero panel into this menu and
 * starts a once-per-second timer that decides whether quick loot is off cooldown. The timer and
 * CheckIfLootable both write the shared lastEvent, timeSpan and _isLootable fields, and QuickLoot
 * reads them. LoadLevel spends stamina and moves to combat. QuickLoot spends stamina to collect
 * rewards without fighting, then rebuilds the screen. DismissMenu stops the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google2u;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class CombatSetupManager : MonoBehaviour
{
    /// <summary>
    /// Holds the result of the last cooldown check, so it is current only after
    /// InitializeCombatSetup or while the timer runs.
    /// </summary>
    public bool isLootable
    {
        get
        {
            return this._isLootable;
        }
    }

    public static CombatSetupManager Instance
    {
        get
        {
            return CombatSetupManager._instance;
        }
    }

    private void Awake()
    {
        if (CombatSetupManager._instance == null)
        {
            CombatSetupManager._instance = this;
        }
        if (CombatSetupManager._instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    private void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += this.Relayout;
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= this.Relayout;
    }

    /// <summary>
    /// Must run before LoadLevel or QuickLoot, because both read the currentLevelData stored here.
    /// </summary>
    public void InitializeCombatSetup(LevelData _levelData)
    {
        this.currentLevelData = _levelData;
        // Checks the cooldown at once, so the quick loot panel below is shown correctly before the
        // timer's first tick.
        this.CheckIfLootable();
        MenuEventManager.Instance.HideMenu("EpisodeSelectMenu");
        // Only levels with three or more stars can show the quick loot panel, and then only when
        // it is off cooldown.
        if (this.currentLevelData.starsAchieved >= 3)
        {
            this.quickLootDetailsRoot.SetActive(this.isLootable);
            for (int i = 0; i < 3; i++)
            {
                this.stars[i].SetActive(true);
            }
        }
        else
        {
            this.quickLootDetailsRoot.SetActive(false);
            for (int j = 0; j < 3; j++)
            {
                if (j < this.currentLevelData.starsAchieved)
                {
                    this.stars[j].SetActive(true);
                }
                else
                {
                    this.stars[j].SetActive(false);
                }
            }
        }
        this.levelStaminaCostLabel.text = string.Format("x{0}", this.currentLevelData.staminaCost);
        // Quick loot costs the same stamina as a normal run, so its label copies the level label.
        this.quickLootStaminaCostLabel.text = this.levelStaminaCostLabel.text;
        // The icon previews the last reward in a list. Before any star is earned, that list is the
        // level's own rewards. Otherwise it is the generated quick loot rewards for this chapter
        // and level. Either list must be non-empty, or the last-index lookup fails.
        Reward reward;
        if (this.currentLevelData.starsAchieved == 0)
        {
            reward = this.currentLevelData.rewards[this.currentLevelData.rewards.Count - 1];
        }
        else
        {
            List<Reward> quickLootRewards = QuickLootRewardDataManager.Instance.GetQuickLootRewardForLevel(this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex);
            reward = quickLootRewards[quickLootRewards.Count - 1];
        }
        // HERO rewards show the separate hero card image, and every other type shares the normal
        // icon. A type other than HERO, LOOT, EXP or COIN logs an error and keeps the previous
        // sprite.
        switch (reward.rewardType)
        {
            case RewardType.HERO:
                this.normal_RewardIcon.gameObject.SetActive(false);
                this.normal_heroRewardIcon.gameObject.SetActive(true);
                this.normal_heroRewardIcon.sprite = CharacterDataUtility.Instance.GetCard(reward.heroName.ToString());
                break;
            case RewardType.LOOT:
                this.normal_RewardIcon.gameObject.SetActive(true);
                this.normal_heroRewardIcon.gameObject.SetActive(false);
                this.normal_RewardIcon.sprite = LootDataUtility.Instance.GetIcon(reward.loot);
                break;
            case RewardType.EXP:
                this.normal_RewardIcon.gameObject.SetActive(true);
                this.normal_heroRewardIcon.gameObject.SetActive(false);
                this.normal_RewardIcon.sprite = this.atlas.GetSprite("HexExp");
                break;
            default:
                this.normal_RewardIcon.gameObject.SetActive(true);
                this.normal_heroRewardIcon.gameObject.SetActive(false);
                if (reward.rewardType == RewardType.COIN)
                {
                    this.normal_RewardIcon.sprite = this.atlas.GetSprite("HexCoin");
                }
                else
                {
                    UnityEngine.Debug.LogError(string.Format("Reward Type {0} Invalid!", reward.rewardType));
                }
                break;
        }
        // Moves the shared hero panel under heroRoot in combat-setup mode; ResetHeroPanel later
        // returns it.
        base.StartCoroutine(HeroPanelManager.Instance.ReparentMenuRoutine(this.heroRoot, SortMode.LEVEL, InteractMode.EXAMINE, true, true, true, false, HeroPanelMode.COMBAT_SETUP));
        // Stops any timer left from an earlier call, so repeated initialization, as QuickLoot
        // does, never runs two timers at once.
        if (this.timerRoutine != null)
        {
            base.StopCoroutine(this.timerRoutine);
        }
        this.timerRoutine = base.StartCoroutine(this.TimerRoutine());
        MenuEventManager.Instance.ShowMenu("CombatSetupMenu");
    }

    /// <summary>
    /// Reads the saved cooldown start once, then recomputes the elapsed time from UnbiasedTime
    /// every second. It loops until DismissMenu or a later InitializeCombatSetup stops it.
    /// </summary>
    private IEnumerator TimerRoutine()
    {
        this.lastEvent = QuickLootTimeDataManager.Instance.GetQuickLootCooldownForLevel(this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex);
        for (; ; )
        {
            this.timeSpan = UnbiasedTime.Instance.Now() - this.lastEvent;
            // More than quickLootTimeInHours must have passed. With the default of 6, exactly six
            // hours elapsed still counts as cooling down.
            if (this.timeSpan.TotalHours > this.quickLootTimeInHours)
            {
                this._isLootable = true;
            }
            else
            {
                this._isLootable = false;
            }
            this.quickLootStaminaRoot.SetActive(this._isLootable);
            this.quickLootCooldownLabel.gameObject.SetActive(!this._isLootable);
            this.deployDetails.SetActive(this._isLootable);
            this.deployCooldownLabel.gameObject.SetActive(!this._isLootable);
            this.deployButton.interactable = this._isLootable;
            // The remaining time counts down from quickLootTimeInHours in seconds (21600 for 6 hours).
            // After 2 hours (7200 seconds) have elapsed, the labels show the formatted value of 14400 seconds.
            if (!this._isLootable)
            {
                double remainingSeconds = this.quickLootTimeInHours * 3600.0 - this.timeSpan.TotalSeconds;
                this.quickLootCooldownLabel.text = TimeTools.ConvertSecondsToStringFormat(remainingSeconds, "{0}:{1}:{2}", "00");
                this.deployCooldownLabel.text = this.quickLootCooldownLabel.text;
            }
            else
            {
                // The deploy cooldown label is not updated here because it is hidden while
                // lootable.
                this.quickLootCooldownLabel.text = "0:00:00";
            }
            yield return this.delay;
        }
    }

    /// <summary>
    /// Makes the same elapsed-time test as the timer, but only once, and refreshes lastEvent and
    /// timeSpan as it does.
    /// </summary>
    private bool CheckIfLootable()
    {
        this.lastEvent = QuickLootTimeDataManager.Instance.GetQuickLootCooldownForLevel(this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex);
        this.timeSpan = UnbiasedTime.Instance.Now() - this.lastEvent;
        if (this.timeSpan.TotalHours > this.quickLootTimeInHours)
        {
            this._isLootable = true;
        }
        else
        {
            this._isLootable = false;
        }
        return this.isLootable;
    }

    /// <summary>
    /// Handles every broadcast player action. It hides the header and navigation while the hero
    /// assign page is open and restores them when that page closes.
    /// </summary>
    public void Relayout(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnViewHeroAssignPage:
                this.headerRoot.SetActive(false);
                this.navigationRoot.SetActive(false);
                return;
            case PlayerAction.OnDismissAssignHeroPage:
                this.headerRoot.SetActive(true);
                this.navigationRoot.SetActive(true);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Does nothing if UseStamina fails. On success it stops the timer first, reports the three
    /// active party slots and hands the level to GameManager before the scene transition. party0
    /// must hold at least three entries.
    /// </summary>
    public void LoadLevel()
    {
        if (StaminaManager.Instance.UseStamina(this.currentLevelData.staminaCost, false))
        {
            this.DismissMenu();
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDeployForCombat, new string[]
            {
                PartyDataManager.Instance.GetActivePartyData().party0[0],
                PartyDataManager.Instance.GetActivePartyData().party0[1],
                PartyDataManager.Instance.GetActivePartyData().party0[2]
            });
            GameManager.Instance.SetLevelData(this.currentLevelData);
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnTransitionToCombatScene, null);
            TransitionManager.Instance.TransitionOut("Game");
        }
    }

    public void ResetHeroPanel()
    {
        HeroPanelManager.Instance.ResetParent();
    }

    public void QuickLoot()
    {
        // An attempt during cooldown only shows a prompt and spends no stamina.
        if (!this.isLootable)
        {
            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), "Quick loot time is cooling down", string.Empty, string.Empty, PopUpColor.VIOLET, ButtonOption.SINGLE, null));
            return;
        }
        if (StaminaManager.Instance.UseStamina(this.currentLevelData.staminaCost, false))
        {
            // Grants the same list the icon previewed: the level rewards before any star is
            // earned, otherwise the stored quick loot rewards.
            if (this.currentLevelData.starsAchieved == 0)
            {
                RewardManager.Instance.InitializeAndSaveRewards(this.currentLevelData.rewards, Rarity.COMMON, false);
                RewardManager.Instance.ShowRewardMenu(true);
            }
            else
            {
                RewardManager.Instance.InitializeAndSaveRewards(QuickLootRewardDataManager.Instance.GetQuickLootRewardForLevel(this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex), Rarity.COMMON, false);
                RewardManager.Instance.ShowRewardMenu(true);
            }
            // Generates a new quick loot reward set and saves the cooldown start as now, so the
            // next preview and the next cooldown both reflect this claim.
            QuickLootRewardDataManager.Instance.GenerateQuickLootReward(this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex);
            QuickLootTimeDataManager.Instance.SaveQuickLootCooldown(UnbiasedTime.Instance.Now(), this.currentLevelData.chapterIndex, this.currentLevelData.levelIndex);
            // Keeps the local start time in step with the saved one; the InitializeCombatSetup
            // call below reloads it anyway.
            this.lastEvent = UnbiasedTime.Instance.Now();
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnQuickLoot, new string[]
            {
                this.currentLevelData.name
            });
            // Rebuilds the screen so the panel switches to its cooldown state and the icon shows
            // the newly generated reward.
            this.InitializeCombatSetup(this.currentLevelData);
        }
    }

    /// <summary>
    /// Stops and clears the timer so a later InitializeCombatSetup starts fresh, then refreshes the
    /// episode list.
    /// </summary>
    public void DismissMenu()
    {
        if (this.timerRoutine != null)
        {
            base.StopCoroutine(this.timerRoutine);
            this.timerRoutine = null;
        }
        EpisodeSelectManager.Instance.RefreshEpisodeList();
    }

    private LevelData currentLevelData;

    [SerializeField]
    private SpriteAtlas atlas;

    [SerializeField]
    private GameObject quickLootDetailsRoot;

    [SerializeField]
    private GameObject quickLootStaminaRoot;

    [SerializeField]
    private Text quickLootCooldownLabel;

    [SerializeField]
    private Image normal_RewardIcon;

    [SerializeField]
    private Image normal_heroRewardIcon;

    [SerializeField]
    private GameObject[] stars;

    [SerializeField]
    private Transform heroRoot;

    [SerializeField]
    private Text quickLootStaminaCostLabel;

    [SerializeField]
    private Text levelStaminaCostLabel;

    [SerializeField]
    private Button deployButton;

    [SerializeField]
    private GameObject deployDetails;

    [SerializeField]
    private Text deployCooldownLabel;

    [Header("Relayout")]
    [SerializeField]
    private GameObject navigationRoot;

    [SerializeField]
    private GameObject headerRoot;

    [Header("Setup")]
    [SerializeField]
    private float quickLootTimeInHours = 6f;

    /// <summary>
    /// The start time of the current cooldown. Every cooldown check overwrites it from
    /// QuickLootTimeDataManager.
    /// </summary>
    [SerializeField]
    private DateTime lastEvent = default(DateTime);

    [Header("QuickLoot Cooldown Data")]
    private bool _isLootable;

    private TimeSpan timeSpan;

    /// <summary>
    /// Cached so that every timer tick reuses one wait object.
    /// </summary>
    private WaitForSeconds delay = new WaitForSeconds(1f);

    private Coroutine timerRoutine;

    private static CombatSetupManager _instance;
}
