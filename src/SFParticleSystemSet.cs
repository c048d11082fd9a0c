/*
 * Treats a group of particle systems as one effect. Init records each system's emission rate,
 * start size, start speed and start lifetime as baselines, and the percentage setters scale from
 * these baselines, so repeated calls do not compound. Update drives an optional timed animation
 * that fades emission or start size toward zero, and CeaseAndDestroy stops emission and destroys
 * the object once the longest-lived particles can have expired. The percentage setters call Init
 * themselves, while the color, alpha, playback-speed and burst helpers read ParticleSystems
 * directly.
 */
using UnityEngine;

public class SFParticleSystemSet : SFUnityAnimatableMonoBehavior
{
    // set up particle systems array
    public ParticleSystem[] ParticleSystems;

    /// <summary>
    /// Baselines are filled by Init and indexed in parallel with ParticleSystems.
    /// </summary>
    float[] startingEmissionRates;
    float[] startingLifetimeRates;
    float[] startingStartSizes;
    float[] startingStartSpeeds;

    public int Tag { get; set; }

    public bool WillBeDestroyed 
    { get; private set; }

    bool hasInitialized;

    /// <summary>
    /// Indexes directly, so it throws when the array is empty; FirstEmitter returns null in that
    /// case instead.
    /// </summary>
    public ParticleSystem FirstParticleSystem { get { return ParticleSystems[0]; } }


    public virtual void Start()
    {
        Init();
    }

    public void Init()
    {
        // The WillInit hook runs on every call, even when setup is already done and Init returns
        // early.
        WillInit();

        if (hasInitialized)
        {
            return;
        }

        // When no systems are assigned in the inspector, they are taken from the direct children.
        if (ParticleSystems == null || ParticleSystems.Length == 0)
        {
            DynamicallyLoadParticleSystems();
        }

        if (ParticleSystems == null || ParticleSystems.Length <= 0)
        {
            SFDebug.Assert(ParticleSystems != null && ParticleSystems.Length > 0, "Particle systems is with no particle systems length: " + ParticleSystems.Length + " object is : " + ParticleSystems);
        }

        // DynamicallyLoadParticleSystems always assigns an array, so ParticleSystems is not null
        // by this point.
        int particleSystemCount = ParticleSystems.Length;

        startingEmissionRates = new float[particleSystemCount];
        startingStartSizes = new float[particleSystemCount];
        startingStartSpeeds = new float[particleSystemCount];
        startingLifetimeRates = new float[particleSystemCount];


        for (int i = 0; i < particleSystemCount; i++)
        {
            var sys = ParticleSystems[i];
            startingEmissionRates[i] = sys.GetEmissionRateSF();
            startingStartSizes[i] = sys.startSize;
            startingStartSpeeds[i] = sys.startSpeed;
            startingLifetimeRates[i] = sys.startLifetime;
        }

		hasInitialized = true;
    }

	protected virtual void WillInit()
	{
	}

    /// <summary>
    /// Fills one slot per direct child and does not search grandchildren. If any child lacks a
    /// ParticleSystem, the whole array is replaced with an empty one, so the set then holds no
    /// systems.
    /// </summary>
    void DynamicallyLoadParticleSystems()
    {
        var numOfChildren = transform.childCount;
        ParticleSystems = new ParticleSystem[numOfChildren];
        for (int i = 0; i < numOfChildren; i++)
        {
            var particleSys = transform.GetChild(i).GetComponent<ParticleSystem>();
            if (particleSys != null)
            {
                ParticleSystems[i] = particleSys;
            }
            else
            {
                SFDebug.Assert(false, "Child object of SFParticleSystemSet doesn't have a particle emitter!");
                ParticleSystems = new ParticleSystem[0];
                return;
            }
        }
    }

    public ParticleSystem FirstEmitter()
    {
		Init();
        return (ParticleSystems != null && ParticleSystems.Length > 0) ? ParticleSystems[0] : null;
    }

    public override void Update()
    {
        base.Update();

        UpdateAnimations();
    }

    /// <summary>
    /// Progress is elapsed gameplay time divided by the duration, clamped to 0..1, and the chosen
    /// property is set to the remaining fraction. With a duration of 2 and 0.5 s elapsed, emission
    /// is set to 75% of its baseline. The last frame reaches 0% before the animation resets to
    /// None.
    /// </summary>
    public void UpdateAnimations()
    {
        //For particle set animations
        if (animationDuration > 0)
        {
            //Check animation type
            animationTimeAlive += SFTime.gameplayDeltaTime;
            float percentAnimated = Mathf.Clamp01(animationTimeAlive / animationDuration);
            if (animationType == SFParticleSystemSetAnimationType.EmissionReduction)
            {
                SetEmissionRatesToPercentage(1 - percentAnimated);
            }
            else if (animationType == SFParticleSystemSetAnimationType.SizeReduction)
            {
                SetStartSizesToPercentage(1 - percentAnimated);
            }
            //Animate
            if (animationTimeAlive >= animationDuration)
            {
                //Animation over
                animationType = SFParticleSystemSetAnimationType.None;
                animationDuration = 0;
                animationTimeAlive = 0;
            }
        }
    }

    float animationDuration = 0;
    float animationTimeAlive = 0;
    SFParticleSystemSetAnimationType animationType;

    /// <summary>
    /// Restarts the clock on each call; a duration of zero or less leaves the animation inactive.
    /// </summary>
    public void BeginAnimation(SFParticleSystemSetAnimationType animationTypeIn, float duration)
    {
        animationType = animationTypeIn;
        animationDuration = duration;
        animationTimeAlive = 0;
    }

    /// <summary>
    /// Logs a warning for an empty array or a null argument but still searches, and returns -1 when
    /// the system is not in the set.
    /// </summary>
    int IndexOfParticleSystem(ParticleSystem particleSystem)
    {
        if (ParticleSystems.Length == 0)
        {
            SFDebug.LogWarning("There are no emitters!");
        }
        if (particleSystem == null)
        {
            SFDebug.LogWarning("particleSystem is null!");
        }

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            if (ParticleSystems[i] == particleSystem)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Unlike the bulk setters, this one does not call Init, so before Init the baselines are null
    /// and only a warning is logged.
    /// </summary>
    public void SetEmitterToEmissionRatePercentage(ParticleSystem sys, float percentage)
    {
        int index = IndexOfParticleSystem(sys);

		if (index >= 0 && sys != null && startingEmissionRates != null)
        {
			sys.SetEmissionRateSF(percentage * startingEmissionRates[index]);
        }
        else
        {
			SFDebug.LogWarning("couldn't find emitter " + sys);
        }
    }

    /// <summary>
    /// The loops rely on the baseline arrays having the same length as ParticleSystems, which Init
    /// sets up. Percentages are taken from the baseline, so 0.5 applied twice still gives half, not
    /// a quarter.
    /// </summary>
    public void SetEmissionRatesToPercentage(float percentage)
    {
		if (! hasInitialized)
		{
			Init();
		}

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            sys.SetEmissionRateSF(percentage * startingEmissionRates[i]);
        }
    }

    public void SetStartLifetimeRatesToPercentage(float percentage)
    {
		if (! hasInitialized)
		{
			Init();
		}

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            sys.startLifetime = percentage * startingLifetimeRates[i];
        }
    }


    public void SetStartSpeedsToPercentage(float percentage)
    {
		if (! hasInitialized)
		{
			Init();
		}

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            sys.startSpeed = percentage * startingStartSpeeds[i];
        }

    }

    public void SetStartSizesToPercentage(float percentage)
    {
		if (! hasInitialized)
		{
			Init();
		}

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            sys.startSize = percentage * startingStartSizes[i];
        }
    }


    /// <summary>
    /// Colors have no baseline, so these helpers write startColor directly; SetAllEmittersToAlpha
    /// keeps each system's RGB.
    /// </summary>
    public void SetAllEmittersToColor(Color color)
    {
        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            sys.startColor = color;
        }
    }

    public void SetAllEmittersToAlpha(float alpha)
    {
        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem sys = ParticleSystems[i];
            Color color = sys.startColor;
            color.a = alpha;
            sys.startColor = color;
        }
    }

    public void SetAllEmittersToPlaybackSpeed(float playBackSpeed)
    {
        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            var sys = ParticleSystems[i];
            sys.playbackSpeed = playBackSpeed;
        }
    }

    public virtual void EmitFlashBurst()
    {
        int count = ParticleSystems.Length;
        for (int i = 0; i < count; i++)
        {
            // Size is tripled and lifetime doubled only while Emit runs, so the burst particles
            // are larger and live longer; both values are then divided back.
            ParticleSystems[i].startSize *= 3;
            ParticleSystems[i].startLifetime *= 2;
            // Emits one eighth of the current emission rate, truncated: a rate of 40 gives 5
            // particles, and any rate below 8 gives none.
            ParticleSystems[i].Emit((int)(ParticleSystems[i].GetEmissionRateSF() / 8));
            ParticleSystems[i].startLifetime /= 2;
            ParticleSystems[i].startSize /= 3;

            ParticleSystems[i].Play();
        }
    }

    public virtual void MarkForCeaseAndDestroyAfterEmission()
    {
        // Defers CeaseAndDestroy by 0.1 s through the base class's delayed call.
        PerformMethodAfterDelay(CeaseAndDestroy, 0.1f);
    }


    /// <summary>
    /// Immediately stop emission and destroy the attached game object after the last particle dies
    /// </summary>
    public virtual void CeaseAndDestroy()
    {
        if (WillBeDestroyed)
        {
            return;
        }

        // Null entries are skipped in both passes.
        foreach (ParticleSystem particleSys in ParticleSystems)
        {
            if (particleSys == null)
            {
                continue;
            }
            particleSys.SetEmissionRateSF(0);
            particleSys.Stop();
        }
        //Find the max start lifetime of all particleSystems
        float maxTimeLength = 0;
        foreach (ParticleSystem particleSys in ParticleSystems)
        {
            if (particleSys == null)
            {
                continue;
            }
            if (particleSys.startLifetime > maxTimeLength)
            {
                maxTimeLength = particleSys.startLifetime;
            }
        }

        //Destroy after this length of time
        DestroyAfterDelay(maxTimeLength);

    }

	public override void DestroyAfterDelay(float delay)
	{
		base.DestroyAfterDelay(delay);
	}
}
