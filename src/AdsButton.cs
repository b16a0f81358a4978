/*
 * Drives a button that plays a rewarded video ad at most once an hour and grants a random coin
 * reward. While the button is enabled, a timer compares unbiased time with the last saved ad time
 * every second and updates isWatchable and the countdown label. On press, AdMob is tried first and
 * Unity Ads second. Both result handlers save the ad time, pay out and report to
 * PlayerActionTracker, and failures show a localized prompt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsButton : MonoBehaviour
{
    [SerializeField] GameObject buttonFlash;
    [SerializeField] Image icon;
    [SerializeField] Text timerLabel;

    /// <summary>
    /// Time since the last rewarded view, refreshed on each timer tick.
    /// </summary>
    System.TimeSpan timeSpan;

    /// <summary>
    /// Starts false, so until the timer's first tick, about a second after enabling, when the saved
    /// ad time is known, a press plays no ad.
    /// </summary>
    [SerializeField] bool isWatchable = false;

    /// <summary>
    /// Time of the last rewarded view, loaded from player data by the timer and updated locally
    /// after each reward.
    /// </summary>
    [SerializeField] System.DateTime lastEvent = new System.DateTime();
    WaitForSeconds delay = new WaitForSeconds(1f);
    Coroutine timerRoutine;

    void OnEnable()
    {
        // Unity Ads is initialized only if it is not already, so it can serve as the fallback.
        if(!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        // The handle lets OnDisable stop this routine; each enable starts a fresh one that reloads
        // the saved time.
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

    System.Collections.IEnumerator TimerRoutine()
    {
        // The saved ad time is read only after the first one-second wait.
        yield return delay;
        lastEvent = PlayerDataManager.Instance.GetLastAdEvent();

        while (true)
        {
            timeSpan = UnbiasedTime.Instance.Now() - lastEvent;

            // Strictly more than one hour must pass; at exactly one hour the button still counts
            // down.
            if(timeSpan.TotalHours > 1)
            {
                isWatchable = true;   
            }
            else
            {
                isWatchable = false;
            }

            if (!isWatchable)
            {
                // Remaining time is one hour minus the elapsed seconds, so after 1500 seconds,
                // 2100 seconds are passed on for the "{0}h {1}m" format.
                timerLabel.text = TimeTools.ConvertSecondsToStringFormat(3600 - timeSpan.TotalSeconds, "{0}h {1}m", "00");
            }
            else
            {
                timerLabel.text = "FREE COINS";
            }

            yield return delay;
        }
    }

    public void ShowRewardedVideo()
    {
        // AdMob is used whenever the hourly limit allows and it has an ad loaded.
        if(isWatchable&&AdMobManager.Instance.isAdReady)
        {
            Debug.Log("Playing AdMob Ads");

            AdMobManager.Instance.ShowVideo(HandleShowResult);
        }
        else if ((isWatchable&&Advertisement.IsReady()) || Application.isEditor)
        {
            // Unity Ads plays if the limit allows and an ad is ready; in the editor it is always
            // tried whenever the AdMob branch was not taken.
            Debug.Log("Falling back on Unity Ads");

            AudioManager.Instance.Play("event:/UI/Confirm");
            ShowOptions options = new ShowOptions { resultCallback = HandleUnityAdsShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.LogFormat("Watchable:{0} isAdMobReady:{1}", isWatchable, AdMobManager.Instance.isAdReady);

            // Reached outside the editor when no network can play or the hour has not passed;
            // shows the UhOh title, upper-cased, with AdNotAvailable text.
            AudioManager.Instance.Play("event:/UI/Error");

            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
                                                                                      Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.AdNotAvailable).GetStringDataByIndex(GameManager.language),
                                                                                      null,
                                                                                      PopUpColor.VIOLET,
                                                                                      icon.sprite,
                                                                                      ButtonOption.SINGLE,
                                                                                      null));
        }
    }

    /// <summary>
    /// True means the video completed and earns the reward, and false shows the failure prompt;
    /// every call is first reported as a view.
    /// </summary>
    void HandleShowResult(bool result)
    {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewAds);

        if (result)
        {
            Debug.Log("Video completed - Offer a reward to the player");

            // Saving the time restarts the hourly limit across sessions, and setting lastEvent
            // lets the next tick show the countdown without reloading.
            PlayerDataManager.Instance.SaveAdEvent(UnbiasedTime.Instance.Now());

            lastEvent = UnbiasedTime.Instance.Now();

            //Randomize coin reward
            List<Reward> rewards = new List<Reward>();
            // The integer Random.Range excludes its upper bound, so with three entries the index
            // is 0, 1 or 2.
            rewards.Add(new Reward(RewardType.COIN, GameSettings.adCoinRewards[Random.Range(0, GameSettings.adCoinRewards.Length)]));

            // Saves the coins as a common reward before opening the reward menu to show them.
            RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
            RewardManager.Instance.ShowRewardMenu(true);

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRewardedAds);
        }
        else if (!result)
        {
            // No time is saved on failure, so the player may try again at once.
            Debug.LogWarning("Video failed to show");

            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
                                                                                      Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.AdFailed).GetStringDataByIndex(GameManager.language),
                                                                                      null,
                                                                                      PopUpColor.VIOLET,
                                                                                      icon.sprite,
                                                                                      ButtonOption.SINGLE,
                                                                                      null));

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnFailedAds);
        }
    }

    /// <summary>
    /// Finished follows the same reward path as the AdMob handler; Skipped and Failed get their own
    /// prompts and tracker actions.
    /// </summary>
    void HandleUnityAdsShowResult(ShowResult result)
    {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewAds);

        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");

            PlayerDataManager.Instance.SaveAdEvent(UnbiasedTime.Instance.Now());

            lastEvent = UnbiasedTime.Instance.Now();

            //Randomize coin reward
            List<Reward> rewards = new List<Reward>();
            rewards.Add(new Reward(RewardType.COIN, GameSettings.adCoinRewards[Random.Range(0, GameSettings.adCoinRewards.Length)]));

            RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
            RewardManager.Instance.ShowRewardMenu(true);

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRewardedAds);
        }
        else if (result == ShowResult.Skipped)
        {
            // A skipped video earns nothing and does not restart the hourly limit, so isWatchable
            // is unchanged.
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
                                                                                      Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.AdSkipped).GetStringDataByIndex(GameManager.language),
                                                                                      null,
                                                                                      PopUpColor.VIOLET,
                                                                                      icon.sprite,
                                                                                      ButtonOption.SINGLE,
                                                                                      null));

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSkippedAds);
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogWarning("Video failed to show");

            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
                                                                                      Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.AdFailed).GetStringDataByIndex(GameManager.language),
                                                                                      null,
                                                                                      PopUpColor.VIOLET,
                                                                                      icon.sprite,
                                                                                      ButtonOption.SINGLE,
                                                                                      null));

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnFailedAds);
        }
    }
}
