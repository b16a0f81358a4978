// Stand-in for Unity's immediate-mode UnityEngine.GUI: draws nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static string TextArea(Rect position, string text) { return text; }
    }
}
