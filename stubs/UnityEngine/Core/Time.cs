// Stand-in for UnityEngine.Time: simulated time, one frame is 1/30 s, fixed step 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static bool inFixed;
        static float fixedClock;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Returns the simulated unscaled time, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return fixedClock; } }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        public static float unscaledDeltaTime { get { return frameCount == 0 ? 0f : Host.FrameTime; } }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : (frameCount == 0 ? 0f : Host.FrameTime * scale); } }
        /// <summary>
        /// Equals deltaTime, with none of the smoothing Unity applies.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }

        internal static void BeginFrame()
        {
            frameCount++;
            time += Host.FrameTime * scale;
            unscaledTime += Host.FrameTime;
        }
        internal static bool NextFixedStep()
        {
            if (fixedClock + fixedDeltaTime > time + 0.00001f) return false;
            fixedClock += fixedDeltaTime;
            inFixed = true;
            return true;
        }
        internal static void EndFixed() { inFixed = false; }
        internal static void Reset() { scale = 1f; time = 0f; unscaledTime = 0f; frameCount = 0; fixedClock = 0f; inFixed = false; }
    }
}
