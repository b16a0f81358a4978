// Stand-in for UnityEngine.SceneManagement: scenes are built in code by the player's builders.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        readonly int index;
        internal Scene(string name, int index) { sceneName = name; this.index = index; }
        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
        public bool isLoaded { get { return sceneName != null; } }
        public bool IsValid() { return sceneName != null; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene(null, -1);
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static int sceneCountInBuildSettings { get { return Host.SceneNames.Length; } }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Host.RequestScene(Host.SceneNames[sceneBuildIndex]); }
        /// <summary>
        /// The mode is ignored, so Additive replaces the current scene just as Single does, while
        /// Unity keeps the loaded scenes for Additive.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        internal static void RaiseLoaded()
        {
            var handlers = sceneLoaded;
            if (handlers == null) return;
            foreach (UnityAction<Scene, LoadSceneMode> h in handlers.GetInvocationList())
                Host.Guard(() => h(active, LoadSceneMode.Single));
        }
    }
}
