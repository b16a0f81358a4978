/*
 * Builds the sixteen-day reward track, stores it in PlayerDataManager, and hands out one reward
 * per claim once more than 24 hours have passed since the last saved claim event. Initialize runs
 * shortly after Awake to create the cards, regenerate the rewards when needed and render them. A
 * once-a-second coroutine started in OnEnable compares the current time with the cached lastEvent
 * to drive the claim button and countdown. ClaimRewards advances the saved claim count, stores a
 * new event time and rerenders, regenerating the whole track after the sixteenth claim.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardsManager : MonoBehaviour
{
    [Header("Setup")]
    [SerializeField]
    DailyRewardCard dailyRewardCardTemplate;
    [SerializeField]
    Transform contentRoot;
    [SerializeField]
    Button claimButton;
    [SerializeField]
    Text timerLabel;
    [SerializeField]
    GameObject claimButtonFlash;

    [Header("Data")]
    [SerializeField]
    DateTime lastEvent = new DateTime();

    /// <summary>
    /// Set by the timer coroutine and cleared by ClaimRewards; other code reads it through
    /// isClaimable.
    /// </summary>
    bool _isClaimable = false;
    public bool isClaimable
    {
        get
        {
            return _isClaimable;
        }
    }

    TimeSpan timeSpan = new TimeSpan();

    List<DailyRewardCard> dailyRewardCardsList = new List<DailyRewardCard>();

    WaitForSeconds delay = new WaitForSeconds(1.0f);

    Coroutine timerRoutine;

	void Awake()
    {
        Invoke("Initialize", 0.2f);
    }
    
    void Initialize()
    {
        // The card count must match the sixteen rewards GenerateNewRewards builds, since each card
        // renders the reward at its own position.
        for (int i = 0; i < 16; i++)
        {
            GameObject _dailyRewardCard = Instantiate(dailyRewardCardTemplate.gameObject, contentRoot);
            _dailyRewardCard.name = "DailyRewardCard " + i.ToString();
            _dailyRewardCard.SetActive(true);

            dailyRewardCardsList.Add(_dailyRewardCard.GetComponent<DailyRewardCard>());
        }

        // A missing reward list, or one whose entry at index 15 names a hero not in
        // GameSettings.epicCards, is replaced with a freshly generated track.
        if (PlayerDataManager.Instance.GetDailyRewardsData().Count < 1 || !GameSettings.epicCards.Contains(PlayerDataManager.Instance.GetDailyRewardsData()[15].heroName))
        {
            GenerateNewRewards(true);
        }

        RenderRewardsMenu();

        InitializeNotice();
    }

    void InitializeNotice()
    {
        if (CheckIsRewardClaimable())
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDailyRewardBecameClaimable);
        }
    }

    /// <summary>
    /// Static check used for the notice. Unlike the coroutine, it also requires player progress to
    /// reach the configured threshold, and it reads the saved event time directly.
    /// </summary>
    public static bool CheckIsRewardClaimable()
    {
        if (PlayerDataManager.Instance.GetPlayerProgress() >= GameSettings.dailyRewardsCheckAtProgress)
        {
            if ((UnbiasedTime.Instance.Now() - PlayerDataManager.Instance.GetLastDailyRewardsEvent()).TotalHours > 24.0)
            {
                return true;
            }

            return false;
        }

        return false;
    }

    void OnEnable()
    {
        timerRoutine = StartCoroutine(TimerRoutine());
    }

    void OnDisable()
    {
        if (timerRoutine != null)
        {
            StopCoroutine(timerRoutine);
            timerRoutine = null;
        }
    }

    IEnumerator TimerRoutine()
    {
        // The first wait comes before lastEvent is read, so the button and label keep their
        // previous state for about a second after enabling.
        yield return delay;

        lastEvent = PlayerDataManager.Instance.GetLastDailyRewardsEvent();
        while (true)
        {
            timeSpan = UnbiasedTime.Instance.Now() - lastEvent;

            if (timeSpan.TotalHours > 24.0)
            {
                _isClaimable = true;
            }
            else
            {
                _isClaimable = false;
            }

            claimButton.interactable = _isClaimable;
            claimButtonFlash.SetActive(_isClaimable);
            if (!_isClaimable)
            {
                // Shows the time left in a 24-hour day: 10 hours elapsed gives 86400 - 36000 =
                // 50400 seconds, or 14 hours remaining.
                timerLabel.text = TimeTools.ConvertSecondsToStringFormat(86400.0 - timeSpan.TotalSeconds, "{0}:{1}:{2}", "00");
            }
            else
            {
                timerLabel.text = "0:00:00";
            }

            yield return delay;
        }
    }

    void GenerateNewRewards(bool firstInit)
    {
        if (firstInit)
        {
            // The first-init timestamp lies far in the past, so the elapsed time is well over 24
            // hours and day one can be claimed immediately.
            PlayerDataManager.Instance.SaveDailyRewardsEvent(new DateTime(2000, 1, 1));
        }
        else
        {
            PlayerDataManager.Instance.SaveDailyRewardsEvent(UnbiasedTime.Instance.Now());
        }
        
        lastEvent = PlayerDataManager.Instance.GetLastDailyRewardsEvent();
        PlayerDataManager.Instance.SaveDailyRewardsClaimed(0);

        List<Reward> newRewards = new List<Reward>();

        // Positions 1, 5, 9 and 13 give 5, 10, 15 and 20 crystals. Positions 3, 7, 11 and 15 give
        // a random common, common, rare and epic hero card. Even positions give coins worth 200 +
        // 50 × position, so position 0 gives 200 and position 14 gives 900.
        for (int i = 0; i < 16; i++)
        {
            switch(i)
            {
                case 1:
                    newRewards.Add(new Reward(RewardType.CRYSTAL, 5));
                    break;
                case 3:
                    newRewards.Add(new Reward(GameSettings.commonCards[UnityEngine.Random.Range(0, GameSettings.commonCards.Count)], 10, false));
                    break;
                case 5:
                    newRewards.Add(new Reward(RewardType.CRYSTAL, 10));
                    break;
                case 7:
                    newRewards.Add(new Reward(GameSettings.commonCards[UnityEngine.Random.Range(0, GameSettings.commonCards.Count)], 16, false));
                    break;
                case 9:
                    newRewards.Add(new Reward(RewardType.CRYSTAL, 15));
                    break;
                case 11:
                    newRewards.Add(new Reward(GameSettings.rareCards[UnityEngine.Random.Range(0, GameSettings.rareCards.Count)], 12, false));
                    break;
                case 13:
                    newRewards.Add(new Reward(RewardType.CRYSTAL, 20));
                    break;
                case 15:
                    newRewards.Add(new Reward(GameSettings.epicCards[UnityEngine.Random.Range(0, GameSettings.epicCards.Count)], 8, false));
                    break;
                default:
                    newRewards.Add(new Reward(RewardType.COIN, 200 + i * 50));
                    break;
            }
        }

        PlayerDataManager.Instance.SaveDailyRewardsData(newRewards);
    }

    void RenderRewardsMenu()
    {
        for (int i = 0; i < dailyRewardCardsList.Count; i++)
        {
            dailyRewardCardsList[i].RenderCard(i);
        }
    }

    public void ClaimRewards()
    {
        AudioManager.Instance.Play("event:/UI/Confirm");

        int _index = PlayerDataManager.Instance.GetDailyRewardsClaimed();

        List<Reward> _rewards = new List<Reward>();

        _rewards.Add(PlayerDataManager.Instance.GetDailyRewardsData()[_index]);
        RewardManager.Instance.InitializeAndSaveRewards(_rewards, Rarity.COMMON, false);
        RewardManager.Instance.ShowRewardMenu(true);

        _index++;
        PlayerDataManager.Instance.SaveDailyRewardsClaimed(_index);

        // After the sixteenth claim the track is regenerated, which also resets the claim count to
        // zero and saves the current time as the new event.
        if (_index == 16)
        {
            GenerateNewRewards(false);
        }
        else
        {
            PlayerDataManager.Instance.SaveDailyRewardsEvent(UnbiasedTime.Instance.Now());
            lastEvent = PlayerDataManager.Instance.GetLastDailyRewardsEvent();
        }

        // The button and flash are not changed here; the coroutine reapplies them from lastEvent
        // on its next tick.
        _isClaimable = false;
        RenderRewardsMenu();

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnClaimDailyReward);
    }
}
