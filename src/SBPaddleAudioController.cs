/*
 * Smooths a throttle value every frame and maps it onto the pitch and volume of two thruster audio
 * sources. The Setup methods set the state, which decides how the target is chosen. In gameplay
 * idle the target is 1 when the paddle moved faster than idlePosDifTrigger units per second in
 * that frame, and 0 otherwise. In the other states the target stays at whatever was set from
 * outside. The target is then scaled down, approached at a capped rate, and turned into pitch and
 * volume.
 */
using UnityEngine;

public class SBPaddleAudioController : MonoBehaviour 
{
	public SBPaddleController PaddleController;
	
	public AudioSource ObtainedOreAudioSource;
	
	public AudioSource ThursterDronePulseAudio;
	public AudioSource ThursterRocketBurnAudio;
	
	public float PitchMultiplier = 1f;
	
	public float throttleMaxChange = 1f;
	public float throttleForIdle = 0.125f;
	public float idleMaxChange = 0.4f;

	public float idlePosDifTrigger = 0.4f;

	public float dronePulseVolume = 0.25f;
	public float thursterRocketVolume = 1f;
	public float lowIdleVolume = 0.6f;
	
	[Range(0,1)]
	public float throttleTargetValue = 0f;
	
	private SBPaddleThursterAudioState thursterAudioState;
	
	private float currentThrottleValue = 0f;
	
	/// <summary>
	/// Paddle position from the previous frame; on the first gameplay-idle frame the speed is
	/// measured from 0.
	/// </summary>
	private float shipPrevPos = 0;

	void Update()
	{
		UpdateThrusterAudio();
	}
	
	public void PlayObtainedOreAudio(int numberOfOre)
	{
		ObtainedOreAudioSource.Play();
	}
	
	private void UpdateThrusterAudio()
	{
		if(thursterAudioState == SBPaddleThursterAudioState.GameplayIdle && PaddleController != null)
		{
			float speed = PaddleController.CurrentPositionValue - shipPrevPos;
			shipPrevPos = PaddleController.CurrentPositionValue;
			// Per-frame displacement is compared with a per-second trigger times delta time; with
			// 0.4 and a delta of 0.02 the threshold is 0.008.
			if (Mathf.Abs(speed) > idlePosDifTrigger * SFTime.gameplayDeltaTime)
				throttleTargetValue = 1;
			else
				throttleTargetValue = 0;

		}
		float targetVolume = throttleTargetValue;

        // Idle states cap the target at throttleForIdle, so a target of 1 with the default gives
        // 0.125; other states cap it at 0.25.
        if(thursterAudioState == SBPaddleThursterAudioState.GameplayIdle || thursterAudioState == SBPaddleThursterAudioState.NavigationIdle)
            targetVolume *= throttleForIdle;
        else
            targetVolume *= 0.25f;
        
        // Below the idle level the value changes at 0.4 per second instead of 1, so the engine
        // spools up gently from rest.
        float maxChangeSpeed = currentThrottleValue < throttleForIdle ? idleMaxChange : throttleMaxChange;

        //navigation move faster
        if (thursterAudioState == SBPaddleThursterAudioState.NavigationIdle)
            maxChangeSpeed *= 2;


		// The per-second rate is multiplied by gameplay delta time to give the largest change
		// allowed this frame.
		currentThrottleValue = SFMath.ValueWithMaxChange(currentThrottleValue, targetVolume, maxChangeSpeed * SFTime.gameplayDeltaTime);
		
		SetEngineAudioToPercentageAboveIdle(currentThrottleValue);
	}
	
	public void SetupForFullBurn()
	{
		thursterAudioState = SBPaddleThursterAudioState.FullBurn;
		throttleTargetValue = 1f;
		SetThursterAudioEnabled(true);
	}

	public void SetupForGameplayIdleImpulse()
	{
		thursterAudioState = SBPaddleThursterAudioState.GameplayIdle;
		
		SetThursterAudioEnabled(true);
	}
	
	public void SetupForNavigationIdleImpulse()
	{
		thursterAudioState = SBPaddleThursterAudioState.NavigationIdle;
		throttleTargetValue = 0f;

		SetThursterAudioEnabled(true);
	}
	
	public void SetupForBeingDestroyed()
	{
		// Being destroyed reuses navigation idle, which resets the target to 0 while the audio
		// keeps playing.
		SetupForNavigationIdleImpulse();
	}
	
	public void SetupForDestroyed()
	{
		thursterAudioState = SBPaddleThursterAudioState.Destroyed;
		
		// Update still runs after this, but the disabled sources stay silent.
		SetThursterAudioEnabled(false);
	}
	
	public void SetExternalIdleUpPercentage(float percentage)
	{
		// Only the target changes; in gameplay idle it is overwritten on the next frame by the
		// movement check.
		throttleTargetValue = percentage;
	} 
	
	public void SetThrottlePercentageDirect(float percentage)
	{
		// Setting both values skips the smoothing, so the change takes effect in this frame.
		currentThrottleValue = throttleTargetValue = percentage;
	}
	
	private void SetThursterAudioEnabled(bool toEnable)
	{
		ThursterDronePulseAudio.enabled = toEnable;
		ThursterRocketBurnAudio.enabled = toEnable;
	}

	private void SetEngineAudioToPercentageAboveIdle(float percentage)
	{
		percentage = Mathf.Clamp01(percentage);

		// Pitch runs from 0.6 at 0 to 3 at 1; at 0.125 it is 0.6 + 2.4 × 0.125 = 0.9, before
		// PitchMultiplier is applied.
		ThursterDronePulseAudio.pitch = Mathf.Lerp(0.6f, 3f, percentage) * PitchMultiplier;
		ThursterRocketBurnAudio.pitch = Mathf.Lerp(0.6f, 3f, percentage) * PitchMultiplier;
		
        // Volume rises from lowIdleVolume at 0 to full at throttleForIdle; at 0.0625 with 0.125
        // the scaler is 0.6 + 0.5 × 0.4 = 0.8.
        float idleAdditionalScaler = Mathf.Clamp01(percentage / throttleForIdle);
        float audioScaler = lowIdleVolume + idleAdditionalScaler * (1f - lowIdleVolume);
		
		ThursterDronePulseAudio.volume = dronePulseVolume * audioScaler;
		ThursterRocketBurnAudio.volume = thursterRocketVolume * audioScaler; 
	}
}
