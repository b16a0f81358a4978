// Stand-in for Unity's UnityEngine.KeyCode: the keys src asks Input about, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        N = 110,
        Y = 121,
    }
}
