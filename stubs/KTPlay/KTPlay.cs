// Stand-in for the KTplay SDK's KTPlay class: enabled; the community screen is a KTPlayWindow object whose SignIn and SignOut sign the user in and out;
// an interstitial, loaded only when online, is logged when shown;
// showing the community dispatches the rewards waiting in GAME_DATA_DIR/ktplay-rewards.json ([{"typeId":"Coin","value":100}]).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class KTPlay
{
    static readonly HashSet<string> requested = new HashSet<string>();
    static Action<KTPlayReward> rewardsDelegate;
    static KTPlayWindow window;

    public static bool IsEnabled() { return true; }
    public static void Show()
    {
        Host.Log("KTPlay: community shown");
        if (!window) window = new GameObject("KTPlayWindow").AddComponent<KTPlayWindow>();
        string path = Path.Combine(Host.DataDir, "ktplay-rewards.json");
        if (!File.Exists(path) || rewardsDelegate == null) return;
        var reward = new KTPlayReward();
        reward.items.AddRange(JsonConvert.DeserializeObject<List<KTPlayRewardsItem>>(File.ReadAllText(path)));
        File.Delete(path);
        Host.Defer(() => rewardsDelegate(reward));
    }
    public static void Dismiss() { if (window) UnityEngine.Object.Destroy(window.gameObject); }
    public static void OpenDeepLink(string link) { Host.Log("KTPlay: deep link " + link); }

    public static void SetActivityStatusChangedDelegate(Action<bool> callback) { }
    public static void SetSoundStartDelegate(Action callback) { }
    public static void SetSoundStopDelegate(Action callback) { }
    public static void SetDidDispatchRewardsDelegate(Action<KTPlayReward> callback) { rewardsDelegate = callback; }
    public static void SetDeepLinkDelegate(Action<string> callback) { }

    public static bool HasInterstitialNotification(string identifier) { return requested.Contains(identifier); }
    public static void RequestInterstitialNotification(string identifier)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable) requested.Add(identifier);
    }
    public static void ShowInterstitialNotification(string identifier, Action<string> callback)
    {
        if (requested.Contains(identifier)) Host.Log("KTPlay: interstitial " + identifier);
    }
}

/// <summary>The community screen while it is shown: what the player can do in it here is sign in or out.</summary>
public class KTPlayWindow : MonoBehaviour
{
    public void SignIn()
    {
        KTAccountManager.ShowLoginView(false, null);
        KTPlay.Dismiss();
    }

    public void SignOut()
    {
        KTAccountManager.Logout();
        KTPlay.Dismiss();
    }
}
