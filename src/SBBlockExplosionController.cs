/*
 * Plays a block's destruction burst. Four particle emitters are tinted and scaled to the block, an
 * optional enhanced effect fires, and explosion and chime sounds play. Two static counters are
 * shared by every instance and track how many explosions started recently, one over a short window
 * and one over a medium window. SetupWithProperties increments both counters, and the
 * RemoveAfterDelay coroutine decrements each one when its window ends, so bursts that overlap emit
 * fewer particles and play quieter sound. Awake caches each emitter's authored values as baselines
 * and tunes the static thresholds for the device. Instances not marked for cached reuse hand
 * themselves back to the block explosion pool after their lifetime.
 */
using UnityEngine;
using System.Collections;

public class SBBlockExplosionController : SFUnityMonoBehaviour, ISBObjectPoolable
{
    /// <summary>
    /// Each emitter is paired with an int holding its authored maxParticles, which is used as the
    /// base emit count for every burst.
    /// </summary>
    public ParticleSystem ghostingParticleEmitter;
    int ghostingParticleCount;
    public ParticleSystem explosionParticleEmitter;
    int explosionParticleCount;
    public ParticleSystem explosionMeshEmitter;
    int explosionMeshCount;
    public ParticleSystem explosionReflectionEmitter;
    int explosionReflectionCount;
    
    public ParticleSystem enhancedEffectEmitter;
    
    /// <summary>
    /// These are authored baselines captured once. Each burst scales from them instead of
    /// compounding on the size and speed written by the previous burst.
    /// </summary>
    float ghostingParticleStartSize;
    float explosionParticleStartSize;
    float explosionMeshStartSize;
    float explosionReflectionStartSize;
    
    float ghostingParticleStartSpeed;
    float explosionParticleStartSpeed;
    float explosionMeshStartSpeed;
    float explosionReflectionStartSpeed;
    


    public AudioSource explosionAudioSource;
    public AudioSource chimeAudioSource;
    
    public AudioClip explosionAmplifiedAudioClip;
    
    
    /// <summary>
    /// These are the seconds after a burst at which it stops counting in the short counter (used
    /// for audio volume) and in the medium counter (used for particle reduction).
    /// </summary>
    static float _explosionCountShortDelay = 0.2f;
    static float _explosionCountMediumDelay = 0.6f;
    /// <summary>
    /// This is how many recent bursts are tolerated before per-burst particle counts start being
    /// divided.
    /// </summary>
    static int _explosionParticleReductionStartCount = 2;
    
    bool isSetupToBeReused = false;
    
    /// <summary>
    /// These counters are static, so they are shared by every explosion instance.
    /// </summary>
    static int _numberOfCurrentlyOccuringExplosionsShortDelay = 0;
    static int _numberOfCurrentlyOccuringExplosionsMediumDelay = 0;

    // Use this for initialization
    void Awake()
    {
        // maxParticles is read here, before SetupForCachedReuse multiplies it, so the cached
        // counts are the authored ones.
        ghostingParticleCount = ghostingParticleEmitter.maxParticles;
        explosionParticleCount = explosionParticleEmitter.maxParticles;
        explosionMeshCount = explosionMeshEmitter.maxParticles;
        explosionReflectionCount = explosionReflectionEmitter.maxParticles;
        
        ghostingParticleStartSize = ghostingParticleEmitter.startSize;
        explosionParticleStartSize = explosionParticleEmitter.startSize;
        explosionMeshStartSize = explosionMeshEmitter.startSize;
        explosionReflectionStartSize = explosionReflectionEmitter.startSize;
        
        ghostingParticleStartSpeed = ghostingParticleEmitter.startSpeed;
        explosionParticleStartSpeed = explosionParticleEmitter.startSpeed;
        explosionMeshStartSpeed = explosionMeshEmitter.startSpeed;
        explosionReflectionStartSpeed = explosionReflectionEmitter.startSpeed;
        
        // On high tiers or the top graphics setting, the medium window shrinks to 0.2s and
        // reduction starts after 3 bursts. The lowest tiers start reducing at once (0) or after 1
        // burst. Other devices keep the defaults.
        if((SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone6S_GenOrEquiv, false)) || (SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify))
        {
            // With the two delays equal, RemoveAfterDelay skips its second wait and drops both
            // counters at the same moment.
            _explosionCountMediumDelay = _explosionCountShortDelay;
            _explosionParticleReductionStartCount = 3;
        }
        else
        {
            if(SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPad3_GenOrEquiv))
            {
                _explosionParticleReductionStartCount = 0;
            }
            else if((SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone5_GenOrEquiv)) || ((SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv)) && (SFEngineController.DeviceIsTablet())))
            {
                _explosionParticleReductionStartCount = 1;
            }
        }
    }
    
    // Use this for initialization
    public virtual void Start ()
    {
        
    }
    
    public void SetupForCachedReuse()
    {
    	
    	// With this flag set, RemoveAfterDelay never returns the instance to the pool, and
    	// SetupFromBlock still plays it while it is inactive.
    	isSetupToBeReused = true;
    	
    	
    	// Increase particle counts, since they can't be reset once disabled
		ghostingParticleEmitter.maxParticles = ghostingParticleCount * 100;
		// Example: an authored 50 becomes 5000, so repeated bursts from one cached instance are
		// not capped by the emitter limit.
		explosionParticleEmitter.maxParticles = explosionParticleCount * 100;
		explosionMeshEmitter.maxParticles = explosionMeshCount * 100;
		explosionReflectionEmitter.maxParticles = explosionReflectionCount * 100;
    }
    
    public void SetupForOverlayRendering()
    {
        // Only the explosion particle emitter is moved to layer 22. The other emitters keep their
        // layers.
        explosionParticleEmitter.gameObject.layer = 22;
    }

    /// <summary>
    /// Zeroes both shared counters. Coroutines still pending afterwards decrement only while a
    /// counter is above zero, so the counters cannot go negative this way.
    /// </summary>
    public static void ResetNumberOfCurrentlyOccuringExplosions()
    {
        _numberOfCurrentlyOccuringExplosionsShortDelay = 0;
        _numberOfCurrentlyOccuringExplosionsMediumDelay = 0;
    }

    /// <summary>
    /// Timeline with delay 3.0 and the default delays: the short counter drops at 0.2s, the medium
    /// counter drops at 0.6s, and the instance is returned to the pool at 0.6 + 2.85 = 3.45s.
    /// </summary>
    IEnumerator RemoveAfterDelay(float delay)
    {
        yield return SFTimeController.WaitForSeconds(_explosionCountShortDelay);
        // The counter may already have been zeroed by ResetNumberOfCurrentlyOccuringExplosions.
        if (_numberOfCurrentlyOccuringExplosionsShortDelay > 0)
        {
            _numberOfCurrentlyOccuringExplosionsShortDelay--;
        }

        // The second wait is skipped when the two windows are equal, which is the high-tier case.
        if (_explosionCountMediumDelay - _explosionCountShortDelay > 0)
        {
            yield return SFTimeController.WaitForSeconds(_explosionCountMediumDelay - _explosionCountShortDelay);
        }
        if (_numberOfCurrentlyOccuringExplosionsMediumDelay > 0)
        {
            _numberOfCurrentlyOccuringExplosionsMediumDelay--;
        }

        if (!isSetupToBeReused)
        {
            yield return SFTimeController.WaitForSeconds(delay - 0.15f);
            SBObjectCache.SharedInstance.BlockExplosionObjectPool.DoneWithObjectInstance(this);
        }
    }

    /// <summary>
    /// Copies the block's pose first. An inactive, non-reusable instance is returned to the pool
    /// without playing. An inactive reusable instance still emits, but it gets no coroutine, so its
    /// counter increments are undone below.
    /// </summary>
    public void SetupFromBlock(SBBlockController blockController)
    {
        transform.position = blockController.transform.position;
        transform.rotation = blockController.transform.rotation;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(RemoveAfterDelay(3.0f));
        }
        else
        {
            if (!isSetupToBeReused)
            {
                SBObjectCache.SharedInstance.BlockExplosionObjectPool.DoneWithObjectInstance(this);
                return;
            }
        }

        var blockSizeScalar = blockController.BlockSize();
        // The block's color is blended 20% toward white.
        var explosionColor = Color.Lerp(blockController.ColorOfBlock(), Color.white, 0.2f);
        var blockScale = blockController.BlockScale;
        // Particles for Emitters setup
        SetupWithProperties(blockSizeScalar, explosionColor, blockScale);
        if (!gameObject.activeInHierarchy)
        {
            // This cancels the increments made by SetupWithProperties, because no coroutine runs
            // on an inactive object to remove them later.
            _numberOfCurrentlyOccuringExplosionsShortDelay--;
            _numberOfCurrentlyOccuringExplosionsMediumDelay--;
        }

    }
    
    /// <summary>
    /// Increments both counters, emits a scaled burst from each emitter, then plays the sound. The
    /// reduced particle counts and the volumes read the counters after this burst has been counted.
    /// </summary>
    public void SetupWithProperties(float blockSizeScalar, Color explosionColor, Vector3 blockScale)
	{
        _numberOfCurrentlyOccuringExplosionsShortDelay++;
        _numberOfCurrentlyOccuringExplosionsMediumDelay++;

		// Each index selects one emitter together with its cached count, size and speed.
		for(int i=0; i<4; i++)
		{
			ParticleSystem particleEmitter = null;
			int baseParticleCount = 0;
			float startSize = 0;
			float startSpeed = 0;
			if(i == 0)
			{
				particleEmitter = ghostingParticleEmitter;
				baseParticleCount = ghostingParticleCount;
				startSize = ghostingParticleStartSize;
				startSpeed = ghostingParticleStartSpeed;
			}
			else if(i == 1)
			{
				particleEmitter = explosionParticleEmitter;
				baseParticleCount = explosionParticleCount;
				startSize = explosionParticleStartSize;
				startSpeed = explosionParticleStartSpeed;
			}
			else if(i == 2)
			{
				particleEmitter = explosionMeshEmitter;
				baseParticleCount = explosionMeshCount;
				startSize = explosionMeshStartSize;
				startSpeed = explosionMeshStartSpeed;
			}
			else if(i == 3)
			{
				particleEmitter = explosionReflectionEmitter;
				baseParticleCount = explosionReflectionCount;
				startSize = explosionReflectionStartSize;
				startSpeed = explosionReflectionStartSpeed;
			}

			particleEmitter.startColor = explosionColor;
			particleEmitter.transform.localScale = blockScale;

			int particleCount;
			// Ghosting counts scale with the square root of block size, and the other emitters
			// scale linearly. Example: base 20 and scalar 2.25 give 30 ghosting particles but 45
			// for the others. The non-ghosting emitters also get a speed boost of up to 6 times
			// SFMath's fraction for the scalar between 1.25 and 2.5.
			if(particleEmitter == ghostingParticleEmitter)
			{
				particleCount = (int)(baseParticleCount * Mathf.Sqrt(blockSizeScalar));
			}
			else
			{
				particleCount = (int)(baseParticleCount * blockSizeScalar);
				startSpeed += SFMath.PercentageOfValueBetweenValues(blockSizeScalar, 1.25f, 2.5f) * 6f;
			}
			
			// particle emission sizes
			if((particleEmitter == explosionMeshEmitter) || (particleEmitter == explosionReflectionEmitter))
			{
				startSize *= Mathf.Sqrt(blockSizeScalar);
			}
			else
			{
				startSize *= blockSizeScalar;
			}

            // Example: start count 2 with the medium counter at 4 gives a divisor of 3, so one
            // third of the particles are emitted. The divisor is capped at 7. On tiers up to
            // iPhone6, a divisor of 3 or more removes ghosting particles entirely.
            if (_numberOfCurrentlyOccuringExplosionsMediumDelay > _explosionParticleReductionStartCount)
            {
                int percentReductionCount = Mathf.Min(_numberOfCurrentlyOccuringExplosionsMediumDelay - _explosionParticleReductionStartCount + 1, 7);
                if(percentReductionCount > 0)
                {
                    particleCount /= percentReductionCount;
                }

                if((SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone6_GenOrEquiv)))
                {
                    if(((percentReductionCount >= 3) && (particleEmitter == ghostingParticleEmitter)))
                    {
                        particleCount = 0;
                    }
                }
            }
            


            // These values are written back only after scaling. The next burst recomputes from the
            // cached baselines, not from these.
            particleEmitter.startSize = startSize;
			particleEmitter.startSpeed = startSpeed;
	
			particleEmitter.Emit( particleCount );
		}
        
		if(SBPerformanceSettings.EnableEnhancedGraphicalEffects())
		{
    		// One enhanced particle is emitted, sized 4 times the block scalar.
    		enhancedEffectEmitter.startSize = 4f * blockSizeScalar;
    		enhancedEffectEmitter.Emit( 1 );
		}

        float explosionVolume = 1.0f;
        float explosionMaxDist = 30.0f;
        
        float chimeVolume = 0.5f;
        float chimeMaxDist = 30.0f;
        

		// Louder, farther-carrying audio needs a block scalar above 1.275 and at least two of the
		// three scale axes above 1.275.
		var minSizeForNotableAudio = 1.275f;
        var blockScaleCountGreatThanMinSizeForNotableAudio = 0;
        for(int i=0; i<3; i++)
        {
            if(blockScale[i] > minSizeForNotableAudio)
                blockScaleCountGreatThanMinSizeForNotableAudio++;
        }
		if((blockSizeScalar > minSizeForNotableAudio) && (blockScaleCountGreatThanMinSizeForNotableAudio >= 2))
		{
		    // Example: a scalar of 1.8875 sits halfway between 1.275 and 2.5. Both maxDistance
		    // values become 265, and the amplified clip plays at volume 0.2.
		    float percentOfSize = Mathf.InverseLerp(minSizeForNotableAudio, 2.5f, blockSizeScalar);
			explosionAudioSource.maxDistance = (Mathf.Lerp(explosionMaxDist, 500, percentOfSize));
			chimeAudioSource.maxDistance = (Mathf.Lerp(chimeMaxDist, 500, percentOfSize));
			
			float additionalChimeOverlayVolume = percentOfSize;
			chimeAudioSource.PlayOneShot(explosionAmplifiedAudioClip, additionalChimeOverlayVolume * 0.4f);
		}
		else
		{
			// These are reset because a pooled instance may still carry the larger distances from
			// a previous big block.
			explosionAudioSource.maxDistance = explosionMaxDist;
			chimeAudioSource.maxDistance = chimeMaxDist;
		}
		
		// Volume falls with the number of recent bursts. At 3 it divides by 1. At 4 the explosion
		// plays at 0.5 and the chime at 0.25. At 5 and 6 it divides by 3 and 4. At 7 or more both
		// sounds are silent.
		if(_numberOfCurrentlyOccuringExplosionsShortDelay > 2)
		{
		    if(_numberOfCurrentlyOccuringExplosionsShortDelay < 7)
		    {
    			if(explosionAudioSource != null)
    				explosionVolume /= (_numberOfCurrentlyOccuringExplosionsShortDelay - 2);
    			if(chimeAudioSource != null)
    				chimeVolume /= (_numberOfCurrentlyOccuringExplosionsShortDelay - 2);
			}
			else
			{
				explosionVolume = 0;
				chimeVolume = 0;
			}
		}


        // Source volume is held at 1 so that the PlayOneShot scale alone sets loudness.
        explosionAudioSource.volume = 1.0f;
        if (explosionVolume > 0)
            explosionAudioSource.PlayOneShot(explosionAudioSource.clip, explosionVolume);

        chimeAudioSource.volume = 1.0f;
        if (chimeVolume > 0)
            chimeAudioSource.PlayOneShot(chimeAudioSource.clip, chimeVolume);
	}

    /// <summary>
    /// This pool hook does nothing. Reuse preparation happens in SetupFromBlock.
    /// </summary>
    public void WillReuseObject()
    {
    }

}
