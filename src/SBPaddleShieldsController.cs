/*
 * Manages a pair of shield particle emitters and a forward light. The light fades toward 1.3 times
 * its authored intensity while the left emitter's emission is on, and fades to zero and
 * deactivates otherwise. A width percentage sets the start speed both emitters share. While the
 * ship is NearlyDestroyed, each emitter gets its own random damage bursts, which temporarily
 * override its start values and then restore the baselines captured from the left emitter in
 * Start. BlowOutShields scatters the live particles and can also turn emission off.
 */
using UnityEngine;


public class SBPaddleShieldsController : MonoBehaviour
{
	/// <summary>
	/// Reapplied only when the state returns to Undamaged, which undoes the random rates set by
	/// BlipEmitter.
	/// </summary>
	private const int kShieldEmissionRate = 300;
	
	public ParticleSystem LeftSheildEmitter;
	public ParticleSystem RightSheildEmitter;
	public Light ShieldForwardLight;
	
	private float shieldLightFullIntensity;
	private float currentShieldsStartSpeed;
	private float shieldsStartSize;
	private float shieldsStartLifetime;
	private Color shieldStartColor;
	private float nextLeftShieldDamageBlurp;
	private float nextRightShieldDamageBlurp;
	private SBShipDamageState shipDamageState;
	public SBPaddleLightingEffectsController lightingEffects { private get; set; }
	
	
	private void Start()
	{
		// The light starts dark and fades in to 1.3 times its authored intensity.
		shieldLightFullIntensity = ShieldForwardLight.intensity * 1.3f;
		ShieldForwardLight.intensity = 0f;
		
		shieldsStartSize = LeftSheildEmitter.startSize;
		shieldStartColor = LeftSheildEmitter.startColor;
		currentShieldsStartSpeed = LeftSheildEmitter.startSpeed;
		shieldsStartLifetime = LeftSheildEmitter.startLifetime;
		
		LeftSheildEmitter.transform.localRotation = Quaternion.Euler(0f, -90f, -90f);
		RightSheildEmitter.transform.localRotation = Quaternion.Euler(0f, 90f, 90f);
	}
	
	private void Update()
	{
		// Only the left emitter is checked, since SetEnableShieldEmission toggles both emitters
		// together. The light rises at 2 per second and falls at 0.5 per second; for a full
		// intensity of 1.3, that is 0.65 s up and 2.6 s down.
		if(LeftSheildEmitter.GetEmissionEnabledSF() == true && ShieldForwardLight.intensity < shieldLightFullIntensity)
		{
			float newShieldLightIntensity = SFMath.ValueWithMaxChange(ShieldForwardLight.intensity, shieldLightFullIntensity, 2f * SFTime.gameplayDeltaTime);
			ShieldForwardLight.intensity = newShieldLightIntensity;
		}
		else if(LeftSheildEmitter.GetEmissionEnabledSF() == false && ShieldForwardLight.intensity > 0f)
		{
			ShieldForwardLight.intensity = SFMath.ValueWithMaxChange(ShieldForwardLight.intensity, 0f, 0.5f * SFTime.gameplayDeltaTime);
		}
		
		if(ShieldForwardLight.intensity > 0f && ShieldForwardLight.gameObject.activeSelf == false)
		{
			ShieldForwardLight.gameObject.SetActive(true);
		}
		else if(ShieldForwardLight.intensity == 0f && ShieldForwardLight.gameObject.activeSelf == true)
		{
			ShieldForwardLight.gameObject.SetActive(false);
		}

		if(shipDamageState == SBShipDamageState.NearlyDestroyed)
		{
			// Both timers start at 0, so each emitter blips on the first NearlyDestroyed frame;
			// after that, each waits its own 0.6±0.3 s.
			if(nextLeftShieldDamageBlurp - SFTime.gameplayTime <= 0)
			{
				nextLeftShieldDamageBlurp = SFTime.gameplayTime + SFMath.RandomFromValueWithDeviation(0.6f, 0.3f);
				BlipEmitter(LeftSheildEmitter);
			}
			
			if(nextRightShieldDamageBlurp - SFTime.gameplayTime <= 0)
			{
				nextRightShieldDamageBlurp = SFTime.gameplayTime + SFMath.RandomFromValueWithDeviation(0.6f, 0.3f);
				BlipEmitter(RightSheildEmitter);
			}
		}
	}
	
	
	public void SetToDamagedState(SBShipDamageState damagedState)
	{
		shipDamageState = damagedState;
		if(damagedState == SBShipDamageState.Undamaged)
		{
			LeftSheildEmitter.SetEmissionRateSF(kShieldEmissionRate);
			RightSheildEmitter.SetEmissionRateSF(kShieldEmissionRate);
		}
	}
	
	
	private void BlipEmitter(ParticleSystem emitterToBlip)
	{
		// Only an emitter that is playing and has emission enabled is blipped, so disabled shields
		// stay dark.
		if(emitterToBlip.isPlaying == true && emitterToBlip.GetEmissionEnabledSF())
		{
			// A burst of about 25±10 particles is emitted with randomized start values, and then
			// the baselines are restored. The random emission rate and the 1.5 playback speed stay
			// in effect afterward.
			emitterToBlip.SetEmissionRateSF((int)SFMath.RandomWithinRange(50, 300));
			emitterToBlip.startColor = new Color(1f, (150/255f), (103/255f), (200/255f));
			emitterToBlip.startSpeed = SFMath.RandomWithinRange(currentShieldsStartSpeed - 0.5f, currentShieldsStartSpeed - 1.5f);
			emitterToBlip.startSize = SFMath.RandomWithinRange(shieldsStartSize, shieldsStartSize * 2f);
			emitterToBlip.startLifetime = SFMath.RandomFromValueWithDeviation(shieldsStartLifetime * 0.6f, (shieldsStartLifetime * 0.2f));
			emitterToBlip.Emit((int)SFMath.RandomFromValueWithDeviation(25, 10));
			emitterToBlip.Play();
			emitterToBlip.startLifetime = shieldsStartLifetime;
			emitterToBlip.startSize = shieldsStartSize;
			emitterToBlip.startSpeed = currentShieldsStartSpeed;
			emitterToBlip.startColor = shieldStartColor;
			emitterToBlip.playbackSpeed = 1.5f;
		}
	}

	public void SetEnableShieldEmission(bool enableEmission)
	{
		LeftSheildEmitter.SetEmissionEnabledSF(enableEmission);
		RightSheildEmitter.SetEmissionEnabledSF(enableEmission);
	}
	
	public void SetShieldToPercentageWidth(float widthPercentage)
	{
		//NOTE: why 3.55f?  Because that was what it was at 100% size and it made the "shrink" at 100% look like nothing was happening.
		currentShieldsStartSpeed = -3.55f - (2.76f * (widthPercentage-1f));
		
		// The start speed is linear in width; for example, width 1 gives -3.55, width 0.5 gives
		// -2.17 and width 1.5 gives -4.93.
		LeftSheildEmitter.startSpeed = RightSheildEmitter.startSpeed = currentShieldsStartSpeed;
	}
	
	public void BlowOutShields(bool andCeaseEmission)
	{
		BlowOutShieldEmitter(LeftSheildEmitter);
		BlowOutShieldEmitter(RightSheildEmitter);
		
		if(andCeaseEmission == true)
		{
			SetEnableShieldEmission(false);	
		}
	}
	
	private void BlowOutShieldEmitter(ParticleSystem shieldEmitter)
	{
		
		// The array is sized to the current count, and only the number GetParticles reports is
		// changed and written back.
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[shieldEmitter.particleCount];
		int count = shieldEmitter.GetParticles(particles);
		if(count != particles.Length)
		{
			SFDebug.LogWarning("count mismatch!, " + count + " vs " + particles.Length);
		}
		
		for(int i = 0; i < count; i++)
		{
			// Each live particle gets an added downward y velocity of about -5±2 and a random
			// sideways z velocity of up to ±2. Its remaining lifetime is set to 1 s, so the
			// particles scatter and vanish.
			particles[i].velocity += new Vector3(0f, SFMath.RandomFromValueWithDeviation(-5f, 2f), SFMath.RandomNegToPos(2f));
			particles[i].lifetime = 1f;
		}
		
		shieldEmitter.SetParticles(particles, count);
	}

	public void ChangeToMultiplayerVisuals()
	{
		Color shieldColor = LeftSheildEmitter.startColor;
		shieldColor.a = 0.25f;
		LeftSheildEmitter.startColor = shieldColor;
		RightSheildEmitter.startColor = shieldColor;
		// Updating the baseline means the restore after each blip keeps the reduced alpha.
		shieldStartColor = shieldColor;
	}
}
