// Stand-in for Unity's legacy Animation component and AnimationClip: plays nothing.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            return true;
        }
    }

    public class AnimationClip : Object
    {
        // Clips are treated as very short (see Animator); the scene builder may set a length.
        public float length { get; set; }
    }
}
