/*
 * Drives a meteor built from three particle emitters. It scales their size, speed and emission
 * from captured starting values, and places the meteor so it reaches a target point at a target
 * gameplay time. Each frame it moves forward at the vector's speed, spins the center emitter and
 * raises trail emission near the target time. An optional coroutine sets Doppler pitch and
 * distance-based volume on the assigned audio sources, and WillBeDestroyedWithinDelay schedules a
 * fade of that audio. Until SetupForLocationTiming runs, Update uses speed 80 and targetTime 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBMeteorVisualController : SBVisualEffectObjectController {

	//Assignable
	public ParticleSystem CenterEmitter;
	public ParticleSystem TrailEmitter;
	public ParticleSystem GlowEmitter;
	/// <summary>
	/// When true, Update overwrites the trail emission rate every frame, so the rate set by
	/// SetSizeScale holds only while this is off.
	/// </summary>
	public bool IncreaseEmissionNearTargetPoint = true;

	public ProFlare FlareEffect;

	//Members
	private float targetTime;
	private Vector3 cubeRotation;
	private float speed = 80f;

	//Enabling
	public override void EnableVisual() {
		CenterEmitter.Play();
		TrailEmitter.Play();
		GlowEmitter.Play();
	}

	public override void DisableVisual() {
		CenterEmitter.Stop();
		TrailEmitter.Stop();
		GlowEmitter.Stop();
	}

	public void StopMovement() {
		stopMovement = true;
	}

	//Lifecycle
	private void Start () {
		// The spin axis is picked once per instance; Update turns the center emitter around it at
		// 600 degrees per gameplay second.
		cubeRotation = Random.onUnitSphere;
	}

	/// <summary>
	/// Baseline values for each emitter. SetSizeScale multiplies from these, so repeated calls do
	/// not compound.
	/// </summary>
	private struct SBStoredSubEmitterAttributes {
		public float startSize;
		public float startSpeed;
		public float startEmission;
		public int startMaxParticles;
	}

	//Size Scale
	public float emissionScalar = 1f;
	public Vector3 SizeScale() {
		return transform.localScale;
	}
	
	/// <summary>
	/// Static, so every meteor shares it. The first SetSizeScale call on any instance captures that
	/// instance's emitter values, and all later instances scale from them. Slot order is center,
	/// trail, glow.
	/// </summary>
	static SBStoredSubEmitterAttributes[] _startingEmitterAttributes;
	public void SetSizeScale(float newScale, float playbackSpeed = 1, bool forceHighestQuality = false) {
		if (_startingEmitterAttributes == null) {
			_startingEmitterAttributes = new SBStoredSubEmitterAttributes[3];
			_startingEmitterAttributes[0].startSize = CenterEmitter.startSize;
			_startingEmitterAttributes[0].startSpeed = CenterEmitter.startSpeed;
			_startingEmitterAttributes[0].startMaxParticles = CenterEmitter.maxParticles;
			_startingEmitterAttributes[0].startEmission = CenterEmitter.GetEmissionRateSF();
			
			_startingEmitterAttributes[1].startSize = TrailEmitter.startSize;
			_startingEmitterAttributes[1].startSpeed = TrailEmitter.startSpeed;
			_startingEmitterAttributes[1].startMaxParticles = TrailEmitter.maxParticles;
			_startingEmitterAttributes[1].startEmission = TrailEmitter.GetEmissionRateSF();
			
			_startingEmitterAttributes[2].startSize = GlowEmitter.startSize;
			_startingEmitterAttributes[2].startSpeed = GlowEmitter.startSpeed;
			_startingEmitterAttributes[2].startMaxParticles = GlowEmitter.maxParticles;
			_startingEmitterAttributes[2].startEmission = GlowEmitter.GetEmissionRateSF();
		}
		
		transform.localScale = Vector3.one * newScale;
		
		
		//Set the Emitter Attributes
		emissionScalar = 1;
		float sizeScalar = 1;
		int maxParticleScalar = 1;

		//Force lower quality
		if (!forceHighestQuality && SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone5_GenOrEquiv) && SBSettingsController.GraphicsLevelSetting() != SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify) {
			emissionScalar /= 8;
			sizeScalar *= 2;
			maxParticleScalar = 2;
			// Caps the size of trail particles on this path. The normal path never resets the cap,
			// so it stays on this renderer.
			TrailEmitter.GetComponent<ParticleSystemRenderer>().maxParticleSize = 7 / 1000f;
		}
		
		// Example: newScale 2 with a captured start size of 0.5 gives 1.0. On the reduced path
		// sizeScalar 2 makes it 2.0, emission drops to one eighth, and a trail cap of 1000 becomes
		// 500 by integer division.
		CenterEmitter.startSize = _startingEmitterAttributes[0].startSize * newScale * sizeScalar;
		CenterEmitter.startSpeed = _startingEmitterAttributes[0].startSpeed * newScale;
		// Only the trail's particle cap is divided; the center and glow emitters keep their
		// captured caps.
		CenterEmitter.maxParticles = _startingEmitterAttributes[0].startMaxParticles;
		CenterEmitter.SetEmissionRateSF( _startingEmitterAttributes[0].startEmission * emissionScalar);
		CenterEmitter.playbackSpeed = playbackSpeed;
		
		TrailEmitter.startSize = _startingEmitterAttributes[1].startSize * newScale * sizeScalar;
		TrailEmitter.startSpeed = _startingEmitterAttributes[1].startSpeed * newScale;
		TrailEmitter.maxParticles = _startingEmitterAttributes[1].startMaxParticles / maxParticleScalar;
		TrailEmitter.SetEmissionRateSF( _startingEmitterAttributes[1].startEmission * emissionScalar);
		TrailEmitter.playbackSpeed = playbackSpeed;
		
		GlowEmitter.startSize = _startingEmitterAttributes[2].startSize * newScale * sizeScalar;
		GlowEmitter.startSpeed = _startingEmitterAttributes[2].startSpeed * newScale;
		GlowEmitter.maxParticles = _startingEmitterAttributes[2].startMaxParticles;
		GlowEmitter.SetEmissionRateSF( _startingEmitterAttributes[2].startEmission * emissionScalar);
		GlowEmitter.playbackSpeed = playbackSpeed;
		
		// Re-enables the component so Update runs movement and emission again.
		enabled = true;
	}

	//Time Setup
	public void SetupForLocationTiming(Vector3 targetPos, float targetTimeIn, Vector3 vector) {
		//Set Target Info
		targetTime = targetTimeIn;
		
		//Place It
		float timeFromTarget = targetTime - SFTime.gameplayTime;
		// Backs the meteor up along the vector by the remaining time. With target time 10, now 8
		// and vector (0,0,40), it starts 80 units before the target and covers that distance in 2
		// seconds at speed 40. A negative remaining time places it past the target.
		transform.localPosition = targetPos + (-timeFromTarget * vector);
		
		//Make Sure it's looking at the target
		if (transform.parent != null) {
			// targetPos is local to the parent, so it is converted to world space before LookAt.
			// This points the local forward axis, which Update moves along, at the target.
			transform.LookAt(SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(targetPos, transform.parent));
		} else {
			transform.LookAt(targetPos);
		}

		// Speed is the vector's length; the direction of travel comes from the LookAt above.
		speed = vector.magnitude;
	}

	public void SetColor(Color rgbColor) {
		// Center and trail are opaque and glow gets half alpha. CurrentMainColor reads back the
		// center color.
		CenterEmitter.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, 1f);
		TrailEmitter.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, 1f);
		GlowEmitter.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, 0.5f);
	}
	public Color CurrentMainColor() {
		return CenterEmitter.startColor;
	}

	public float Speed() {
		return speed;
	}

	private bool stopMovement;

	//Lifecyle
	private void Update() {
		//Move us forward
		if (!stopMovement) {
			// Moves along the meteor's own forward axis, scaled by gameplay delta time rather than
			// Unity's frame time.
			transform.Translate(0f, 0f, SFTime.gameplayDeltaTime * speed, Space.Self);
		}
		
		//Spin the Cubes
		CenterEmitter.transform.Rotate(cubeRotation, SFTime.gameplayDeltaTime * 600f);
		
		if (IncreaseEmissionNearTargetPoint) {
			float timeFromTarget = targetTime - SFTime.gameplayTime;
			// This local shadows the field of the same name. The rate peaks at the target time:
			// 0.25 s away gives 0.75 and a base of 875, and a second or more away gives 500, each
			// times the field emissionScalar.
			float emissionScalar = 1f - Mathf.Clamp01(Mathf.Abs(timeFromTarget));
			TrailEmitter.SetEmissionRateSF( (500 + (emissionScalar * 500)) * this.emissionScalar);
		}
	}

	public SFTimeType dopplerTimeType = SFTimeType.Gameplay;
	public float dopplerMediumVelocity = 50f;
	public float dopplerPitchOffset = 1f;
	public float dopplerMinimumPitch = 0.5f;
	public float dopplerVolumeDistance = 300f;
	public float dopplerVolumeScalar = 3f;
	public AudioSource[] audioSources;
	/// <summary>
	/// Starts every assigned source muted, so the coroutine can raise the volume as the distance
	/// shrinks.
	/// </summary>
	public void BeginDopplerAudio() {
		for (int i = 0; i < audioSources.Length; i++) {
			audioSources[i].volume = 0;
			audioSources[i].enabled = true;
			audioSources[i].Play();
		}
		
		StartCoroutine(co_ManageDopplerAudio());
	}

	IEnumerator co_ManageDopplerAudio() {

		// Inspector values are copied once, so edits made during flight don't change this run.
		float dopplerMediumVel = dopplerMediumVelocity;
		float dopplerPitchOffsetVal = dopplerPitchOffset;
		float dopplerMinPitch = dopplerMinimumPitch;
		float dopplerMaxDist = dopplerVolumeDistance;
		float dopplerVolScalar = dopplerVolumeScalar;

		Transform observerTransform = Camera.main.transform;
		SBMeteorVisualController meteorController = this;
		Vector3 meteorStartPosition = meteorController.transform.position;
		// Time elapsed from this point feeds both the predicted position and the one-second volume
		// ramp.
		float startTime = dopplerTimeType.time();
		
		Vector3 priorCameraPos = observerTransform.position;
		
		while (meteorController != null) {
			transform.position = meteorController.transform.position;

			// The observer position is smoothed toward the camera rather than used raw; after the
			// yield, the same smoothing uses a frame-rate independent factor.
			priorCameraPos = Vector3.Lerp(priorCameraPos, observerTransform.position, 0.2f);
			// The meteor position is predicted from the start point, speed, current forward axis
			// and elapsed time, not read from the transform.
			Vector3 priorMeteorPos = meteorStartPosition + (meteorController.Speed() * meteorController.transform.forward * (dopplerTimeType.time() - startTime));		
			float dist = Vector3.Distance(priorCameraPos, priorMeteorPos);

			// Waiting one frame lets the second distance be compared with this one.
			yield return null;

			if (meteorController != null) {
				priorCameraPos = Vector3.Lerp(priorCameraPos, observerTransform.position, SFTimeController.FrameRateIndependentLerpValue(0.2f, SFTimeType.Gameplay));
				priorMeteorPos = meteorStartPosition + (meteorController.Speed() * meteorController.transform.forward * (dopplerTimeType.time() - startTime));
				float newDist = Vector3.Distance(priorCameraPos, priorMeteorPos);

				//Modify Pitch by velocity
				float deltaDist = dist - newDist;
				// Delta time is clamped to 0.0001 to 0.1, so a zero or very long frame cannot make
				// the speed estimate explode.
				float timeDeltaVal = Mathf.Clamp(dopplerTimeType.deltaTime(), 0.0001f, 0.1f);
				// Closing speed is positive while approaching. Example: 1 unit closer over 0.02 s
				// gives about 37.9. With medium velocity 50 the scalar is 1.76, plus offset 1
				// gives 2.76, which is then clamped between the minimum pitch and 10.
				float deltaV = (deltaDist) / (1.32f * timeDeltaVal);
				float dopplerS = DopplerScalar(deltaV, dopplerMediumVel) + dopplerPitchOffsetVal;

				// Volume ramps from 0 to full over the first second after the coroutine starts.
				float startTimeVolumeScalar = Mathf.Clamp01((dopplerTimeType.time() - startTime) * (1f));
				// Sources 0 and 1 use the configurable distance and scalar; the rest use a fixed
				// 180 units and a scalar of 1. Volume is squared closeness times the scalar,
				// clamped: a distance of 150 out of 300 gives 0.25 times 3, which is 0.75 before
				// the ramp.
				for (int i = 0; i < audioSources.Length; i++) {
					float newTargetPitch = Mathf.Clamp(dopplerS, dopplerMinPitch, 10f);
					audioSources[i].pitch = newTargetPitch;
					
					//Volume control
					audioSources[i].volume = startTimeVolumeScalar * Mathf.Clamp01(Mathf.Pow(Mathf.Clamp01(1f - (newDist/(i < 2 ? dopplerMaxDist : 180f))), 2f) * (i < 2 ? dopplerVolScalar : 1f) ); 
					
					//End Event
					if (willEndTime != 0) {
						// willEndTime stays 0 until WillBeDestroyedWithinDelay runs. After that,
						// volume falls linearly and reaches 0 at willEndTime.
						audioSources[i].volume *= (willEndTime - dopplerTimeType.time()) / willEndDuration;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns 1 at zero closing speed, 2 when closing at the medium velocity, and below 1 when
	/// receding.
	/// </summary>
	private float DopplerScalar(float deltaRelativeVelocity, float speedThroughMedium) {		
		return (1 + deltaRelativeVelocity/speedThroughMedium);
	}
	
	//Deletion
	private float willEndTime;
	private float willEndDuration;
	/// <summary>
	/// The fade lasts 90% of the delay, so audio is silent before destruction; a 2 s delay fades
	/// over 1.8 s.
	/// </summary>
	public override void WillBeDestroyedWithinDelay(float delay) {
		delay *= 0.9f;
		willEndDuration = delay;
		willEndTime = dopplerTimeType.time() + delay;
	}
	
	/// <summary>
	/// Hands the flare, if one is assigned, back to the shared object cache.
	/// </summary>
	private void OnDestroy() {
		if (FlareEffect != null) {
			SBObjectCache.SharedInstance.RecycleNearbyMeteorFlareEffect(FlareEffect);
		}
	}
}
