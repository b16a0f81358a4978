using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{
    #region Unity Editor Variables
    public string iosAppID = string.Empty;
    public string androidAppID = string.Empty;

    public string iosAdUnitID = string.Empty;
    public string androidAdUnitID = string.Empty;
    #endregion

    #region Variable Declaration
    GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    System.Action<bool> OnFinishedWatchingAd;


    static AdMobManager _instance;
    #endregion

    #region Properties
    public static AdMobManager Instance
    {
        get
        {
            return _instance;
        }
    }
    #endregion

    #region Unity Defaults
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    #endregion

    #region Built-In Admob
    void Start()
    {
        Invoke("LateInit", 1f);
    }

    void LateInit()
    {
        string appId = string.Empty;

        if (GameSettings.useTestAds)
        {
            appId = "ca-app-pub-3940256099942544~3347511713"; //Test AppID
        }
        else
        {
#if UNITY_IOS
            appId = iosAppID;
#else
            appId = androidAppID;
#endif
        }

        //Initialize Mobile Ads
        MobileAds.Initialize(appId);

        //Get Instance
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        //Setup Listeners for Events
        HandleEvents();
        RequestRewardBasedVideo();
    }

    void HandleEvents()
    {
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    void RequestRewardBasedVideo()
    {
        Debug.Log("Requesting AdMob Ads");
        string adUnitId = string.Empty;

        if (GameSettings.useTestAds)
        {
            adUnitId = "ca-app-pub-3940256099942544/5224354917"; //Test AdUnitID
        }
        else
        {
#if UNITY_IOS
            adUnitId = iosAdUnitID;
#else
            adUnitId = androidAdUnitID;
#endif
        }

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    /// <summary>
    /// Callback that is raised when an ad has completed loading.
    /// </summary>
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    /// <summary>
    /// Callback that is raised when an ad fails to load.
    /// </summary>
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    /// <summary>
    /// Callback that is raised when the ad is about to appear on the screen.
    /// </summary>
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    /// <summary>
    /// Callback that is raised when the ad begins to play.
    /// </summary>
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
        AudioManager.Instance.PauseBGM();
    }

    /// <summary>
    /// Callback that is raised when the ad is closed.
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        RequestRewardBasedVideo();
        print("HandleRewardBasedVideoClosed event received");
        AudioManager.Instance.ResumeBGM();
    }

    /// <summary>
    /// Callback that is raised when the user should be rewarded for watching the ad.
    /// <param name="sender">Send..</param> 
    /// <param name="args">Argument.</param> 
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);


        OnFinishedWatchingAd.Invoke(true);



    }

    //Called when the ad makes the user leave the application
    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion

    #region AdMob Methods
    public void ShowVideo(System.Action<bool> _onFinishedWatchingAd)
    {
        Debug.Log("Showing video. Callback setup.");
        OnFinishedWatchingAd = _onFinishedWatchingAd;

        rewardBasedVideo.Show();
    }


    #endregion

    #region Properties
    public bool isAdReady
    {
        get
        {
            return rewardBasedVideo.IsLoaded();
        }
    }
    #endregion

}
