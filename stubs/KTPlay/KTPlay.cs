// Stand-in for the KTplay SDK's KTPlay class: enabled; community screens and interstitials do nothing visible.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class KTPlay
{
    static readonly HashSet<string> requested = new HashSet<string>();

    public static bool IsEnabled() { return true; }
    public static void Show() { Host.Log("KTPlay: community shown"); }
    public static void Dismiss() { }
    public static void OpenDeepLink(string link) { Host.Log("KTPlay: deep link " + link); }

    public static void SetActivityStatusChangedDelegate(Action<bool> callback) { }
    public static void SetSoundStartDelegate(Action callback) { }
    public static void SetSoundStopDelegate(Action callback) { }
    public static void SetDidDispatchRewardsDelegate(Action<KTPlayReward> callback) { }
    public static void SetDeepLinkDelegate(Action<string> callback) { }

    public static bool HasInterstitialNotification(string identifier) { return requested.Contains(identifier); }
    public static void RequestInterstitialNotification(string identifier) { requested.Add(identifier); }
    public static void ShowInterstitialNotification(string identifier, Action<string> callback) { Host.Log("KTPlay: interstitial " + identifier); }
}
