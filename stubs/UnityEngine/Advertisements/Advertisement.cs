// Stand-in for Unity Ads (UnityEngine.Advertisements): a rewarded video is always ready and, when shown, finishes on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) { isInitialized = true; }

        public static bool IsReady() { return true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Host.Defer(() => { if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished); });
        }
    }
}
