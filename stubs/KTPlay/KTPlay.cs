// Stand-in for the KTplay SDK's KTPlay class: enabled; community screens and interstitials do nothing visible;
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

    public static bool IsEnabled() { return true; }
    public static void Show()
    {
        Host.Log("KTPlay: community shown");
        string path = Path.Combine(Host.DataDir, "ktplay-rewards.json");
        if (!File.Exists(path) || rewardsDelegate == null) return;
        var reward = new KTPlayReward();
        reward.items.AddRange(JsonConvert.DeserializeObject<List<KTPlayRewardsItem>>(File.ReadAllText(path)));
        File.Delete(path);
        Host.Defer(() => rewardsDelegate(reward));
    }
    public static void Dismiss() { }
    public static void OpenDeepLink(string link) { Host.Log("KTPlay: deep link " + link); }

    public static void SetActivityStatusChangedDelegate(Action<bool> callback) { }
    public static void SetSoundStartDelegate(Action callback) { }
    public static void SetSoundStopDelegate(Action callback) { }
    public static void SetDidDispatchRewardsDelegate(Action<KTPlayReward> callback) { rewardsDelegate = callback; }
    public static void SetDeepLinkDelegate(Action<string> callback) { }

    public static bool HasInterstitialNotification(string identifier) { return requested.Contains(identifier); }
    public static void RequestInterstitialNotification(string identifier) { requested.Add(identifier); }
    public static void ShowInterstitialNotification(string identifier, Action<string> callback) { Host.Log("KTPlay: interstitial " + identifier); }
}
