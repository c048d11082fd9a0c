/*
 * Animates the camera, particle, skybox and field-of-view changes that carry the player from the
 * game scene into the galaxy map and back again. The public StartTransition caches the cameras and
 * skybox and builds the galaxy map controller. A coroutine then runs timed phases (launch up,
 * readiness, final switch) using HOTween tweens plus SFAnimatedValueDelegated values that Update
 * advances in real time. StartReverseTransition plays the same phases backwards, can warp to
 * WarpToInfo, restores lighting, skybox and camera parent, and then destroys the galaxy map and
 * this object. The reverse methods use fields that only StartTransition sets, so it must run
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class SBWarpGalaxyMapTransitionController : SFUnityMonoBehaviour
{
	/// <summary>
	/// Set in SetupTransitionWithCameras; every camera, audio and lighting step goes through it.
	/// </summary>
	[HideInInspector]
	private SBMainCameraController MainCameraController;
	
	private SF3DUICameraController UICameraController;
	
	private SBGameInstanceContext gameContext;
	
	/// <summary>
	/// Drives the launch streaks through SetStarWarpEmitterToPercentage; on the reverse it stops
	/// emitting and its object is deactivated.
	/// </summary>
	public ParticleSystem WarpEmitter;
	/// <summary>
	/// Played at the start of the reverse and stopped 30% of launchUpDuration into the camera's
	/// return move.
	/// </summary>
	public ParticleSystem WarpDownEmitter;
	public ParticleSystem SpaceFogEmitter;
	
	/// <summary>
	/// Captured once at setup; the reverse tween brings the camera back to this position.
	/// </summary>
	private Vector3 camStartFromPos;
	private Quaternion camStartFromRot;
	
	/// <summary>
	/// Start position moved along the camera's up axis by launchUpDistance; the reverse snaps the
	/// camera here before tweening down.
	/// </summary>
	private Vector3 camLaunchEndPos;
	private Quaternion camLaunchEndRot;
	
	/// <summary>
	/// Forward timing is the delegate's delay plus 0.05 s, then 1.25 s launch, 0.05 s readiness and
	/// 0.25 s final switch.
	/// </summary>
	private float launchUpDuration = 1.25f;
	private float postAnimationDuration = 0.05f;
	private float finalSwitchAnimationDuration = 0.25f;
	
	/// <summary>
	/// Used only for the rotation tweens, which run only when useMainCamLookAtTechnique is false.
	/// </summary>
	public float launchUpRotateDurationPercentage = 0.95f;
	public float launchUpDistance = 305.8f;
	/// <summary>
	/// Field of view that both cameras reach at percentage 1 in MainFieldOfViewForPercentage and
	/// UIFieldOfViewForPercentage.
	/// </summary>
	public float maxFieldOfView = 173.11f;
	
	/// <summary>
	/// SetupTransitionWithCameras sets this to true, so the LookAt in
	/// SetParticleEmissionAnimationToPercentage takes the place of the rotation tweens.
	/// </summary>
	private bool useMainCamLookAtTechnique = false;
	private Vector3 mainCamLookAtPos;
	/// <summary>
	/// Forward plus up tilts the up vector: forward (0,0,1) and up (0,1,0) give (0,1,1).
	/// </summary>
	private Vector3 mainCamLookAtUpVec;
	
	private Material blendableSkyboxMat;
	private SBGalaxyLocationVisualAssetModel fromSkyboxVisualInfo;
	private float startingWorldGameAreaTextLightIntensity;
	
	/// <summary>
	/// Static, so it is shared by every instance; cleared at the end of the reverse and in
	/// OnDestroy.
	/// </summary>
	private static bool _playerIsTransitioningOrInGalaxyMapMode = false;
	
	private Transform mainCamOriginalParentTransform;
	

	/// <summary>
	/// Created on first use in AddAnimatedValue; Update advances all values it holds.
	/// </summary>
	private SFAnimatedValueSet AnimatedValuedSet;
	private SBMainGameState currentGameState;
	
	/// <summary>
	/// Looked up with GetComponent on every access, so it always reflects MainCameraController's
	/// current camera.
	/// </summary>
	private Camera MainCamera
	{
		get{
			return MainCameraController.GetComponent<Camera>();
		}
	}
		
	public Camera UserInterfaceCamera
	{
		get{
			return UICameraController.GetComponent<Camera>();
		}
	}
	
	
	public SBGalaxyMapController GalaxyMapController {get; private set;}
	
	public SBWarpToGalaxySystemInfoModel WarpToInfo { get; set; }
	
	public SBWarpGalaxyMapTransitionControllerDelegate TransitionDelegate { get; set; }
	
	/// <summary>
	/// The text light intensity is saved here and restored during the reverse. The galaxy map is
	/// built before the animation starts.
	/// </summary>
	public void StartTransition(SBMainCameraController mainCameraController, SF3DUICameraController uiCameraController, SBGameInstanceContext gameContextIn, SBMainGameState currentGameStateIn)
	{
		currentGameState = currentGameStateIn;
		SpaceFogEmitter.SetEmissionEnabledSF(false);
		gameContext = gameContextIn;
		SetupTransitionWithCameras(mainCameraController, uiCameraController);
		startingWorldGameAreaTextLightIntensity = mainCameraController.WorldLightingContorller.WorldGameAreaTextLight.intensity;
		mainCameraController.WorldLightingContorller.WorldGameAreaTextLight.intensity = 0.0f;
		CreateGalaxyMapController();
		
		// The real-time particle component is added only while SFTimeController reports a pause.
		// The rest of the sequence already runs on real time.
		if(SFTimeController.SharedInstance.Paused == true)
		{
			WarpEmitter.gameObject.AddComponent<SFRealTimeParticleSystemController>();
			WarpDownEmitter.gameObject.AddComponent<SFRealTimeParticleSystemController>();
		}
		
		_playerIsTransitioningOrInGalaxyMapMode = true;
		StartTransition();
	}
	
	public static bool PlayerIsTransitioningOrInGalaxyMapMode()
	{
		return _playerIsTransitioningOrInGalaxyMapMode;
	}
	
	private void SetupTransitionWithCameras(SBMainCameraController mainCameraController, SF3DUICameraController uiCameraController)
	{
		MainCameraController = mainCameraController;
		UICameraController = uiCameraController;
		
		// Saved so ReverseCameraMoveFinished can reparent the camera after it is detached during
		// both directions.
		mainCamOriginalParentTransform = MainCameraController.transform.parent;
		
		camStartFromPos = MainCamera.transform.position;
		camStartFromRot = MainCamera.transform.rotation;
		
		// Example: start (0,0,0) with up (0,1,0) gives (0,305.8,0).
		camLaunchEndPos = camStartFromPos + MainCamera.transform.up * this.launchUpDistance;
		
		mainCamLookAtPos = camStartFromPos + 10.0f * MainCamera.transform.forward;
		mainCamLookAtUpVec = MainCamera.transform.forward + MainCamera.transform.up;
		
		useMainCamLookAtTechnique = true;
		
		// Must come after MainCameraController is assigned, because SetupSkyboxBlender sets the
		// skybox rotation through it.
		this.SetupSkyboxBlender();
		this.SetSkyboxBlendTo(0.0f);
	}
	

	/// <summary>
	/// Uses real delta time so the delegated animations keep progressing while game time is paused.
	/// </summary>
	private void Update () {
		if(AnimatedValuedSet != null)
		{
			AnimatedValuedSet.Update(SFTime.realDeltaTime);
		}
	}
	
	private void AddAnimatedValue(SFAnimatedValue animatedValue)
	{
		if(AnimatedValuedSet == null)
		{
			AnimatedValuedSet = new SFAnimatedValueSet();
		}
		
		AnimatedValuedSet.AddAnimatedValue(animatedValue);
	}
	
	
	private void CreateGalaxyMapController()
	{
		SBUniverseMapModel mapData = SBDataModelController.SharedInstance.UniverseMapModel();
		
		GalaxyMapController = SBObjectCache.SharedInstance.NewGalaxyMapController();
		GalaxyMapController.GalaxyMapTransitionerController = this;
		// The map is loaded around the current system location with a 90° X rotation.
		GalaxyMapController.LoadForUniverseData(mapData, SBDataModelController.SharedInstance.CurrentSystemLocation(), Quaternion.Euler(90.0f, 0.0f, 0.0f));
	}
	
	private void GetGalaxyControllerReadyToForSwitchTo()
	{
		GalaxyMapController.PrepareToBeginLocationAndCameras(MainCameraController, UICameraController);
		
	}
	
	/// <summary>
	/// Forward runs 0→1 and reverse 1→0. At 0.5 the UI light is at 50%, ambient is grey 0.6, and
	/// the main FOV is halfway from maxFieldOfView to 1, which is 87.055.
	/// </summary>
	private void SetGalaxyMapControllerToReadiness(float percentage)
	{
		UICameraController.SetDirectionLightToIntensityPercentage(1.0f - percentage);
		
		RenderSettings.ambientLight = Color.Lerp(new Color (0.2f, 0.2f, 0.2f, 1.0f), Color.white, percentage);
		GalaxyMapController.SetReadyToBeginPercentage(percentage);
		SetMainFieldOfViewTo(Mathf.Lerp(this.MainFieldOfViewForPercentage(1.0f), 1.0f, percentage));
		SetUIFieldOfViewTo(Mathf.Lerp(this.UIFieldOfViewForPercentage(1.0f), 1.0f, percentage));
		
	}
	
	/// <summary>
	/// Main and UI FOV grow from 1 to the device FOV on a quintic ease-in. Meanwhile this object's
	/// own camera widens from the device FOV toward 179. The reverse passes 1→0 to undo this.
	/// </summary>
	private void SetFinalTransitionToPercentage(float percentage)
	{
		SetMainFieldOfViewTo(Mathf.Lerp(1.0f, SBGameController.FieldOfViewForCurrentDevice(currentGameState, false), SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseInQuint)));
		SetUIFieldOfViewTo(Mathf.Lerp(1.0f, SBGameController.FieldOfViewForCurrentDevice(currentGameState, true), SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseInQuint)));
		
		// The clamp keeps the value inside Unity's valid field-of-view range of 1–179.
		this.GetComponent<Camera>().fieldOfView =  Mathf.Clamp(Mathf.Lerp (SBGameController.FieldOfViewForCurrentDevice(currentGameState, false), 179.0f, percentage), 1.0f, 179.0f);
		
		this.SetSkyboxTintToPercentage(1.0f - percentage);
		
	}
	
	
	private void SwitchControlToGalaxyController()
	{
		GalaxyMapController.BeginInitialTransition();
		
	}
	
	/// <summary>
	/// Resets every animated quantity to its 0 state so the first frame matches the start pose. The
	/// UI camera is parented under the main camera so it follows the launch tween.
	/// </summary>
	private void StartTransition()
	{
		SetSkyboxBlendTo(0.0f);
		SetMainFieldOfViewToPercentage(0.0f);
		SetUIFieldOfViewToPercentage(0.0f);
		SetParticleEmissionAnimationToPercentage(0.0f);
		
		UserInterfaceCamera.transform.parent = MainCamera.transform;
		
		MainCamera.transform.position = camStartFromPos;
		MainCamera.transform.rotation = camStartFromRot;
		
		if(TransitionDelegate != null)
		{
			TransitionDelegate.OtherContentShouldDisableResponders(this);
		}
		StartCoroutine(BeginFullTransitionAnimation());
	}
	
	IEnumerator BeginFullTransitionAnimation()
	{

		// The launch waits for the delegate's delay plus postAnimationDuration.
		yield return WaitForRealSeconds(postAnimationDuration + TransitionDelegate.DelayToBeginGalaxyMapTransition(this));
		MainCameraController.BeginFastMovementAudioAnimation(launchUpDuration, true);

		HOTween.To(MainCamera.transform, launchUpDuration, new TweenParms()
					.Prop("position", camLaunchEndPos)
					.Ease(EaseType.EaseInQuad).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		// Skipped under the look-at technique, where SetParticleEmissionAnimationToPercentage aims
		// the camera every tick instead.
		if(!useMainCamLookAtTechnique)
		{
			HOTween.To(MainCamera.transform, launchUpDuration * launchUpRotateDurationPercentage, new TweenParms()
					.Prop("rotation", camStartFromRot * Quaternion.Euler(90.0f, 0.0f , 0.0f))
					.Ease(EaseType.EaseOutBack)
					.UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
		MainCameraController.WillBeginTransitioningToGalaxyMap();
		// This single value drives particles, fog, skybox and FOV together for the length of the
		// launch.
		AddAnimatedValue(new SFAnimatedValueDelegated(launchUpDuration, new DidUpdateToValueDelegate(SetParticleEmissionAnimationToPercentage)));
		
		yield return WaitForRealSeconds(launchUpDuration);
		

		// Detached so later camera moves happen in world space; the reverse reparents it when its
		// move completes.
		MainCamera.transform.parent = null;
		if(TransitionDelegate != null)
		{
			TransitionDelegate.OtherContentShouldHide(this);
		}
		
		AddAnimatedValue(new SFAnimatedValueDelegated(postAnimationDuration, new DidUpdateToValueDelegate(SetGalaxyMapControllerToReadiness)));
		yield return WaitForRealSeconds(postAnimationDuration);
		
		//Switch control to galaxy map
		GetGalaxyControllerReadyToForSwitchTo();
		
		// Runs only after the map controller has been prepared with both cameras.
		AddAnimatedValue(new SFAnimatedValueDelegated(this.finalSwitchAnimationDuration, new DidUpdateToValueDelegate(SetFinalTransitionToPercentage)));
		MainCameraController.BeginFastMovementAudioAnimation(1.0f, false);

		yield return WaitForRealSeconds(finalSwitchAnimationDuration);
		
		// This object's camera is turned off before control passes to the map.
		this.GetComponent<Camera>().enabled = false;
		SwitchControlToGalaxyController();
	}
	
	/// <summary>
	/// Music length is capped at 0.6 s and ends with the delay. With a delay of 1.0 it plays 0.6 s
	/// with 0.4 passed as the third argument. With a delay of 0.3 it plays 0.3 s with 0 passed.
	/// </summary>
	public void WillBeginReverseTransitionAfterDelay(float delayDuration)
	{
		float musicDuration = 0.6f;
		if(delayDuration < musicDuration)
		{
			musicDuration = delayDuration;
		}
		MainCameraController.BeginFastMovementAudioAnimation(musicDuration, true, delayDuration - musicDuration);
		SBMusicController.SharedInstance.GalaxyMapWillReverseTransitionAfterDelay(delayDuration);
		
	}

	
	public void StartReverseTransition()
	{
		MainCameraController.GatherUICam(true);
		GalaxyMapController.SetAnamorphicFlareEffectPercentage(0.0f);
		MainCameraController.BeginFastMovementAudioAnimation(launchUpDuration * 1.15f, false);
		
		// Disabling the Behaviour stops its Unity Update calls while the transition takes back the
		// camera.
		GalaxyMapController.enabled = false;
		MainCamera.transform.parent = null;
		
		StartCoroutine(BeginReverseFullTransitionAnimation());
	}
	
	
	IEnumerator BeginReverseFullTransitionAnimation()
	{

		WarpDownEmitter.Play();
		WarpEmitter.gameObject.SetActive(false);
		this.GetComponent<Camera>().enabled = true;
		
		WarpEmitter.SetEmissionEnabledSF(false);
		// Runs the final-switch animation backwards, 1→0, re-enabling this object's camera first.
		AddAnimatedValue(new SFAnimatedValueDelegated(1.0f, 0.0f, this.finalSwitchAnimationDuration, new DidUpdateToValueDelegate(SetFinalTransitionToPercentage)));
		
		yield return WaitForRealSeconds(finalSwitchAnimationDuration);
		
		if(TransitionDelegate != null)
		{
			TransitionDelegate.OtherContentShouldBecomeVisible(this);
		}
		MainCameraController.WorldLightingContorller.WorldGameAreaTextLight.intensity = this.startingWorldGameAreaTextLightIntensity;
		AddAnimatedValue(new SFAnimatedValueDelegated(1.0f, 0.0f, postAnimationDuration, new DidUpdateToValueDelegate(SetGalaxyMapControllerToReadiness)));
		
		yield return WaitForRealSeconds(postAnimationDuration);
		
		// Snaps to the launch end before tweening down. OnComplete restores the original parent.
		MainCamera.transform.position = camLaunchEndPos;
		HOTween.To(MainCamera.transform, this.launchUpDuration, new TweenParms()
					.Prop("position", camStartFromPos)
					.Ease(EaseType.EaseOutQuad)
					.OnComplete(ReverseCameraMoveFinished).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		if(!useMainCamLookAtTechnique)
		{
			HOTween.To(MainCamera.transform, this.launchUpDuration * launchUpRotateDurationPercentage, new TweenParms()
					.Prop("rotation", camStartFromRot)
					.Ease(EaseType.EaseOutBack)
					.Delay(launchUpDuration - launchUpDuration * launchUpRotateDurationPercentage).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
		MainCameraController.WillBeginTransitioningAwayFromGalaxyMap();
		AddAnimatedValue(new SFAnimatedValueDelegated(1.0f, 0.0f, launchUpDuration, new DidUpdateToValueDelegate(SetParticleEmissionAnimationToPercentage)));
		
		// Preparation is requested at the start of the descent, and the actual warp comes 75% of
		// the way through.
		if(WarpToInfo != null)
		{
			TransitionDelegate.ShouldPrepareToWarpToLocationInfo(WarpToInfo);
		}
		
		
		// The waits of 0.30 + 0.45 + 0.25 add up to exactly launchUpDuration, so cleanup lines up
		// with the end of the camera tween.
		yield return WaitForRealSeconds(launchUpDuration * 0.30f);
		
		WarpDownEmitter.Stop();
		
		yield return WaitForRealSeconds(launchUpDuration * 0.45f);
		
		if(WarpToInfo != null)
		{
			TransitionDelegate.ShouldWarpToLocationInfo(WarpToInfo);
		}
		
		yield return WaitForRealSeconds(launchUpDuration * 0.25f);
		GalaxyMapController.IsAboutToBeDestroyed();
		if(TransitionDelegate != null)
		{
			TransitionDelegate.OtherContentShouldEnableResponders(this);
		}
		
		_playerIsTransitioningOrInGalaxyMapMode = false;
		Destroy(GalaxyMapController.gameObject);
		
		// The saved skybox is put back only if the blendable one is still active; any other skybox
		// is left in place.
		if(RenderSettings.skybox == blendableSkyboxMat)
		{
			RenderSettings.skybox = fromSkyboxVisualInfo.SkyboxMaterial;
		}
		
		
		// Destroying this object also fires OnDestroy, which clears the static flag again.
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Clears the flag even if the object is destroyed partway through a transition.
	/// </summary>
	private void OnDestroy()
	{
		_playerIsTransitioningOrInGalaxyMapMode = false;
	}
	
	private void ReverseCameraMoveFinished(TweenEvent tweenEvent)
	{
		MainCameraController.transform.parent = mainCamOriginalParentTransform;
	}
	
	/// <summary>
	/// One 0→1 value drives staggered sub-effects. The stars start at 0.225 and are full by about
	/// 0.558, the fog starts at 0.35, the tint at 0.5, and the skybox blend at 0.68. At 0.5: stars
	/// 0.825, fog about 0.231, tint 0, blend 0.
	/// </summary>
	private void SetParticleEmissionAnimationToPercentage(float percentage)
	{
		if(useMainCamLookAtTechnique)
		{
			MainCamera.transform.LookAt(mainCamLookAtPos, mainCamLookAtUpVec);
		}
		MainCameraController.IsTransitioningToGalaxyMapAtPercentage(percentage);
		SetStarWarpEmitterToPercentage(Mathf.Clamp01((percentage - 0.225f) * 3.0f));
		SetSpaceFogToPercentage(Mathf.Clamp01((percentage - 0.35f) / 0.65f));
		SetSkyboxTintToPercentage(Mathf.Clamp01((percentage - 0.5f) / 0.5f));
		
		
		float fieldOfViewPercentage = Mathf.Clamp01(percentage);
		fieldOfViewPercentage = SFAnimatedValue.EasedPercentageForValueAndType(fieldOfViewPercentage, SBEaseType.EaseInQuad);
		SetMainFieldOfViewToPercentage(fieldOfViewPercentage);
		SetUIFieldOfViewToPercentage(fieldOfViewPercentage);
		
		//set skybox blend
		SetSkyboxBlendTo(Mathf.Clamp01((percentage - 0.68f) / 0.32f));
	}
	
	private void SetStarWarpEmitterToPercentage(float percentage)
	{
		// The emitter is started on the first non-zero percentage. It is never stopped here, only
		// slowed to its base rate.
		if(percentage > 0.0f && WarpEmitter.isPlaying == false)
		{
			WarpEmitter.Play();
		}
		
		// Emission runs from 100 to 450 and playback speed from 0.35 to 1.0.
		WarpEmitter.SetEmissionRateSF(100.0f + 350.0f * percentage);
		WarpEmitter.playbackSpeed = 0.35f + 0.65f * percentage;
	}
	
	private void SetSpaceFogToPercentage(float percentage)
	{
		if(percentage > 0.0f && SpaceFogEmitter.isPlaying == false)
		{
			SpaceFogEmitter.Play();
		}
		// Emission rate goes from 30 at 0 to 198.24 at 1.
		SpaceFogEmitter.SetEmissionRateSF((10.0f + 56.08f * percentage ) * 3.0f);
		SpaceFogEmitter.transform.localScale = new Vector3(2.0f - percentage * 0.33f, 2.0f - percentage * 0.33f, 1.0f);
		Color tempColor = SpaceFogEmitter.startColor;
		// Mathf.Lerp clamps t, so alpha reaches 1 once the percentage passes about 0.77.
		tempColor.a = Mathf.Lerp(0.15f, 1.0f, percentage * 1.3f);
		SpaceFogEmitter.startColor = tempColor;
		SpaceFogEmitter.startSize = 75.0f + 58.0f * percentage;
		SpaceFogEmitter.startSpeed = 43.8f + 230.0f * percentage;
		SpaceFogEmitter.playbackSpeed = 1.0f + percentage * 9.0f;
	}
	
	private void SetupSkyboxBlender()
	{
		// The current skybox's appearance is captured before RenderSettings.skybox is replaced. It
		// supplies the starting values for the blend and for the restore.
		fromSkyboxVisualInfo = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.CurrentSkyboxType, false);
		blendableSkyboxMat = SBObjectCache.SharedInstance.NewSkyboxBlendableBetweenSkyboxes(RenderSettings.skybox, SBObjectCache.SharedInstance.SkyboxMaterialForGalaxyMap());
		
		RenderSettings.skybox = blendableSkyboxMat;
		
		this.SetSkyboxBlendTo(0.0f);
		
		MainCameraController.SetSkyboxRotation(fromSkyboxVisualInfo.skyboxRotation);
	}
	
	private void SetSkyboxBlendTo(float newValue)
	{
		blendableSkyboxMat.SetFloat("_Blend", newValue);
		// The tenth power keeps the source hue until the blend is nearly complete; 0.5 gives about
		// 0.001.
		blendableSkyboxMat.SetFloat("_Hue", SFMath.WrapAroundPercentageLerp(fromSkyboxVisualInfo.skyboxHue, 0.0f, SFMath.Pow(newValue,10)));
		blendableSkyboxMat.SetFloat("_Brightness",Mathf.Lerp(fromSkyboxVisualInfo.skyboxBrightness, 0.5f, newValue));
		blendableSkyboxMat.SetFloat("_Contrast", Mathf.Lerp(fromSkyboxVisualInfo.skyboxContrast, 0.5f, newValue));
		blendableSkyboxMat.SetFloat("_Saturation", Mathf.Lerp(fromSkyboxVisualInfo.skyboxSaturation, 0.5f, newValue));
	}
	
	private void SetSkyboxTintToPercentage(float percentage)
	{
		this.SetSkyboxTintColorTo(Color.Lerp(new Color (0.5f, 0.5f, 0.5f, 0.5f), new Color(0.8f, 0.25f, 0.8f, 1.0f), percentage));
	}
	
	private void SetSkyboxTintColorTo(Color tintColor)
	{
	}
	
	private void SetMainFieldOfViewToPercentage(float percentage)
	{
		this.SetMainFieldOfViewTo(MainFieldOfViewForPercentage(percentage));
	}
	
	private void SetUIFieldOfViewToPercentage(float percentage)
	{
		this.SetUIFieldOfViewTo(UIFieldOfViewForPercentage(percentage));
	}
	
	/// <summary>
	/// Linear from the device FOV at 0 to maxFieldOfView at 1. For a device FOV of 60, 0.5 gives 60
	/// + 0.5 × 113.11 = 116.555.
	/// </summary>
	private float MainFieldOfViewForPercentage(float percentage)
	{
		return SBGameController.FieldOfViewForCurrentDevice(currentGameState, false) + percentage * (this.maxFieldOfView - SBGameController.FieldOfViewForCurrentDevice(currentGameState, false));
	}
	
	private float UIFieldOfViewForPercentage(float percentage)
	{
		return SBGameController.FieldOfViewForCurrentDevice(currentGameState, true) + percentage * (this.maxFieldOfView - SBGameController.FieldOfViewForCurrentDevice(currentGameState, true));
	}
	
	
	private void SetMainFieldOfViewTo(float newValue)
	{
		MainCameraController.SetFieldOfView(newValue);
	}
	
	
	private void SetUIFieldOfViewTo(float newValue)
	{
		UICameraController.SetFieldOfView(newValue);
	}
}
