// Stand-in for Unity Standard Assets' ImageEffects.Vortex: a camera effect component that keeps its fields and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Vortex : MonoBehaviour
    {
        public Vector2 radius;
        public float angle;
        public Vector2 center;
    }
}
