/*
 * Holds a particle system's starting lifetime, size, speed and emission rate, used as scaling
 * baselines.
 */
using UnityEngine;

internal struct SFParticleSystemStartAttributes
{
    public float startLifetime;
    public float startSize;
    public float startSpeed;
    public float emissionRate;

    public SFParticleSystemStartAttributes(float startLifetimeIn, float startSizeIn, float startSpeedIn, float emissionRateIn)
    {
        startLifetime = startLifetimeIn;
        startSize = startSizeIn;
        startSpeed = startSpeedIn;
        emissionRate = emissionRateIn;
    }
}
