/*
 * Drives a countdown to a free periodic reward and hands out one random reward when it is claimed.
 * While the object is enabled, a coroutine reloads the last claim time once and then, every
 * second, compares it with the current time to set the claimable flag and the countdown label.
 * ClaimRewards reads that flag, builds a single reward, passes it to the reward manager, stores
 * the new claim time and, through a one-off action listener, starts push notification
 * registration.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PeriodicRewards : MonoBehaviour
{
    #region Variables & Properties

    [Header("Setup")]
    [SerializeField] Text timerLabel;
    [SerializeField] Button claimButton;
    [SerializeField] GameObject claimButtonFlash;
    [SerializeField] Image icon;

    [Header("Data")]
    bool _isClaimable = false;
    /// <summary>
    /// Time since the last claim, recomputed on every timer tick.
    /// </summary>
    System.TimeSpan timeSpan;
    [SerializeField] System.DateTime lastEvent = new System.DateTime();

    /// <summary>
    /// One cached one-second wait, reused for every tick.
    /// </summary>
    WaitForSeconds delay = new WaitForSeconds(1);
    Coroutine timerRoutine;

    #endregion

    #region Properties

    public bool isClaimable
    {
        get { return _isClaimable; }
    }

    #endregion

    #region Unity Defaults

    /// <summary>
    /// Runs on every enable, so the timer resumes after the panel has been hidden.
    /// </summary>
    private void OnEnable()
    {
        timerRoutine = StartCoroutine(TimerRoutine());
    }

    private void OnDisable()
    {
        if (timerRoutine != null)
            StopCoroutine(timerRoutine);
    }

    #endregion

    #region Functions & Coroutines

    IEnumerator TimerRoutine()
    {
        // Waits one second before reading the saved claim time.
        yield return delay;

        // initialize data
        lastEvent = PlayerDataManager.Instance.GetLastPeriodicRewardEvent();

        while (true)
        {
            // set flag
            timeSpan = UnbiasedTime.Instance.Now() - lastEvent;

            // Claimable only when more than three hours have passed; at exactly three hours the
            // flag stays false.
            if (timeSpan.TotalHours > 3)
            {
                _isClaimable = true;
            }
            else
            {
                _isClaimable = false;
            }

            if (!_isClaimable)
            {
                // Shows the time left out of 10800 seconds (three hours); after 1.5 hours, for
                // example, 5400 seconds are passed in.
                timerLabel.text = TimeTools.ConvertSecondsToStringFormat(10800d - timeSpan.TotalSeconds, "{0}h {1}m", "00");
            }
            else
            {
                timerLabel.text = "CLAIM NOW!";
            }

            yield return delay;
        }
    }

    /// <summary>
    /// Transfers to reward prompts and gives one reward only.
    /// </summary>
    public void ClaimRewards()
    {
        if (isClaimable)
        {
            // play click sound
            AudioManager.Instance.Play("event:/UI/Confirm", 0f);

            /// show rewards prompt, which will have 1 hero only
            /// after this anouncement, reset the timer and set reward state back to false
            List<Reward> products = new List<Reward>();
            // One roll from 0 to 100 picks the reward type: coins below the coin chance, crystals
            // below coin plus crystal chance, otherwise a hero. With a coin chance of 50 and a
            // crystal chance of 10, a roll of 55 gives crystals.
            float chance = Random.Range(0, 100f);

            if (chance < GameSettings.periodicCoinChance)
            {
                products.Add(new Reward(RewardType.COIN, GameSettings.periodicCoinRewards[Random.Range(0, GameSettings.periodicCoinRewards.Length)]));
            }
            else if (chance < GameSettings.periodicCoinChance + GameSettings.periodicCrystalChance)
            {
                products.Add(new Reward(RewardType.CRYSTAL, 10));
            }
            else
            {
                Google2u.CharacterNameDB.rowIds winnerName = GameSettings.commonCards[Random.Range(0, GameSettings.commonCards.Count)];
                // The integer Random.Range excludes its upper bound, so the hero quantity is 4 to
                // 7, marked new when the player does not own that character yet.
                products.Add(new Reward(winnerName, Random.Range(4, 8),
                    !CharacterDataManager.Instance.HasCharacter(winnerName.ToString())));
            }

            // Waits for the rewards to be claimed before push registration starts; the handler
            // removes itself.
            PlayerActionTracker.OnPlayerAction += HandlePlayerAction ;
            RewardManager.Instance.InitializeAndSaveRewards(products, Rarity.COMMON, true);
            RewardManager.Instance.ShowRewardMenu(true);

            // begin counting again
            PlayerDataManager.Instance.SavePeriodicRewardEvent(UnbiasedTime.Instance.Now());
            lastEvent = PlayerDataManager.Instance.GetLastPeriodicRewardEvent();
            _isClaimable = false;
        }
        else
        {
            // play click sound
            AudioManager.Instance.Play("event:/UI/Error", 0f);

            // opens a prompt menu that warns the user to not tap the dame thing :D
            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(), Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.NoFreeGift).GetStringDataByIndex(GameManager.language), null, PopUpColor.VIOLET, icon.sprite, ButtonOption.SINGLE, null));
        }
    }

    void HandlePlayerAction(PlayerAction action, string[] param)
    {
        if (action == PlayerAction.OnClaimRewards)
        {
            InitiatePushNotificationRegistration();
        }
    }

    void InitiatePushNotificationRegistration()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;

        ApplePushNotificationsManager.Instance.RegisterPushNotifications();
    }

    #endregion

}
