// Stand-in for Unity's UnityEngine.Screen: a fixed 1080x1920 portrait screen; SetResolution keeps the values.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
