/*
 * Connects KTplay SDK callbacks to the game. Start registers delegates for login changes, in-app
 * sound, reward dispatch and deep links, then preloads the interstitial for point "100". When a
 * player signs in, PlayFab logs in with the KTplay user id and that id is stored in PlayerPrefs.
 * When a player signs out, PlayFab logs back in with the device id; on success local data and the
 * stored id are wiped and the Splashscreen scene reloads. VerifyLogin later uses the stored id to
 * decide whether a PlayFab re-login is needed.
 */
using System.Collections.Generic;
using UnityEngine;

public class KTPlayManager : MonoBehaviour
{
    private static KTPlayManager instance;
    private const string ktPlayerIdKey = "KTPlayerId";

    public static KTPlayManager Instance
    {
        get
        {
            return instance;
        }
    }

    #region Unity Functions

    #region Initialization

    /// <summary>
    /// Keeps a single instance: the first one registered wins, and any later copy destroys its own
    /// GameObject, so only one object ever handles the SDK callbacks.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        HandleLogin();
        HandleSound();
        HandleRewards();
        HandleDeepLinks();
        PreloadInterstitial("100");
    }

    #endregion

    #region EventSystem (delegates)

    void OnEnable()
    {
        // The handler is added on enable and removed on both disable and destroy; removing a
        // handler that is no longer subscribed does nothing, so the double removal is harmless.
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

    #endregion

    #endregion

    #region Handle Login

    void HandleLogin()
    {
        KTAccountManager.SetLoginStatusChangeDelegate((bool isLoggedIn, KTUser user) =>
        {
            // Process callback of login status change.
            if (isLoggedIn)
            {
                Debug.LogWarning("KTPLAY: Logged In");
                // The first argument true logs PlayFab in with the KTplay user id; saving that id
                // is what hasKTPlayIDOnDevice and VerifyLogin later test.
                PlayFabManager.Instance.LoginPlayFab(true, user.userId,LoginCallback);
                SaveKTPlayIdOnDevice(user.userId);
            }
            else
            {
                Debug.LogWarning("KTPLAY: Logged Out");
                // The busy screen stays up until LogoutCallback receives a success, since only the
                // success branch hides it.
                BusyScreen.Instance.Show();
                PlayFabManager.Instance.LoginPlayFab(false, PlayFab.PlayFabSettings.DeviceUniqueIdentifier, LogoutCallback);
            }
        });
    }

    void LoginCallback(bool isSuccessful)
    {
        Debug.Log("LoginCallback: " + isSuccessful);
        // need to do this because if we are in the menu scene there are still backed up of data from the previous logged out user
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Splashscreen");
        }
    }

    /// <summary>
    /// On success the order is: hide busy screen, delete all game data, drop the stored KTplay id,
    /// then reload Splashscreen. On failure it retries the same device-id login with itself as the
    /// callback, so it keeps retrying until one succeeds, with the busy screen still shown.
    /// </summary>
    void LogoutCallback(bool isSuccessful)
    {
        Debug.Log("LogoutCallback: " + isSuccessful);
        if (isSuccessful)
        {
            BusyScreen.Instance.Hide();
            GameManager.Instance.DeleteAllData();
            //clear KT id here so it doesnt recall api multiple times
            if (hasKTPlayIDOnDevice)
            {
                DeleteKTPlayIdOnDevice();
            }

            UnityEngine.SceneManagement.SceneManager.LoadScene("Splashscreen");
        }
        else
        {
            PlayFabManager.Instance.LoginPlayFab(false, PlayFab.PlayFabSettings.DeviceUniqueIdentifier, LogoutCallback);
        }
    }

    #endregion

    #region Handle Sound

    void HandleSound()
    {
        // While the KTplay UI plays sound the game's background music is paused, and it resumes
        // when the SDK reports the sound has stopped.
        KTPlay.SetSoundStartDelegate(() =>
        {
            AudioManager.Instance.PauseBGM();
        });

        KTPlay.SetSoundStopDelegate(() =>
        {
            AudioManager.Instance.ResumeBGM();
        });
    }

    #endregion

    #region Handle Reward

    void HandleRewards()
    {
        Debug.Log("Setting up KTPlay Rewards Handler");
        KTPlay.SetDidDispatchRewardsDelegate((KTPlayReward KTreward) =>
        {
            Debug.Log("Getting Rewards from KT");
            // Each dispatched item becomes one Reward by its typeId; any unrecognised typeId is
            // credited as coins. Values are rounded to the nearest integer, for example 12.6
            // becomes 13 coins.
            List<Reward> rewards = new List<Reward>();

            for (int i = 0; i < KTreward.items.Count; i++)
            {
                KTPlayRewardsItem item = (KTPlayRewardsItem)KTreward.items[i];
                switch (item.typeId)
                {
                    case "Crystal":
                        Debug.Log("Getting Crystal from KT");
                        rewards.Add(new Reward(RewardType.CRYSTAL, Mathf.RoundToInt((float)item.value)));
                        break;
                    case "Coin":
                        Debug.Log("Getting Coin from KT");
                        rewards.Add(new Reward(RewardType.COIN, Mathf.RoundToInt((float)item.value)));
                        break;
                    case "Stamina":
                        Debug.Log("Getting Stamina from KT");
                        rewards.Add(new Reward(RewardType.STAMINA, Mathf.RoundToInt((float)item.value)));
                        break;
                    default:
                        Debug.Log("Getting Coin from KT");
                        rewards.Add(new Reward(RewardType.COIN, Mathf.RoundToInt((float)item.value)));
                        break;
                }
            }

            // All items are saved together as one COMMON-rarity batch, the reward menu is shown,
            // and then the KTplay UI is dismissed.
            RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON);
            RewardManager.Instance.ShowRewardMenu();
            KTPlay.Dismiss();
        });
    }

    #endregion

    #region Handle Notifications

    /// <summary>
    /// Only OnLoadedMainHubWithoutEvents is handled; it shows point "100", the same point Start
    /// preloads. All other actions are ignored.
    /// </summary>
    void HandlePlayerAction(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnLoadedMainHubWithoutEvents:
                ShowInterstitial("100");
                break;
        }
    }


    public void PreloadInterstitial(string pointID)
    {
        // A request is only sent when nothing is cached yet for this point, so repeated calls do
        // not queue duplicate requests.
        if (KTPlay.HasInterstitialNotification(pointID) == false)
        {
            KTPlay.RequestInterstitialNotification(pointID);
        }
    }

    public void ShowInterstitial(string pointID)
    {
        KTPlay.ShowInterstitialNotification(pointID, null);
    }

    #endregion

    #region Deep Links

    void HandleDeepLinks()
    {
        // Each destination is accepted under two schemes, a GRL code and a plain name. Any other
        // scheme is only logged.
        KTPlay.SetDeepLinkDelegate((string linkScheme) =>
        {
            switch (linkScheme)
            {
                case "GRL.1523713554":
                    UpdateApp();
                    break;
                case "UpdateApp":
                    UpdateApp();
                    break;
                case "GRL.1523713467":
                    ShopFeature();
                    break;
                case "ShopFeature":
                    ShopFeature();
                    break;
                default:
                    Debug.Log(linkScheme + " not handled");
                    break;

            }
        });
    }

    void UpdateApp()
    {
        Application.OpenURL(GameSettings.googleStorePage);
    }

    void ShopFeature()
    {
        return;
    }

    #endregion

    #region KTPlay ID Saving on Device

    /// <summary>
    /// True whenever the key exists, whatever its stored value, even an empty string.
    /// </summary>
    public bool hasKTPlayIDOnDevice
    {
        get
        {
            if (PlayerPrefs.HasKey(ktPlayerIdKey))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private void SaveKTPlayIdOnDevice(string id)
    {
        PlayerPrefs.SetString(ktPlayerIdKey, id);
    }

    private string GetKTPlayIdOnDevice()
    {
        return PlayerPrefs.GetString(ktPlayerIdKey);
    }

    private void DeleteKTPlayIdOnDevice()
    {
        PlayerPrefs.DeleteKey(ktPlayerIdKey);
    }

    /// <summary>
    /// Three outcomes. With no stored id, Callback(true) runs with no network call. With a stored
    /// id and KTplay logged in, Callback(true) runs. With a stored id but KTplay logged out,
    /// PlayFab logs in with the stored id and Callback receives that login's result. A null
    /// Callback is skipped in the first two cases and passed through in the third.
    /// </summary>
    public void VerifyLogin(System.Action<bool> Callback = null)
    {
        if (hasKTPlayIDOnDevice)
        {
            if (KTAccountManager.isLoggedIn())
            {
                if (Callback != null)
                {
                    Callback(true);
                }
            }
            else
            {
                PlayFabManager.Instance.LoginPlayFab(false, GetKTPlayIdOnDevice(), Callback);
            }
        }
        else
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
    }
    #endregion
}
