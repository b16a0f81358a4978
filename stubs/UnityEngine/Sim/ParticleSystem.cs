// Stand-in for Unity's ParticleSystem: simulates no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
        }

        public int particleCount { get { return 0; } }

        // No particle is ever alive, so self-destroying effects go back to their pool at once.
        public bool IsAlive()
        {
            return false;
        }

        public int GetParticles(Particle[] particles)
        {
            return 0;
        }

        public void SetParticles(Particle[] particles, int size)
        {
        }
    }
}
