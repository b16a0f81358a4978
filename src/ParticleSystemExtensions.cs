/*
 * Extension helpers that copy a particle system's live particles into a new array sized to the
 * current count, and write such arrays back.
 */
using System;
using System.Linq;
using UnityEngine;
 
public static class ParticleSystemExtensions
{
    public delegate ParticleSystem.Particle UpdateParticleDelegate (ParticleSystem.Particle particle);
 
    public static ParticleSystem.Particle[] GetParticles (this ParticleSystem particleSystem)
    {
        var particles = new ParticleSystem.Particle[particleSystem.particleCount];
        particleSystem.GetParticles(particles);
        return particles;
    }
 
    public static void SetParticles (this ParticleSystem particleSystem, ParticleSystem.Particle[] particles)
    {
        particleSystem.SetParticles(particles, particles.Count());
    }

    /// <summary>
    /// Particles are structs, so the delegate must return its changed copy. Each result is stored,
    /// and only the count that GetParticles actually filled is written back.
    /// </summary>
    public static void UpdateParticles(this ParticleSystem particleSystem, UpdateParticleDelegate func)
    {
        var particles = new ParticleSystem.Particle[particleSystem.particleCount];
        var count = particleSystem.GetParticles(particles);
        for (var i = 0; i < count; ++i)
            particles[i] = func(particles[i]);
        particleSystem.SetParticles(particles, count);
    }
}
