// Stand-in for the Unity engine's player loop: runs simulated frames, sends messages, loads scenes. Driven by player/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;
        public static readonly string[] SceneNames = { "Splashscreen", "Menu", "Preloader", "Intro", "Game" };

        /// <summary>Builds the objects of a scene by name (the player's scene builders).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Gives the prefab built in code for a Resources path, or null.</summary>
        public static Func<string, GameObject> PrefabLookup;
        public static event Action FrameEnded;
        public static bool QuitRequested { get; private set; }

        static string dataDir;
        public static string DataDir
        {
            get
            {
                if (dataDir == null)
                {
                    string d = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    dataDir = Path.GetFullPath(string.IsNullOrEmpty(d) ? "savedata" : d);
                    Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }
        public static bool Offline { get { return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"; } }

        public static void Log(string s) { Console.WriteLine(s); }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> behaviours = new List<Component>();
        static List<Action> deferred = new List<Action>();
        static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static int prefabDepth;
        internal static int buildDepth;
        internal static readonly List<GameObject> builtRoots = new List<GameObject>();
        static string pendingScene;

        public static void Defer(Action a) { deferred.Add(a); }

        /// <summary>Objects created inside make() are prefab assets: no messages, not in the scene.</summary>
        public static GameObject MakePrefab(Func<GameObject> make)
        {
            prefabDepth++;
            try { return make(); }
            finally { prefabDepth--; }
        }

        public static void Quit()
        {
            // Only sends OnApplicationQuit and saves PlayerPrefs; nothing stops, and frames keep
            // running unless a caller such as Wait checks QuitRequested, whereas Unity's
            // Application.Quit ends the player.
            if (QuitRequested) return;
            QuitRequested = true;
            foreach (var c in behaviours.ToArray()) Messages.Send(c, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Loads scene 0, as the player starts.</summary>
        public static void Boot() { LoadNow(SceneNames[0]); }

        public static void Wait(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 0.0001);
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        public static void Step()
        {
            Time.BeginFrame();
            var d = deferred; deferred = new List<Action>();
            foreach (var a in d) Guard(a);
            foreach (var c in behaviours.ToArray())
                if (Live(c) && !c.started) { c.started = true; StartMessage(c); }
            while (Time.NextFixedStep())
                foreach (var c in behaviours.ToArray()) if (Live(c) && c.started) Messages.Send(c, "FixedUpdate");
            Time.EndFixed();
            foreach (var c in behaviours.ToArray()) if (Live(c) && c.started) Messages.Send(c, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.cancelled || Object.IsDead(inv.owner) || Time.time < inv.time) continue;
                if (inv.repeat > 0) inv.time += inv.repeat; else { inv.cancelled = true; invokes.Remove(inv); }
                Messages.Send(inv.owner, inv.method);
            }
            foreach (var co in coroutines.ToArray()) if (!co.done && !co.endOfFrame && co.Ready()) co.Advance();
            foreach (var c in behaviours.ToArray()) if (Live(c) && c.started) Messages.Send(c, "LateUpdate");
            foreach (var co in coroutines.ToArray()) if (!co.done && co.endOfFrame) { co.endOfFrame = false; co.Advance(); }
            coroutines.RemoveAll(c => c.done);
            foreach (var e in destroyQueue.ToArray())
                if (e.time <= Time.time) { destroyQueue.Remove(e); Object.DestroyNow(e.obj); }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
            FrameEnded?.Invoke();
        }

        static bool Live(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        static void StartMessage(Component c)
        {
            MethodInfo m = Messages.Find(c.GetType(), "Start");
            if (m == null) return;
            object r = Messages.Call(c, m, null);
            if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
        }

        internal static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static void QueueDestroy(Object o, float t)
        {
            destroyQueue.Add((o, Time.time + t));
        }

        static void LoadNow(string name)
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.dontDestroy && !go.prefab) Object.DestroyNow(go);
            int index = Array.IndexOf(SceneNames, name);
            SceneManager.active = new Scene(name, index);
            buildDepth++;
            // The scene's objects come from code run by SceneBuilder, not from a scene file; an
            // exception there is logged and the load carries on with whatever was built.
            try { SceneBuilder?.Invoke(name); }
            catch (Exception e) { Debug.LogException(e); }
            finally { buildDepth--; }
            var roots = builtRoots.ToArray(); builtRoots.Clear();
            foreach (var go in roots) if (!Object.IsDead(go) && go.activeInHierarchy) GameObject.Activate(go);
            SceneManager.RaiseLoaded();
        }

        /// <summary>Clears the world, for a new run in the same process.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go.transform.parent == null) Object.DestroyNow(go);
            objects.Clear(); behaviours.Clear(); deferred.Clear(); destroyQueue.Clear();
            coroutines.Clear(); invokes.Clear(); builtRoots.Clear(); pendingScene = null;
            QuitRequested = false; dataDir = null; Time.Reset();
        }
    }

    internal class InvokeEntry
    {
        public MonoBehaviour owner; public string method; public float time; public float repeat; public bool cancelled;
    }

    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static MethodInfo Find(Type t, string name)
        {
            if (cache.TryGetValue((t, name), out var m)) return m;
            for (Type k = t; k != null && k != typeof(Object); k = k.BaseType)
            {
                foreach (var mi in k.GetMethods(Flags))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
                if (m != null) break;
            }
            cache[(t, name)] = m;
            return m;
        }

        public static object Call(object target, MethodInfo m, object arg, bool hasArg = false)
        {
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { hasArg ? arg : (ps[0].HasDefaultValue ? ps[0].DefaultValue : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null)) };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        public static bool Send(object target, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            Call(target, m, arg, hasArg);
            return true;
        }
    }
}
