/*
 * Voices a boss through two sources. EffectAudioSource plays one-shots and clips. RampAudioSource
 * loops while its pitch and volume are driven by animated values that run over a given duration.
 * The distortion and echo filters are toggled to suit each moment. The death sequence runs as
 * first response, overload ramp-up, then final explosion. Each later step completes the ramp
 * animator stored by the step before, then stops and re-clips RampAudioSource. Pitch set on
 * EffectAudioSource persists into later one-shots until another method overwrites it.
 */
using UnityEngine;

public class SBBossAudioController : SFUnityAnimatableMonoBehavior
{
    [SerializeField]
    private AudioSource RampAudioSource;

    [SerializeField]
    private AudioSource EffectAudioSource;

    [SerializeField]
    private AudioEchoFilter EchoFilter;

    [SerializeField]
    private AudioDistortionFilter DistortionFilter;

    [SerializeField]
    private AudioClip AngerClip;
    [SerializeField]
    private AudioClip QuickMovementClip;

    [SerializeField]
    private AudioClip BuildUpClip;
    [SerializeField]
    private AudioClip BuildUpRampClip;

    [SerializeField]
    private AudioClip MainMovementClip;

    [SerializeField]
    private AudioClip DamagedClip;

    [SerializeField]
    private AudioClip DeathRampDownClip;
    [SerializeField]
    private AudioClip DeathRampUpClip;
    [SerializeField]
    private AudioClip DeathEchoClip;
    
    /// <summary>
    /// This holds the running death ramp so the next death stage can complete it before reusing
    /// RampAudioSource.
    /// </summary>
    private SFAnimatedValue deathRampAnimator = null;

    public float damageAudioClipScalar = 2.0f;

	// Use this for initialization
	void Start ()
	{
	
	}

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }

    
    public void PlayRevealAudio()
    {
        EffectAudioSource.Play();
        
    }
    
    public void PlayFirstAngerAudio()
    {
        DistortionFilter.enabled = false;
        EffectAudioSource.PlayOneShot(AngerClip);
    }

    public void PlayMoveToBuildUpStopAudio()
    {

    }
    
    /// <summary>
    /// Pitch follows the animated value over the duration. The end delegate only turns looping off,
    /// so the current pass of the clip plays out.
    /// </summary>
    public void BeginBlockBuildUpRampAudio(float duration)
    {
        AddAnimatedValue(new SFAnimatedValueDelegated( duration,
            delegate(float value) {
                SetInitialBlockBuildUpAudioToPercentage(value);
            }).AddEndDelegate( delegate() { StopBlockBuildUpRampAudio(); })
            , true);
  
  
        DistortionFilter.enabled = true;
        RampAudioSource.loop = true;
        RampAudioSource.Play();
    }
    
    void SetInitialBlockBuildUpAudioToPercentage(float percentage)
    {
        // For values 0 to 1, pitch goes from 0.5 to 2.0. Example: 0.5 gives 1.25.
        RampAudioSource.pitch = 0.5f + (percentage * 1.5f);
    } 
    
    void StopBlockBuildUpRampAudio()
    {
        RampAudioSource.loop = false;
    }
    
    public void PlayStartingRunMovementAudio(int phaseNum, int totalPhases)
    {
        if(totalPhases <= 1)
        {
            EffectAudioSource.pitch = 1.0f;
        }
        else
        {
            // Pitch rises linearly from 1.0 at the first phase to 1.3 at the last. Example: phase
            // 1 of 3 gives 1.15. The totalPhases ≤ 1 branch avoids dividing by zero.
            EffectAudioSource.pitch = 1.0f + ((((float)phaseNum)/((float)(totalPhases - 1)))*0.3f);
        }

        DistortionFilter.enabled = false;
        EffectAudioSource.PlayOneShot(MainMovementClip, 0.35f);
    }

    public void PlayPhaseChangeAnger(int phaseNum, int totalPhases)
    {
        EffectAudioSource.Stop();
        if(totalPhases <= 1)
        {
            EffectAudioSource.pitch = 1.4f;
        }
        else
        {
            // The range here is 1.0 to 1.4. A single-phase boss uses the top pitch, 1.4.
            EffectAudioSource.pitch = 1.0f + ((phaseNum)/((float)(totalPhases - 1)))*0.4f;
        }
        EffectAudioSource.clip = AngerClip;
        DistortionFilter.enabled = false;
        EffectAudioSource.Play();
    }

    public void PlayTookDamage(int phaseNum, int totalPhases, float damageAmount)
    {
        // This pitch stays on EffectAudioSource for later one-shots until another method resets
        // it.
        EffectAudioSource.pitch = damageAudioClipScalar;
        EffectAudioSource.PlayOneShot(DamagedClip);
    }
    
    public void BeginDeathFirstResponseAudio(float duration)
    {
        // kill other audio
        EffectAudioSource.Stop();
        
        RampAudioSource.clip = DeathRampDownClip;
      
        
        deathRampAnimator = AddAnimatedValue(new SFAnimatedValueDelegated( duration,
            delegate(float value) {
                SetDeathFirstResponseAudioToPercentage(value);
            }), true);
            
            
        RampAudioSource.loop = true;
        RampAudioSource.Play();
    }
    
    void SetDeathFirstResponseAudioToPercentage(float percentage)
    {
        // Pitch falls from 2.0 to 1.0 while volume fades from 1 to 0.
        RampAudioSource.pitch = 2.0f - percentage * 1f;
        RampAudioSource.volume = 1.0f - percentage;
    }

    
    public void BeginDeathOverloadRampUpAudio(float duration)
    {
        if(deathRampAnimator != null)
        {
            // Completes the first-response ramp before its source is stopped and given a new clip.
            deathRampAnimator.Complete(false);
        }
        
        RampAudioSource.Stop();
        
        // Volume is restored because the first-response ramp faded it toward 0.
        RampAudioSource.volume = 1.0f;
        RampAudioSource.clip = DeathRampUpClip;
      
        deathRampAnimator = AddAnimatedValue(new SFAnimatedValueDelegated( duration,
            delegate(float value) {
                SetDeathOverloadRampAudioToPercentage(value);
            }), true);
            
            
        DistortionFilter.enabled = true;
        RampAudioSource.loop = true;
        RampAudioSource.Play();
    }
    
    void SetDeathOverloadRampAudioToPercentage(float percentage)
    {
        // Pitch climbs from 0.1 to 3.5 across the ramp.
        RampAudioSource.pitch = 0.1f + percentage * 3.4f;
    }
    
    public void PlayFinalDeathExplosion()
    {
        if(deathRampAnimator != null)
        {
            deathRampAnimator.Complete(false);
        }
        
        RampAudioSource.Stop();
        EffectAudioSource.Stop();
        DistortionFilter.enabled = true;
        EchoFilter.enabled = true;
        // The echo clip plays at pitch 1.23 with both filters enabled.
        EffectAudioSource.pitch = 123f/100f;
        EffectAudioSource.PlayOneShot(DeathEchoClip);
    }
    
}
