/*
 * Scales and retires a group of legacy particle emitters as one unit. Init records each emitter's
 * maxEmission and maxSize as baselines, and the percentage setters multiply those baselines.
 * Update runs a timed linear reduction from 100% to 0% on gameplay time. CeaseAndDestroy stops
 * emission and destroys the GameObject once the longest particle lifetime has passed.
 */
using System;
using System.Collections;
using UnityEngine;

using Object = UnityEngine.Object;


public class SFParticleLegacyEmitterSet : MonoBehaviour 
{
	// **this script will load particle emitters below gameObject from the inspector if they are null
	public ParticleEmitter[] ParticleEmitters;
    
    public int Tag { get; set; }

	/// <summary>
	/// Baselines filled by Init, indexed in step with ParticleEmitters. The setters always scale
	/// from these values, so repeated calls do not compound.
	/// </summary>
	private float[] startingEmissionRates;
	private float[] startingStartSizes;
	/// <summary>
	/// The setters call Init themselves, so scaling works even before Start; this flag limits Init
	/// to one pass.
	/// </summary>
	private bool hasInitialized = false;
	
	/// <summary>
	/// A positive duration marks a running reduction; zero means idle.
	/// </summary>
	private float animationDuration = 0;
	private float animationTimeAlive = 0.0f;
	private SFParticleEmitterSetAnimationType animationType = SFParticleEmitterSetAnimationType.None;
    
    public bool WillBeDestroyed { get; private set; }
    
    public ParticleEmitter FirstParticleEmitter
    {
        get {
            // Needs a non-empty array; an empty set throws here.
            return ParticleEmitters[0];
        }
    }
    
    private void Start()
    {
        Init();
    }

	public void Init()
	{	
        if(hasInitialized)
            return;

		// only fetch particle systems if not set up through blessings
		if(ParticleEmitters == null || ParticleEmitters.Length == 0)
			DynamicallyLoadParticleEmitters();
		
		// no particle systems and have starting rates?  sounds like a bug
		SFDebug.Assert(ParticleEmitters != null && ParticleEmitters.Length > 0,
					   "Particle systems is with no particle systems length: " + ParticleEmitters.Length + " object is : " + ParticleEmitters);

		int particleSystemCount = ParticleEmitters.Length;
		
		startingEmissionRates = new float[particleSystemCount];
		startingStartSizes = new float[particleSystemCount];
		
		for(int i = 0; i < particleSystemCount; ++i) {
			ParticleEmitter particleEmitter = ParticleEmitters[i];
			
			startingEmissionRates[i] = particleEmitter.maxEmission;
			startingStartSizes[i] = particleEmitter.maxSize;
		}
		
        hasInitialized = true;
	}
	
	/// <summary>
	/// Takes one emitter from each direct child, in child order. If any child lacks one, the whole
	/// array is replaced by an empty array, so the set holds every child or none.
	/// </summary>
	private void DynamicallyLoadParticleEmitters()
	{
		int childCount = transform.childCount;
		
		ParticleEmitters = new ParticleEmitter[childCount];
		
		for(int i = 0; i < childCount; ++i) {
			ParticleEmitter foundEmitter = transform.GetChild(i).GetComponent<ParticleEmitter>();
			
			if(foundEmitter != null) {
				ParticleEmitters[i] = foundEmitter;
				continue;
			}

			SFDebug.Assert(false, "Child object of SFParticleEmitterSet doesn't have a particle emitter!");
            ParticleEmitters = new ParticleEmitter[0];
			break;
		}	
	}
	
	public virtual void Update()
	{
		if(animationDuration > 0) {
			// Uses gameplay delta, so pauses and slowdowns stretch the animation. Example: with a
			// duration of 2 s, 0.5 s in gives a lerp of 0.25 and values at 75% of baseline.
			animationTimeAlive += SFTime.gameplayDeltaTime;
			if(animationTimeAlive < animationDuration) {
				float lerpVal = animationTimeAlive/animationDuration;
				
				if(animationType == SFParticleEmitterSetAnimationType.EmissionReduction)
					SetEmissionRatesToPercentage(1.0f - lerpVal);
				else if(animationType == SFParticleEmitterSetAnimationType.SizeReduction)
					SetStartSizesToPercentage(1.0f - lerpVal);
			}
			else {
				// At or past the end it snaps to 0% and resets all three fields, so Update goes
				// idle.
				if(animationType == SFParticleEmitterSetAnimationType.EmissionReduction)
					SetEmissionRatesToPercentage(0.0f);
				else if(animationType == SFParticleEmitterSetAnimationType.SizeReduction)
					SetStartSizesToPercentage(0.0f);
				animationType = SFParticleEmitterSetAnimationType.None;
				animationDuration = 0;
				animationTimeAlive = 0;
			}
		}
	}
	
	/// <summary>
	/// A duration of 0 or less leaves Update idle. A restart resets elapsed time, so the next
	/// Update recomputes from near 100%.
	/// </summary>
	public void BeginAnimation(SFParticleEmitterSetAnimationType animationTypeIn, float duration)
	{
		animationType = animationTypeIn;
		animationDuration = duration;
		animationTimeAlive = 0.0f;
	}
	
	public void SetEmissionRatesToPercentage(float percentage)
	{
        if(!hasInitialized)
            Init();

		for(int i = 0; i < ParticleEmitters.Length; ++i) {
			ParticleEmitter particleEmitter = ParticleEmitters[i];
			
			// Example: 0.5 with a baseline of 40 gives 20.
			particleEmitter.maxEmission = percentage * startingEmissionRates[i];
		}
	}
	
	public void SetStartSizesToPercentage(float percentage)
	{
		if(!hasInitialized)
			Init();

		for(int i = 0; i < ParticleEmitters.Length; ++i) {
			var particleEmitter = ParticleEmitters[i];
			particleEmitter.maxSize = percentage * startingStartSizes[i];
		}
	}
	
	/// <summary>
	/// Zeroes emission, then waits for the longest maxEnergy so particles already emitted can
	/// finish. Repeated calls return early because of the flag.
	/// </summary>
	public virtual void CeaseAndDestroy()
	{
        if(WillBeDestroyed)
            return;
        
		foreach(var particleEmitter in ParticleEmitters) {
			particleEmitter.maxEmission = 0;
		}
		
		float maxLifetime = 0.0f;
		
		foreach(var particleEmitter in ParticleEmitters) {
			if(particleEmitter.maxEnergy > maxLifetime)
				maxLifetime = particleEmitter.maxEnergy;
		}
		
		DestroyAfterDelay(maxLifetime);
	}
    
    public void DestroyAfterDelay(float delay)
    {
        WillBeDestroyed = true;
        
        // Coroutines need an active object, so an inactive object or a delay of 0 or less is
        // destroyed at once.
        if(gameObject.activeInHierarchy && delay > 0)
            StartCoroutine(_DestroyAfterDelay(delay));
        else DestroyImmediately();
    }
    
    private IEnumerator _DestroyAfterDelay(float delay)
    {
        // Waits through SFTimeController's cached WaitForSeconds, which counts scaled time, so
        // slowdowns and pauses delay destruction.
        yield return SFTimeController.WaitForSeconds(delay);
        
        DestroyImmediately();
    }
    
    private void DestroyImmediately()
    {
        Destroy(gameObject);
    }
}
