/*
 * Runs a warp transition to the galaxy map. The main camera rises and rotates, while one animated
 * percentage drives the star-warp and fog emitters, widens both cameras' field of view and fades
 * to the galaxy skybox. SetupTransitionWithCameras must run first: it stores the controllers,
 * records the start pose and swaps in a blendable skybox. StartTransition resets every effect to
 * zero and starts the coroutine. After the launch, that coroutine narrows the view back to 60 and
 * stops the emitters, and Update logs how long the remaining particles take to die out.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class SBExpGalaxyWarpEffectController : MonoBehaviour
{
	SBMainCameraController MainCameraController;
	SF3DUICameraController UICameraController;
	public ParticleSystem WarpEmitter;
	public ParticleSystem SpaceFogEmitter;
	
	Vector3 camStartFromPos;
	Quaternion camStartFromRot;
	
	public float postAnimationDuration = 0.2f;
	public float launchUpDuration = 1f;
	public float launchUpRotateDurationPercentage = 0.95f;
	public float launchUpDistance = 305.8f;
	public float maxFieldOfView = 173.11f;
	
	/// <summary>
	/// Looked up through the controller on every access, so it is only usable after
	/// SetupTransitionWithCameras.
	/// </summary>
	Camera MainCamera { get { return MainCameraController.GetComponent<Camera>(); } }
	public Camera UserInterfaceCamera { get { return UICameraController.GetComponent<Camera>(); } }
	
	void Start()
	{
		Debug.Log("won't work, need non single access to cameras");
	}
	
	public void SetupTransitionWithCameras(SBMainCameraController mainCameraController, SF3DUICameraController uiCameraController)
	{
		MainCameraController = mainCameraController;
		UICameraController = uiCameraController;
		
		// Every StartTransition puts the camera back to this pose, so repeated runs begin from the
		// same place.
		camStartFromPos = MainCamera.transform.position;
		camStartFromRot = MainCamera.transform.rotation;
		
		SetupSkyboxBlender();
		SetSkyboxBlendTo(0);
	}
	
	[ContextMenu("Start Transition")]
	void StartTransition()
	{
		SetSkyboxBlendTo(0);
		SetFieldOfViewToPercentage(0);
		SetParticleEmissionAnimationToPercentage(0);
		// The UI camera is parented to the main camera so it follows the rise and rotation.
		UserInterfaceCamera.transform.parent = MainCamera.transform;
		
		MainCamera.transform.position = camStartFromPos;
		MainCamera.transform.rotation = camStartFromRot;
		
		StartCoroutine(BeginFullTransitionAnimation());
	}
	
	IEnumerator BeginFullTransitionAnimation()
	{
		yield return SFTimeController.WaitForSeconds(.5f);
		
		// The position and rotation tweens start together; with defaults the rotation finishes at
		// 1 × 0.95 = 0.95 s, just before the rise ends.
		HOTween.To(
			MainCamera.transform,
			launchUpDuration,
			new TweenParms().Prop("position", camStartFromPos + new Vector3(0, launchUpDistance, 0)).Ease(EaseType.EaseInQuint));// easing animation type
		
		HOTween.To(
			MainCamera.transform,
			launchUpDuration * launchUpRotateDurationPercentage,
			new TweenParms().Prop("rotation", Quaternion.Euler(90, 0, 0)).Ease(EaseType.EaseInOutQuint));
		
		yield return SFTimeController.WaitForSeconds(0);
		
		// Emitters, field of view and skybox animate over the same duration as the launch.
		BeginParticlesAnimateIn(launchUpDuration);
		
		yield return SFTimeController.WaitForSeconds(launchUpDuration);
		
		// The view narrows back while the emitters stop emitting; emitterEndTime marks when the
		// emitters stopped, for the timing in Update.
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(postAnimationDuration, SetPostAnimationToPercentage));
		WarpEmitter.Stop();
		SpaceFogEmitter.Stop();
		
		emitterEndTime = Time.time;

		yield return SFTimeController.WaitForSeconds(postAnimationDuration);
	}

	/// <summary>
	/// Zero means no timing is in progress.
	/// </summary>
	float emitterEndTime = 0;

	void Update()
	{
		// Logs only once both emitters have no live particles, then resets to zero so the message
		// appears once per run.
		if (emitterEndTime > 0 && SpaceFogEmitter.particleCount == 0 && WarpEmitter.particleCount == 0)
		{
			SFDebug.LogCounted("Final end emission took " + (Time.time - emitterEndTime));
			emitterEndTime = 0;
		}
	}
	
	[ContextMenu("Animate Particles In")]
	void BeginParticlesAnimateIn(float duration = 1f)
	{
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(duration, SetParticleEmissionAnimationToPercentage));
	}
	
	void SetParticleEmissionAnimationToPercentage(float percentage)
	{
		// The warp emitter starts at 10% and is full by about 43%: (0.2 − 0.1) × 3 = 0.3. Fog
		// starts at 35% and is full at 100%: (0.675 − 0.35) / 0.65 = 0.5.
		SetStarWarpEmitterToPercentage(Mathf.Clamp01((percentage - 0.1f) * 3f));
		SetSpaceFogToPercentage(Mathf.Clamp01((percentage - 0.35f) / 0.65f));
		
		var easedPercentage = Mathf.Clamp01(percentage);
		// Ease-in makes the view widen slowly at first.
		easedPercentage = SFAnimatedValue.EasedPercentageForValueAndType(easedPercentage, SBEaseType.EaseInQuad);
		SetFieldOfViewToPercentage(easedPercentage);
		
		// The skybox only blends from 68% on: (0.84 − 0.68) / 0.32 = 0.5.
		SetSkyboxBlendTo(Mathf.Clamp01((percentage - 0.68f) / 0.32f));
	}
	
	void SetPostAnimationToPercentage(float percentage)
	{
		// The percentage is inverted, so the view runs from maxFieldOfView back to 60.
		var easedPercentage = Mathf.Clamp01(1f - percentage);
		easedPercentage = SFAnimatedValue.EasedPercentageForValueAndType(easedPercentage, SBEaseType.EaseInOutQuad);
		SetFieldOfViewToPercentage(easedPercentage);
	}
	
	void SetStarWarpEmitterToPercentage(float percentage)
	{
		// At zero the emitter is cleared and stopped, leaving no particles; any positive value
		// starts it if it is not playing.
		if (percentage == 0)
		{
			WarpEmitter.Clear();
			WarpEmitter.Stop();
		}
		else if (percentage > 0 && !WarpEmitter.isPlaying)
		{
			WarpEmitter.Play();
		}
		
		// Emission runs from 100 to 350 and playback speed from 0.35 to 1; the rate is set even
		// after a stop.
		WarpEmitter.SetEmissionRateSF(100 + 250 * percentage);
		WarpEmitter.playbackSpeed = 0.35f + 0.65f * percentage;
	}
	
	void SetSpaceFogToPercentage(float percentage)
	{		
		if (percentage == 0)
		{
			SpaceFogEmitter.Clear();
			SpaceFogEmitter.Stop();
		}
		else if (percentage > 0 && !SpaceFogEmitter.isPlaying)
		{
			SpaceFogEmitter.Play();
		}

		// Fog emission runs from 0 to 66.08, start size from 45 to 133 and playback speed from 1
		// to 10.
		SpaceFogEmitter.SetEmissionRateSF(66.08f * percentage);
		
		SpaceFogEmitter.startSize = 45 + 88 * percentage;
		SpaceFogEmitter.playbackSpeed = 1f + percentage * 9f;
	}

	void SetupSkyboxBlender()
	{
		// The current skybox becomes the "from" side of a blendable material whose other side is
		// the galaxy-map skybox; _Blend then sets the mix.
		RenderSettings.skybox = SBObjectCache.SharedInstance.NewSkyboxBlendableBetweenSkyboxes(RenderSettings.skybox, SBObjectCache.SharedInstance.SkyboxMaterialForGalaxyMap());
	}
	
	public void SetSkyboxBlendTo(float newValue)
	{
		RenderSettings.skybox.SetFloat("_Blend", newValue);
	}
	
	public void SetFieldOfViewToPercentage(float percentage)
	{
		// 0 maps to 60 and 1 maps to maxFieldOfView; with the default 173.11, 0.5 gives 60 + 0.5 ×
		// 113.11 = 116.555.
		SetFieldOfViewsTo(60 + percentage * (maxFieldOfView - 60));
	}
	
	public void SetFieldOfViewsTo(float newValue)
	{
		// Both cameras always get the same value, so the UI view stays matched to the scene.
		MainCamera.fieldOfView = newValue;
		UserInterfaceCamera.fieldOfView = newValue;
	}
}
