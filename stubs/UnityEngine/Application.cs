// Stand-in for Unity's UnityEngine.Application: fixed Android player facts, paths from Host, quit through Host.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        Android = 11,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public static string persistentDataPath => Host.DataDir;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath => AppContext.BaseDirectory;

        public static NetworkReachability internetReachability => Host.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static bool isEditor => false;
        public static bool isPlaying => true;
        /// <summary>
        /// Always Android, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0.0";
        public static string identifier => "com.example.game";
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.Log("OpenURL: " + url);

        public static void Quit() => Host.Quit();
    }
}
