/*
 * Runs every frame, in the editor as well as in play. Once a particle's remaining-lifetime
 * fraction drops below startAtRemainingLifeTime, it is pulled toward target. The lerp factor is
 * the elapsed fraction minus 0.5, which Lerp clamps to zero until half the life has passed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleDirector : MonoBehaviour
{
    public ParticleSystem ps;
    public ParticleSystem.Particle[] particles;
    public Transform target;
    public float startAtRemainingLifeTime;

    private void LateUpdate()
    {
        ps.UpdateParticles(particle =>
        {
            if (particle.remainingLifetime / particle.startLifetime < startAtRemainingLifeTime)
                particle.position = Vector3.Lerp(particle.position, target.position, ((particle.startLifetime - particle.remainingLifetime) / particle.startLifetime) - 0.5f);
            return particle;
        });
    }
}
