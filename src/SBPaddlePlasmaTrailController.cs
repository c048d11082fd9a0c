/*
 * Drives a ship's exhaust particle effects: an animated burn strength scales a set of plasma trail
 * emitters, percentages set the idle and warp emitters, and damage states trigger repeated trail
 * "blips". BeginPlasmaBurn and FadeAwayPlasmaBurn create an animated value that Update advances;
 * on each step it calls UpdatePlasmaBurnToPercentage, which applies the strength and stores it in
 * currentBurnStrengthPercentage. While the ship is NearlyDestroyed or Destroyed, Update starts a
 * blip coroutine at random intervals. Each blip overrides trail rates and colors, then restores
 * them from the stored strength and the start colors captured in Start.
 */
using UnityEngine;
using System.Collections;

public class SBPaddlePlasmaTrailController : MonoBehaviour
{
	
	public ParticleSystem IdleEmitter;
	public ParticleSystem IdleDamagedEmitter;
	public ParticleSystem IdleDamagedSmokeEmitter;
	public ParticleSystem FireEmitter;
	public ParticleSystem GlowEmitter;
	public ParticleSystem SparkEmitter;
	public ParticleSystem WarpStarterEmitter;
	public ParticleSystem WarpTrailEmitter;
	
	public SFParticleSystemSet PlasmaTrailEmittersSet;
	
	
	/// <summary>
	/// Null when no burn animation is running; each begin or fade call replaces it, and a stop call
	/// or the end callback clears it.
	/// </summary>
	private SFAnimatedValueDelegated plasmaBurnAnimationVals;
	private float currentBurnStrengthPercentage;
	private GameObject MainTrailHolder;
	private Color fireStartColor;
	private Color glowStartColor;
	private Color sparkStartColor;
	private Vector3 lastMainTrailPosition;
	private float nextTrailBlipTime;
	private Coroutine blipCoroutine;
	private SBShipDamageState shipDamageState;
	
	
	private void Start()
	{
		// A holder set 0.12 units back along local z now parents the fire, glow and spark
		// emitters.
		MainTrailHolder						=	new GameObject("MainTrailHolder");
		MainTrailHolder.transform.parent	=	this.transform;
		MainTrailHolder.transform.localRotation=	Quaternion.identity;
		MainTrailHolder.transform.localPosition = new Vector3(0f, 0f, -0.12f);
		
		FireEmitter.transform.parent		=	MainTrailHolder.transform;
		GlowEmitter.transform.parent		=	MainTrailHolder.transform;
		SparkEmitter.transform.parent		=	MainTrailHolder.transform;
		
		
		// These colors are what EndTrailBlipEffect restores after a blip recolors the emitters.
		fireStartColor	=	FireEmitter.startColor;
		glowStartColor	=	GlowEmitter.startColor;
		sparkStartColor	=	SparkEmitter.startColor;
		
		// The damage emitters start stopped, so they only run during a blip.
		IdleDamagedEmitter.Stop();
		IdleDamagedSmokeEmitter.Stop();
	}
	
	private void Update()
	{
		
		if(plasmaBurnAnimationVals != null)
		{
			// Advancing the animation here is what produces the per-frame
			// UpdatePlasmaBurnToPercentage callbacks.
			plasmaBurnAnimationVals.Update();
		}
		
		if(shipDamageState == SBShipDamageState.NearlyDestroyed || shipDamageState == SBShipDamageState.Destroyed)
		{
			// nextTrailBlipTime starts at 0, so the first blip fires on the first damaged frame.
			if(nextTrailBlipTime - SFTime.gameplayTime <= 0)
			{
				// The interval depends on state: 0.6–1.2 s when destroyed, 0.25–0.6 s when not
				// burning, and 0.3–1.0 s while burning.
				if(shipDamageState == SBShipDamageState.Destroyed)
				{
					nextTrailBlipTime = SFTime.gameplayTime + SFMath.RandomWithinRange(0.6f, 1.2f);
				}
				else if(currentBurnStrengthPercentage <= 0)
				{
					nextTrailBlipTime = SFTime.gameplayTime + SFMath.RandomWithinRange(0.25f, 0.6f);
				}
				else
				{
					nextTrailBlipTime = SFTime.gameplayTime + SFMath.RandomWithinRange(0.3f, 1.0f);
				}
				
				// A running blip is cut short rather than overlapped; the new blip's own final
				// step does the restoring.
				if(blipCoroutine != null)
				{
					StopCoroutine(blipCoroutine);
				}
				blipCoroutine = StartCoroutine(co_DoTrailBlipEffect());
			}
		}
	}
	
	public void SetToDamagedState(SBShipDamageState damagedState)
	{
		shipDamageState = damagedState;
		if(damagedState == SBShipDamageState.Undamaged)
		{
			// A stopped coroutine never reaches its final restore step, so the restore is called
			// here. blipCoroutine is never set back to null, so this runs whenever any blip has
			// started before.
			if(blipCoroutine != null)
			{
				StopCoroutine(blipCoroutine);
				EndTrailBlipEffect();
			}
		}
	}
	
	
	/// <summary>
	/// The timeline is: trail cut to 0, wait 0.035 s, burst, wait 0.15 s, cut to 0, wait 0.035 s,
	/// restore. That is about 0.22 s in all.
	/// </summary>
	private IEnumerator co_DoTrailBlipEffect()
	{
		
		SetPlasmaTrailToPercentage(0f);
		yield return SFTimeController.WaitForSeconds(0.035f);
		
		
		// At full burn, the trail jumps to 150% with recolored emitters and local-space smoke.
		// Otherwise the damaged idle emitter plays and the smoke is left in world space.
		if(currentBurnStrengthPercentage >= 1f)
		{
			IdleDamagedSmokeEmitter.SetEmissionRateSF(40f);
			IdleDamagedSmokeEmitter.startSpeed = 2.6f;
			IdleDamagedSmokeEmitter.simulationSpace = ParticleSystemSimulationSpace.Local;
			FireEmitter.startColor = new Color(1f, 0.3226504f, 43f/255);
			GlowEmitter.startColor = new Color(1f, 0.3226504f, 43f/255);
			SparkEmitter.startColor = new Color(1f, 0.3226504f, 43f/255);
			SetPlasmaTrailToPercentage(1.5f);
		}
		else
		{
			IdleDamagedSmokeEmitter.SetEmissionRateSF(20f);
			IdleDamagedSmokeEmitter.startSpeed = 1.3f;
			IdleDamagedSmokeEmitter.simulationSpace = ParticleSystemSimulationSpace.World;
			IdleDamagedEmitter.playbackSpeed = 0.46f;
			IdleDamagedEmitter.Play();
		}
		IdleDamagedSmokeEmitter.Play();
		
		
		yield return SFTimeController.WaitForSeconds(0.15f);
		SetPlasmaTrailToPercentage(0f);
		yield return SFTimeController.WaitForSeconds(0.035f);
		
		EndTrailBlipEffect();
	}
	
	private void EndTrailBlipEffect()
	{
		IdleDamagedSmokeEmitter.Stop();
		IdleDamagedEmitter.Stop();
		FireEmitter.startColor = fireStartColor;
		GlowEmitter.startColor = glowStartColor;
		SparkEmitter.startColor = sparkStartColor;
		// While a burn animation is running, its callbacks also set the trail every frame and
		// overwrite the blip's values.
		SetPlasmaTrailToPercentage(currentBurnStrengthPercentage);
	}
	
	
	private void Log(string logString)
	{
	}
	
	public void BeginPlasmaBurn()
	{
		Log("BeginPlasmaBurn");

		// Ramps from the current strength to 1 over 0.25 s, so a call made mid-fade continues from
		// the level the fade had reached.
		plasmaBurnAnimationVals = new SFAnimatedValueDelegated(currentBurnStrengthPercentage, 1f, 0.25f, UpdatePlasmaBurnToPercentage);
		plasmaBurnAnimationVals.didUpdateToEndValueDelegateMethod = PlasmaBurnAnimatedValsEnded;
	}
	
	public void FadeAwayPlasmaBurn()
	{
		Log("FadeAwayPlasmaBurn");
		
		// Fades to 0 over 1.25 s with a sine ease-out.
		plasmaBurnAnimationVals = new SFAnimatedValueDelegated(currentBurnStrengthPercentage, 0f, 1.25f, SBEaseType.EaseOutSine, UpdatePlasmaBurnToPercentage);
		plasmaBurnAnimationVals.didUpdateToEndValueDelegateMethod = PlasmaBurnAnimatedValsEnded;
	}
	
	public void StopPlasmaBurn()
	{
		Log("StopPlasmaBurn");
		
		// The animation is cleared first so that no later callback overrides the zero.
		plasmaBurnAnimationVals = null;
		UpdatePlasmaBurnToPercentage(0f);
	}
	
	public void EnableIdleEmitters()
	{
		IdleEmitter.SetEmissionEnabledSF(true);
	}
	
	public void StopAllEmitters()
	{
		Log("StopAllEmitters");
		
		plasmaBurnAnimationVals = null;
		UpdatePlasmaBurnToPercentage(0f);
		IdleEmitter.SetEmissionEnabledSF(false);
	}
	
	/// <summary>
	/// Serves as the animation's per-step delegate and is also called directly by the stop methods.
	/// </summary>
	public void UpdatePlasmaBurnToPercentage(float percentage)
	{
		SetPlasmaTrailToPercentage(percentage);
		currentBurnStrengthPercentage = percentage;
	}

	
	private void SetPlasmaTrailToPercentage(float percentage)
	{
		PlasmaTrailEmittersSet.SetEmissionRatesToPercentage(percentage);
		PlasmaTrailEmittersSet.SetStartSpeedsToPercentage(percentage);
	}

	public void PlasmaBurnAnimatedValsEnded()
	{
		Log("PlasmaBurnAnimatedValsEnded");
		plasmaBurnAnimationVals = null;
	}
	
	public void ChangeToMultiplayerVisuals()
	{
		PlasmaTrailEmittersSet.SetAllEmittersToAlpha(0.25f);
		// The stored start colors take the same alpha, so the restore after a blip keeps the
		// transparency.
		fireStartColor.a = glowStartColor.a = sparkStartColor.a = 0.25f;
	}
	
	public void SetIdleUpToPecentage( float percentage )
	{
		// Both values are linear; for example, 0 gives speed 1.5 and rate 600, and 1 gives speed
		// 3.0 and rate 1400.
		IdleEmitter.startSpeed = 1.5f + (percentage * 1.5f);
		IdleEmitter.SetEmissionRateSF(600 + (percentage * 800f));
	}
	
	public void SetWarpStarterEmitterToPercentage(float percentage)
	{
		// Play and Stop are called only on transitions. Rate, size and playback speed scale
		// linearly; for example, 0.5 gives rate 225, size 0.25 and playback 1.335.
		if(percentage > 0f && WarpStarterEmitter.isPlaying == false)
		{
			WarpStarterEmitter.Play();
		}
		else if(percentage == 0f && WarpStarterEmitter.isPlaying == true)
		{
			WarpStarterEmitter.Stop();
		}
		
		WarpStarterEmitter.SetEmissionRateSF(50f + (percentage * 350f));

		WarpStarterEmitter.startSize = 0.2f + (percentage * 0.1f);
		WarpStarterEmitter.playbackSpeed = 1f + (percentage * 0.67f);
	}
	
	public void BeginWarpTrail()
	{
		// While the warp trail plays, the starter's start speed is -3; EndWarpTrail stops the
		// starter through percentage 0 and sets the speed back to -1.
		WarpStarterEmitter.startSpeed = -3f;
		WarpTrailEmitter.Play();
	}
	
	public void EndWarpTrail()
	{
		this.SetWarpStarterEmitterToPercentage(0);
		WarpStarterEmitter.startSpeed = -1f;
		WarpTrailEmitter.Stop();
	}
	
	
	
	
}
