/*
 * Runs a one-shot warp between two skybox locations. BeginWarpTransition stores the cameras,
 * skybox models, target pose and delegate, builds a blend material when a destination skybox
 * exists, and starts the BeginWarpEffect coroutine. That coroutine drives the effect by queuing
 * animated values whose per-frame callbacks set field of view, twirl, bloom, distortion, skybox
 * blend, camera rotation and audio pitch. At the switch point it parks the player paddle,
 * optionally freezes time to load units behind a spike progress ring, then reverses the effects;
 * FinishWarpEffect installs the destination skybox, restores anti-aliasing and destroys this
 * GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class SBWarpSkyboxTransitionController : SFUnityAnimatableMonoBehavior {
	
	/// <summary>
	/// Told when the warp begins, reaches the switch point, reaches the load point, fades and ends;
	/// every call is null-checked, so the warp also runs without one.
	/// </summary>
	private SBWarpSkyboxTransitionDelegate warpTransitionDelegate;
	private SBGameInstanceContext gameContext;
	public SBMainCameraController MainCameraController;
	public Camera WarpEffectCamera;
	
	/// <summary>
	/// Read when building the blend material and when slerping skybox rotation, so it must be
	/// non-null whenever WarpToSkyBoxInfo is.
	/// </summary>
	private SBGalaxyLocationVisualAssetModel WarpFromSkyBoxInfo;
	public SBGalaxyLocationVisualAssetModel WarpToSkyBoxInfo;
	
	/// <summary>
	/// Created per transition by SetupSkyboxBlend; null means no destination skybox was given, and
	/// every skybox update checks for that.
	/// </summary>
	private Material skyboxBlendMaterial;
	public ParticleSystem WarpEmitter;
	public ParticleSystem WarpLoadingIndicator;
	/// <summary>
	/// Captured when loading starts; each new spike is placed at this local position.
	/// </summary>
	private Vector3 loadIndicatorStartPos;
	public GameObject WarpLoadingIndicatorSpikeTemplate;
	/// <summary>
	/// Holds one spike per loading step; stays null until LoadingIndicatorWillBegin runs, which
	/// happens only when there are load units.
	/// </summary>
	private List<GameObject> warpLoadingIndicatorSpikes;
	
	public Bloom BloomFilter;
	public TwirlEffect TwirlFilter;
	public SFVertexGradientColorController BrightenGradientMask;
	public ParticleSystem DistortionParticleSystem;
	
	/// <summary>
	/// UpdateBloomIntensityTo multiplies its 0..1 input by this, so an input of 0.5 gives intensity
	/// 3.5.
	/// </summary>
	public float BloomMaxIntensity = 7f;
	
	/// <summary>
	/// Units per second along each spike's local x axis, scaled by gameplay delta time.
	/// </summary>
	public float spikeBlastOutSpeed = 20f;
	
	// audio stuff
	
	public AudioSource WarpChargeUpAudioSource;
	/// <summary>
	/// Pitch at 0 on the charge-up ramp; with these defaults a ramp value of 0.5 gives pitch 2.
	/// </summary>
	public float WarpChargeUpAudioStartPitch = 1f;
	public float WarpChargeUpAudioEndPitch = 3f;
	public AudioSource WarpBlastForwardAudioSource;
	public AudioSource WarpTransitionBuildUpAudioSource;
	
	// state
	
	private Quaternion startMainCamRotation;
	/// <summary>
	/// Target rotation pitched a further 14 degrees about x; the paddle later gets this rotation
	/// with the 14 degrees taken back off.
	/// </summary>
	private Quaternion endMainCamRotation;
	private Vector3 endPlayerPaddlePosition;
	
	/// <summary>
	/// Chooses the device field of view the warp returns to at the end.
	/// </summary>
	private SBMainGameState gameStateToTransitioningTo;
	/// <summary>
	/// Chooses the device field of view the warp starts from.
	/// </summary>
	private SBMainGameState gameStateToTransitioningFrom;
	
	// twirl stuff
	
	private bool reachedWarpBlastSwitchPoint = false;
	
	/// <summary>
	/// Saved in Start and restored in FinishWarpEffect; anti-aliasing is 0 while the warp runs.
	/// </summary>
	private int antiAliasingAtStart;
	
	/// <summary>
	/// Angle and speed factors are set by UpdateWirlEffectStrengthTo and read every frame by
	/// UpdateTwirlEffect.
	/// </summary>
	private float twirlAngleFactor;
	private float twirlSpeedFactor = 1f;
	private float twirlTimeVal;
	private float twirlSizeFactor = 1f;
	private float twirlRadiusFactor = 1f;
	
	/// <summary>
	/// Once true, the build-up audio is no longer restarted when it stops.
	/// </summary>
	private bool havePlayedFinalBlastAudio;

	private bool IsQuickWarp {
		get {
			// True when BeginWarpTransition got no destination skybox and so built no blend
			// material.
			return (skyboxBlendMaterial == null);
		}
	}
	
	private void Start() {
		// On the simpler bloom path, a gradient overlay starting fully clear replaces bloom and
		// twirl, and the warp emitter emits three times as fast to make up for it.
		if (SBPerformanceSettings.UseSimplierBloomEffect()) {
			BrightenGradientMask.SetGradientColors(new Color[] {
				Color.clear, Color.clear, Color.clear, Color.clear
			}, false);
			BrightenGradientMask.gameObject.SetActive(true);
			if (BloomFilter != null) BloomFilter.enabled = false;
			if (TwirlFilter != null) TwirlFilter.enabled = false;
			
			WarpEmitter.MultiplyEmissionRateSF(3);
		}
		
		
		// Only instantiated copies should show; the template is cloned per loading step.
		WarpLoadingIndicatorSpikeTemplate.SetActive(false);
		
		antiAliasingAtStart = QualitySettings.antiAliasing;
		// Anti-aliasing is off for the whole warp; it is restored only in FinishWarpEffect.
		QualitySettings.antiAliasing = 0;
	}
	
	public override void Update() {
		base.Update();
		// The twirl runs every frame, but it stays still until UpdateWirlEffectStrengthTo raises
		// its factors.
		UpdateTwirlEffect();
		if (reachedWarpBlastSwitchPoint) {
			UpdateLoadSpikeExpansion();
		}
	}
	
	private void UpdateLoadSpikeExpansion() {
		if (warpLoadingIndicatorSpikes != null) {
			for (int i=0; i<warpLoadingIndicatorSpikes.Count; i++) {
				// Moves outward along the spike's own x axis, so spikes rotated around the ring
				// spread radially.
				warpLoadingIndicatorSpikes[i].transform.Translate(spikeBlastOutSpeed * SFTime.gameplayDeltaTime, 0.0f, 0.0f, Space.Self);
			}
		}
	}
	
	/// <summary>
	/// Entry point; the fields are assigned first because SetupSkyboxBlend and the coroutine read
	/// MainCameraController, both skybox models and the states.
	/// </summary>
	public void BeginWarpTransition(SBMainCameraController mainCamControlIn, SBGameInstanceContext gameContextIn, SBGalaxyLocationVisualAssetModel transitionFromSkyboxInfo, SBGalaxyLocationVisualAssetModel transitionToSkyboxInfo, Vector3 targetEndPosition, Quaternion targetEndRotation, SBWarpSkyboxTransitionDelegate warpTransitionDelegateIn, SBMainGameState transitionToState, SBMainGameState transitionFromState) {
		MainCameraController = mainCamControlIn;
		WarpFromSkyBoxInfo = transitionFromSkyboxInfo;
		WarpToSkyBoxInfo = transitionToSkyboxInfo;
		warpTransitionDelegate = warpTransitionDelegateIn;
		gameStateToTransitioningTo = transitionToState;
		gameStateToTransitioningFrom = transitionFromState;
		this.gameContext = gameContextIn;
		
		// Provisional start rotation; BeginCameraRotationEffect captures it again just before the
		// spin starts.
		startMainCamRotation = mainCamControlIn.GetComponent<Camera>().transform.rotation;
		// For example, a target rotation of Euler(0,90,0) yields Euler(0,90,0)·Euler(14,0,0), a
		// view pitched 14 degrees down-axis from the target.
		endMainCamRotation = targetEndRotation * Quaternion.Euler(14f,0f,0f);
		endPlayerPaddlePosition = targetEndPosition;
		
		// Distortion particles ride along with the distortion camera, 10 units in front of it.
		if (mainCamControlIn.DistortionCamera() != null && DistortionParticleSystem != null) {
			DistortionParticleSystem.gameObject.AddChildGameObjectToParentAtZero(mainCamControlIn.DistortionCamera().gameObject);
			DistortionParticleSystem.transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
		}
		
		MainCameraController.SkyboxTransitionWillBegin();
		
		if (transitionToSkyboxInfo != null) {
			SetupSkyboxBlend();
		} else {
			skyboxBlendMaterial = null;
		}
		
		StartCoroutine(BeginWarpEffect());
	}
	
	private void SetupLowResToHighResBlendSwitch() {
		// Overwrites the primary texture slots, which held the source skybox, with the
		// destination's full-res textures, so the later 1→0 blend moves from the low-res "2" slots
		// to the full-res ones.
		if (skyboxBlendMaterial != null) {
			foreach (string name in SBObjectCache.SharedInstance.SkyboxShaderTextureSideNames) {
				skyboxBlendMaterial.SetTexture(name, WarpToSkyBoxInfo.SkyboxMaterial.GetTexture(name));
			}
		}
	}
	
	private void SetupSkyboxBlend() {
		// Every side is blended, so the source, the destination low-res material and the cache's
		// side name list must all be present.
		skyboxBlendMaterial = SBObjectCache.SharedInstance.NewBlendableSkybox();
		
		foreach (string name in SBObjectCache.SharedInstance.SkyboxShaderTextureSideNames) {
			SetPropertyForBlendedMaterial(name, skyboxBlendMaterial, WarpFromSkyBoxInfo.SkyboxMaterial, WarpToSkyBoxInfo.LowResSkyboxMaterial);
		}
		
		// The blend material becomes the live skybox at once; _Blend at 0 keeps it looking like
		// the source.
		RenderSettings.skybox = skyboxBlendMaterial;
		
		// Colour adjustments come from the source model only and stay for the whole blend.
		skyboxBlendMaterial.SetFloat("_Hue", WarpFromSkyBoxInfo.skyboxHue);
		skyboxBlendMaterial.SetFloat("_Brightness", WarpFromSkyBoxInfo.skyboxBrightness);
		skyboxBlendMaterial.SetFloat("_Contrast", WarpFromSkyBoxInfo.skyboxContrast);
		skyboxBlendMaterial.SetFloat("_Saturation", WarpFromSkyBoxInfo.skyboxSaturation);
		
		MainCameraController.SetSkyboxRotation(WarpFromSkyBoxInfo.skyboxRotation);
	}
	
	private void SetPropertyForBlendedMaterial(string propertyName, Material blendedSkybox, Material skyboxFrom, Material skyboxTo) {
		// For a side name N, slot N gets the source texture and slot N+"2" gets the destination's
		// low-res texture.
		blendedSkybox.SetTexture(propertyName, skyboxFrom.GetTexture(propertyName));
		blendedSkybox.SetTexture(propertyName+"2", skyboxTo.GetTexture(propertyName));
	}
	
	/// <summary>
	/// Timeline with speedFactor 1: charge at 0 s, distortion and field of view at 0.5 s, twirl and
	/// bloom at 0.75 s, skybox blend at 1.35 s, emitter and camera spin at 1.5 s, switch point at
	/// 3.65 s, then loading if needed, then the 3.1 s return.
	/// </summary>
	private IEnumerator BeginWarpEffect() {
		if (warpTransitionDelegate != null)  warpTransitionDelegate.WarpTransitionWillBegin(this);
		
		#region Begin Warp Effect Animation
		// Resets the blend and rotation to the source before anything animates.
		UpdateSkyboxBlendTo(0f);
		
		// Scales every phase duration; it stays 1, so the durations are used as written.
		float speedFactor = 1f;
		BeginShipAndCameraMovement();
		// When the 1.25 s charge ramp finishes, its end callback starts the warp trails.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 1.25f * speedFactor, SBEaseType.EaseOutCubic, SFTimeType.Menu, new DidUpdateToValueDelegate(UpdateShipWarpChargeToPercentage), new DidUpdateToEndValueDelegate(BeginShipWarpTrails)));
		
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 1.25f * speedFactor, SBEaseType.Linear, SFTimeType.Menu, new DidUpdateToValueDelegate(UpdateWarpChargeUpAudio), new DidUpdateToEndValueDelegate(EndWarpChargeAndPlayBlastForwardAudio)));
		
		yield return SFTimeController.WaitForSeconds(0.5f * speedFactor);
		
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 1.0f * speedFactor, SBEaseType.EaseInQuad, SFTimeType.Menu, new DidUpdateToValueDelegate(UpdateDistortionEffectPercentage)));
		// Main camera goes from the source state's device field of view to switchPointFieldOfView
		// (168) over 1 s.
		AddAnimatedValue(new SFAnimatedValueDelegated(SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningFrom), switchPointFieldOfView, 1.0f * speedFactor, SBEaseType.EaseInCubic, new DidUpdateToValueDelegate(UpdateMainCamFieldOfViewTo)));
		// The second argument true selects the UI camera's field of view for the same state.
		AddAnimatedValue(new SFAnimatedValueDelegated(SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningFrom, true), switchPointFieldOfView, 1.0f * speedFactor, SBEaseType.EaseInCubic, new DidUpdateToValueDelegate(UpdateUICamFieldOfViewTo)));
		
		yield return SFTimeController.WaitForSeconds(0.25f * speedFactor);
		
		// Twirl ramps to full strength over 3 s, so it is still rising when the switch point
		// arrives at 2.9 s after this call.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 3f * speedFactor, SBEaseType.EaseInOutSine, new DidUpdateToValueDelegate(UpdateWirlEffectStrengthTo)));
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 2.9f * speedFactor, SBEaseType.EaseInOutSine, new DidUpdateToValueDelegate(UpdateBloomIntensityTo)));
		
		yield return SFTimeController.WaitForSeconds(0.6f * speedFactor);
		
		// The skybox blend from source to destination low-res runs 2.55 s, ending at 3.9 s.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 2.55f * speedFactor, SBEaseType.EaseInOutSine, new DidUpdateToValueDelegate(UpdateSkyboxBlendTo)));
		
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 3.5f * speedFactor, SBEaseType.EaseInOutSine, SFTimeType.Menu, new DidUpdateToValueDelegate(UpdateWarpTransitionBuildUpAudio)));
		
		yield return SFTimeController.WaitForSeconds(0.15f * speedFactor);
		
		WarpEmitter.Play();
		
		// Field of view widens from 168 to 175 during the final 2.15 s before the switch point.
		AddAnimatedValue(new SFAnimatedValueDelegated(switchPointFieldOfView, endingFieldOfView, 2.15f * speedFactor, SBEaseType.EaseOutCubic, new DidUpdateToValueDelegate(UpdateMainCamFieldOfViewTo)));
		AddAnimatedValue(new SFAnimatedValueDelegated(switchPointFieldOfView, endingFieldOfView, 2.15f * speedFactor, SBEaseType.EaseOutCubic, new DidUpdateToValueDelegate(UpdateUICamFieldOfViewTo)));
		// Emitter lifetime shrinks from full to half, 2.58 s down to 1.29 s.
		AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0.5f, 2.15f * speedFactor, SBEaseType.EaseInQuint, new DidUpdateToValueDelegate(UpdateWarpEmitterToLifetimePercentage)));
		
		BeginCameraRotationEffect();
		
		// With 2.15 s, the fade starts after 1.72 s and lasts 0.43 s, so it ends with the wait
		// below.
		SFAnimatedValue bgFadeValue = AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0.0f, 2.15f * speedFactor * 0.2f, SBEaseType.Linear, new DidUpdateToValueDelegate(UpdateBackgroundVisualsFadeOut)).AddDelay((2.15f * speedFactor) * 0.8f));
		
		yield return SFTimeController.WaitForSeconds(2.15f * speedFactor);
		
		bgFadeValue.Complete(true);
		
		// Multiplying by Euler(-14,0,0) cancels the pitch added in BeginWarpTransition, leaving
		// the paddle at the target rotation itself.
		gameContext.PlayerPaddleController.transform.rotation = endMainCamRotation * Quaternion.Euler(-14f,0f,0f);
		gameContext.PlayerPaddleController.transform.position = endPlayerPaddlePosition;
		
		if (warpTransitionDelegate != null) {
			warpTransitionDelegate.WarpTransitionReachedSwitchPoint(this);
			// The switch point hands over with the current visuals faded to 0.
			warpTransitionDelegate.WarpTransitionShouldFadeOutCurrentVisualsToPercentage(this, 0f);
		}
		#endregion
		
		// switch point reached, terminate Ship Warp Trails
		
		#region Load New Gallery and Switch back 
		foreach (SBPaddleController paddleControllerForGameContext in gameContext.AllPaddleControllers()) {
			paddleControllerForGameContext.SetTargetPositionValueTo(0);
		}
		
		// Trails started when the charge ended are stopped at the switch point.
		EndShipWarpTrails();
		
		SBLoadingContext loadingContext;
		
		#region new code 2013-05-31
		int numLoadUnits = 0;
		if (warpTransitionDelegate != null) {
			numLoadUnits = warpTransitionDelegate.WarpTransitionNumberOfLoadUnits(this);
		}
		
		// True only when a destination exists and its full-res skybox still needs processing; that
		// work counts as one more load unit.
		bool transitioningToNoSkybox = WarpToSkyBoxInfo != null && WarpToSkyBoxInfo.FullResSkyboxRequiresProcessing;
		
		
		if (transitioningToNoSkybox) {
			numLoadUnits += 1;
		}
		
		// With no load units the warp skips loading entirely and goes straight to the final blast.
		if (numLoadUnits > 0) {
			float initialAudioVolume = AudioListener.volume;
			while (AudioListener.volume > 0f) {
				// Drops by four times the starting volume per real second, so the fade lasts about
				// 0.25 s; at 60 fps with volume 1 that is about 15 frames.
				AudioListener.volume -= SFTime.realDeltaTime * 4f  * initialAudioVolume;
				yield return SFTimeController.WaitForEndOfFrame();
			}
			AudioListener.volume = 0f;
			
			// Scaled time is held at 0 while loading; it is set back to 1 and released only after
			// audio is restored.
			SFVariableTimeScalar timeControl = SFTimeController.SharedInstance.NewVariableTimeScalar(this);
			
			timeControl.TimeScalarValue = 0f;
			
			yield return SFTimeController.WaitForEndOfFrame();
		
			int gameplayUnitsToLoad = SBObjectCache.SharedInstance.WrapTransitionLoadUnits();
			// The extra unit covers the ball-miss pre-creation below.
			numLoadUnits += 1;
			
			// For example, 2 delegate units plus 1 for processing plus 1 here is 4, plus 3
			// gameplay units gives 7, so spikes are spaced 360/7 degrees apart.
			loadingContext = new SBLoadingContext(this, new SBLoadingContext.LoadingContextDelegate(IncrementLoadingIndicator), numLoadUnits + gameplayUnitsToLoad);
			
			LoadingIndicatorWillBegin();
			// Registered as the context's callback, and also called once here directly so a spike
			// shows before any unit finishes.
			IncrementLoadingIndicator(loadingContext);
			
			// get into correct state for creation
			yield return SFTimeController.WaitForEndOfFrame();
			
			// super critical! forces the Ball Miss to be created - fixes static per-instance variable being lazy-initialized, which happens
			// by default on first use, about a second after this point (NOT GOOD!)
			SFTimeController.SharedInstance.BeginProfilerTiming();
			// Created 10 units in front of the camera and destroyed once loading completes.
			GameObject preLoadingBallMissObj = SBObjectCache.SharedInstance.NewBallMissExplosionAtPosition(MainCameraController.transform.position + (MainCameraController.transform.forward * 10f));
			loadingContext.DidLoadAnotherUnit();
			SFTimeController.SharedInstance.EndProfilerTiming("Ball Miss pre-creation");
			
			yield return null;


			
			SFTimeController.SharedInstance.BeginProfilerTiming();
			// Processing runs only when needed, but the unit is reported in either case.
			if (WarpToSkyBoxInfo != null) WarpToSkyBoxInfo.PerformHueSatAdjustmentOnFullResSkyboxIfNeeded();
			loadingContext.DidLoadAnotherUnit();
			SFTimeController.SharedInstance.EndProfilerTiming("Skybox Processing");
			
			yield return null;
			
			
			
			// load the units for the transition controller
			SFTimeController.SharedInstance.BeginProfilerTiming();
			// Each cache unit gets its own frame, spreading the cost over frames.
			for (int tempGameplayUnitIndex = 0; tempGameplayUnitIndex < gameplayUnitsToLoad; tempGameplayUnitIndex++) {
				
				
				// we determine how to control our own time values for animation and load stuff here.
				SBObjectCache.SharedInstance.WarpTransitionControllerReachedLoadPoint(tempGameplayUnitIndex);
				
				loadingContext.DidLoadAnotherUnit();
				yield return null;
			}
			SFTimeController.SharedInstance.EndProfilerTiming("SBObjectCache Gameplay Object Caching and Loading");
			
			// Instantiated under this transform and placed 15 units in front of the camera, then
			// activated until loading completes.
			Transform instantiatedRenderGameplayNode = SFUnityTransformUtilities.InstantiatePrefabIntroTransform<Transform>(SBObjectCache.SharedInstance.CacheByRenderGameplayPrefab, this.transform);
			instantiatedRenderGameplayNode.transform.position = MainCameraController.transform.position + (MainCameraController.transform.forward * 15f);
			instantiatedRenderGameplayNode.gameObject.SetActive(true);
			
			
			yield return null;
			
			SFTimeController.SharedInstance.BeginProfilerTiming();
			if (warpTransitionDelegate != null) {
				// The delegate receives the context so it can report its own units.
				warpTransitionDelegate.WarpTransitionReachedLoadPoint(this, loadingContext);
			}
			SFTimeController.SharedInstance.EndProfilerTiming("SBGameplayController gamearea prefabs and other loading");
			
			// Waits frame by frame until every counted unit has been reported.
			while (!loadingContext.LoadingIsComplete) {
				yield return SFTimeController.WaitForEndOfFrame();
			}
			
			Destroy (instantiatedRenderGameplayNode.gameObject);
			Destroy (preLoadingBallMissObj);
			yield return null;
			
			// controlled gc collect to control framerate stutters a little
			MainCameraController.SetBloomIntensity(0.01f);
			yield return null;
			
			MainCameraController.SetBloomIntensity(0f);
			yield return null;
			
			SFTimeController.SharedInstance.BeginProfilerTiming();
			// Collection runs while time is still frozen and audio is still silent.
			System.GC.Collect();
			SFTimeController.SharedInstance.EndProfilerTiming("SBObjectCache GC.Collect()");
			
			// Audio comes back before time resumes.
			AudioListener.volume = initialAudioVolume;
			yield return SFTimeController.WaitForEndOfFrame();
			
			timeControl.TimeScalarValue = 1f;
			// Time runs at normal scale again, then the scalar is released.
			timeControl.Invalidate();
		}
		
		
		
		#endregion
		
		// Marks the blast as played, puts every paddle's audio in full burn, stops build-up
		// looping and plays the blast at pitch 0.6.
		EndWarpBuildUpAndPlayFinalBlastAudio();
		// One burst equal to the current emission rate, then continuous emission stops.
		WarpEmitter.Emit((int)WarpEmitter.GetEmissionRateSF());
		WarpEmitter.SetEmissionRateSF(0);
		
		// From here Update pushes the spikes outward each frame.
		reachedWarpBlastSwitchPoint = true;
		
		yield return SFTimeController.WaitForEndOfFrame();
		
		#region second warp effect call
		
		// Length of the field of view return; the final wait adds 0.1 s on top.
		float finishDelay = 3.0f;
		SetupLowResToHighResBlendSwitch();
		
		// Blend runs from the destination low-res back to full-res over 1 s, without changing
		// rotation.
		AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0, 1f, SBEaseType.Linear, new DidUpdateToValueDelegate(UpdateSkyboxWithoutRotationBlendTo)));
		
		// Field of view returns from 175 to the destination state's device value over 3 s.
		AddAnimatedValue(new SFAnimatedValueDelegated(endingFieldOfView, SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningTo), finishDelay * speedFactor, SBEaseType.EaseInOutCubic, new DidUpdateToValueDelegate(UpdateMainCamFieldOfViewTo)));
		AddAnimatedValue(new SFAnimatedValueDelegated(endingFieldOfView, SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningTo, true), finishDelay * speedFactor, SBEaseType.EaseInOutCubic, new DidUpdateToValueDelegate(UpdateUICamFieldOfViewTo)));
		
		AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, 1.2f * speedFactor, SBEaseType.EaseInOutSine, new DidUpdateToValueDelegate(UpdateBloomIntensityTo)));
		
		AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, 1f * speedFactor, SBEaseType.EaseInOutSine, new DidUpdateToValueDelegate(UpdateWirlEffectStrengthTo)));
		
		// Distortion ramps down over 2.75 s, from 120 to 60 emission.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 2.75f * speedFactor, SBEaseType.Linear, new DidUpdateToValueDelegate(RampDownDistortionEffect)));
		
		// After 0.1 s, drives the delegate's fade value from 0 back up to 1 over 0.5 s.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 0.5f, SBEaseType.EaseOutCubic, new DidUpdateToValueDelegate(UpdateBackgroundVisualsFadeOut)).AddDelay(0.1f));
		
		yield return SFTimeController.WaitForEndOfFrame();
		
		if (warpTransitionDelegate != null) {
			warpTransitionDelegate.WarpTransitionWillEnd(this);
		}
		
		// Waits 3.1 s so the 3 s field of view return has finished before the final values are
		// set.
		yield return SFTimeController.WaitForSeconds((finishDelay + 0.1f) * speedFactor);
		
		FinishWarpEffect();
		#endregion
		#endregion
		
	}
	
	private void LoadingIndicatorWillBegin() {
		loadIndicatorStartPos = WarpLoadingIndicator.transform.localPosition;
		// A new list is made each time loading starts, so spikes from an earlier load are not
		// tracked.
		warpLoadingIndicatorSpikes = new List<GameObject>();
	}
	
	private void IncrementLoadingIndicator(SBLoadingContext loadingContext) {
		int unitsToLoad = loadingContext.UnitsToLoad;
		
		// With 8 units each spike is 45 degrees apart; the k-th spike is rotated to -45·k degrees
		// about z.
		float spikeRotationDegreeIncrement = 360.0f / unitsToLoad;
		int numUnitsLoadedSoFar = loadingContext.UnitsLoadedSoFar;
		
		GameObject spikeInstance = Instantiate(WarpLoadingIndicatorSpikeTemplate);
		spikeInstance.transform.parent = this.transform;
		spikeInstance.transform.localPosition = loadIndicatorStartPos;
		// The count is read before the new unit is counted, so the first spike sits at 0 degrees.
		spikeInstance.transform.localRotation = Quaternion.Euler(0f, 0f, -numUnitsLoadedSoFar * spikeRotationDegreeIncrement);
		
		if (warpLoadingIndicatorSpikes != null) {
			warpLoadingIndicatorSpikes.Add(spikeInstance);
			spikeInstance.gameObject.SetActive(true);
		} else {
			// The spike is still created and shown under this transform but is not tracked or
			// moved outward.
			Debug.LogWarning("this.warpLoadingIndicatorSpikes = null");
		}
	}
	
	private IEnumerator co_BeginSpikeBlastOutAnimation() {
		// Moves every spike outward each frame until the coroutine is stopped; it needs
		// warpLoadingIndicatorSpikes to be non-null.
		while (true) {
			for (int i=0; i<warpLoadingIndicatorSpikes.Count; i++) {
				warpLoadingIndicatorSpikes[i].transform.Translate(spikeBlastOutSpeed * SFTime.gameplayDeltaTime, 0.0f, 0.0f, Space.Self);
			}
			
			yield return SFTimeController.WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// The wide angle reached at the switch point.
	/// </summary>
	private float switchPointFieldOfView = 168f;
	/// <summary>
	/// The widest angle, reached just before loading.
	/// </summary>
	private float endingFieldOfView = 175f;
	
	private void FinishWarpEffect() {
		// Sets the end values directly so the final field of view does not depend on animation
		// timing.
		UpdateMainCamFieldOfViewTo(SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningTo));
		UpdateUICamFieldOfViewTo(SBGameController.FieldOfViewForCurrentDevice(gameStateToTransitioningTo, true));
		
		// When no blend material was built, the current skybox stays in place.
		if (skyboxBlendMaterial != null) {
			RenderSettings.skybox = WarpToSkyBoxInfo.SkyboxMaterial;
			MainCameraController.SetSkyboxRotation(WarpToSkyBoxInfo.skyboxRotation);
		}
		
		if (DistortionParticleSystem != null)   Destroy(DistortionParticleSystem.gameObject);
		
		QualitySettings.antiAliasing = antiAliasingAtStart;
		
		// Destroying its own GameObject makes the controller one-shot; each warp needs a new
		// instance.
		Destroy (this.gameObject);
	}
	
	private void UpdateTwirlEffect() {
		// Uses menu delta time, so the twirl keeps turning while gameplay time is frozen.
		twirlTimeVal += SFTime.menuDeltaTime * twirlSpeedFactor;

		if (TwirlFilter != null) {
			TwirlFilter.angle = 5f * twirlAngleFactor;
			
			float finalRadius = 0.25f * twirlRadiusFactor;
			// With radius factor 1, finalRadius is 0.25 and the centre circles between 0.375 and
			// 0.625 on each axis around the middle of the screen.
			TwirlFilter.center = new Vector2((Mathf.Sin(twirlTimeVal)+1) / 2f * finalRadius + (1f-finalRadius)/2f, (Mathf.Cos(twirlTimeVal)+1) / 2f * finalRadius + (1f-finalRadius)/2f);
			// Radius is 0.24 on both axes with size factor 1.
			TwirlFilter.radius = Vector2.one * 0.6f * 0.4f * twirlSizeFactor;
		}
	}
	
	private void UpdateWarpChargeUpAudio(float percentage) {
		// Pitch moves linearly from start to end pitch as the ramp goes from 0 to 1.
		WarpChargeUpAudioSource.pitch = WarpChargeUpAudioStartPitch + ((WarpChargeUpAudioEndPitch - WarpChargeUpAudioStartPitch) * percentage);
		if (!WarpChargeUpAudioSource.isPlaying) {
			Log("-= WarpChargeUpAudioSource Play", null);
			WarpChargeUpAudioSource.loop = true;
			WarpChargeUpAudioSource.Play();
		}
	}
	
	private void EndWarpChargeAndPlayBlastForwardAudio() {
		// Clearing loop lets the current cycle finish and then stop.
		WarpChargeUpAudioSource.loop = false;
		WarpBlastForwardAudioSource.Play();
		Log("-= WarpBlastForwardAudioSource Play (in EndWarpChargeAndPlayBlastForwardAudio)", null);
	}
	
	private void UpdateWarpTransitionBuildUpAudio(float percentage) {
		// Pitch runs from 0.5 at 0 to 3.7 at 1.
		WarpTransitionBuildUpAudioSource.pitch = 0.5f + (3.2f * percentage);
		
		// Once the final blast has played, the build-up is not restarted even if the animation is
		// still running.
		if (!havePlayedFinalBlastAudio) {
			if (!WarpTransitionBuildUpAudioSource.isPlaying) {
				Log("-= WarpTransitionBuildUpAudioSource Play", null);
				WarpTransitionBuildUpAudioSource.loop = true;
				WarpTransitionBuildUpAudioSource.Play();
			}
		}
	}
	
	private void EndWarpBuildUpAndPlayFinalBlastAudio() {
		havePlayedFinalBlastAudio = true;
		foreach (SBPaddleController gameContextPaddleController in gameContext.AllPaddleControllers()) {
			gameContextPaddleController.AudioController.SetupForFullBurn();
		}
		Log("-= WarpTransitionBuildUpAudioSource.loop = false", null);
		WarpTransitionBuildUpAudioSource.loop = false;
		WarpBlastForwardAudioSource.pitch = 0.6f;
		WarpBlastForwardAudioSource.Play();
		Log("-= WarpBlastForwardAudioSource Play (in EndWarpBuildUpAndPlayFinalBlastAudio)", null);
	}
	
	/// <summary>
	/// Shown in the inspector's context menu, it logs the three warp audio sources.
	/// </summary>
	[ContextMenu ("Debug Warp Audio")]
	private void PrintAudioState() {
		Log("Time.time is " + Time.time, null);
		PrintInfoForAudioSource("WarpChargeUpAudioSource", WarpChargeUpAudioSource);
		PrintInfoForAudioSource("WarpBlastForwardAudioSource", WarpBlastForwardAudioSource);
		PrintInfoForAudioSource("WarpTransitionBuildUpAudioSource", WarpTransitionBuildUpAudioSource);
	}
	
	private void PrintInfoForAudioSource(string audioSourceName, AudioSource audioSource) {
		Log("-= " + audioSourceName + " is playing: " + audioSource.isPlaying + " is enabled: " + audioSource.enabled + " volume: " + audioSource.volume + "pitch: " + audioSource.pitch + " clip: " + audioSource.clip, null);
	}
	
	private void BugLog(string logstring) {
	}
	
	private void BeginShipAndCameraMovement() {
		// Raises the paddle 2 units along its up axis over 1.1 s, then launches it; the
		// time-scale-independent updates keep these tweens running while time is frozen.
		HOTween.To (gameContext.PlayerPaddleController.transform, 1.1f, new TweenParms().Prop("localPosition", gameContext.PlayerPaddleController.transform.localPosition + (gameContext.PlayerPaddleController.transform.up * 2.0f)).Ease(EaseType.EaseInOutSine).OnComplete(LaunchShipAndCameraForward).UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}
	
	private void LaunchShipAndCameraForward(TweenEvent tweenEvent) {
		// Moves 100 units forward over 1 s from wherever the rise ended.
		HOTween.To (gameContext.PlayerPaddleController.transform, 1.0f, new TweenParms().Prop("localPosition", gameContext.PlayerPaddleController.transform.localPosition + (gameContext.PlayerPaddleController.transform.forward * 100.0f)).Ease(EaseType.EaseInOutQuint).UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}
	
	private void UpdateShipWarpChargeToPercentage(float percentage) {
		// Applied to every paddle, not just the player's.
		foreach (SBPaddleController paddleControllerForGameContext in gameContext.AllPaddleControllers()) {
			paddleControllerForGameContext.PlasmaTrailController.SetWarpStarterEmitterToPercentage(percentage);
		}
	}
	
	private void BeginShipWarpTrails() {
		foreach (SBPaddleController paddleControllerForGameContext in gameContext.AllPaddleControllers()) {
			paddleControllerForGameContext.PlasmaTrailController.BeginWarpTrail();
		}
	}
	
	private void EndShipWarpTrails() {
		foreach (SBPaddleController paddleControllerForGameContext in gameContext.AllPaddleControllers()) {
			paddleControllerForGameContext.PlasmaTrailController.EndWarpTrail();
		}
	}
	
	
	#region animation methods
	private void UpdateWirlEffectStrengthTo(float newValue) {
		// For example, 0.5 gives speed factor 32.5 and angle factor 0.65, so the twirl angle
		// becomes 3.25.
		twirlSpeedFactor = newValue * 65f;
		twirlAngleFactor = newValue * 1.3f;
	}
	
	private void UpdateDistortionEffectPercentage(float percentage) {
		if (DistortionParticleSystem != null) {
			// Lerps from the current colour each call, so the approach to white compounds over
			// frames.
			DistortionParticleSystem.startColor = Color.Lerp(DistortionParticleSystem.startColor, Color.white, percentage);
			// Emission rises from 60 to 120, speed from 5 to 15 and size from 1.71 to 2.71.
			DistortionParticleSystem.SetEmissionRateSF(60 + percentage * 60);
			DistortionParticleSystem.startSpeed = 5 + percentage * 10;
			DistortionParticleSystem.startSize = 1.71f + percentage * 1;
		}
	}
	
	private void RampDownDistortionEffect(float percentage) {
		if (DistortionParticleSystem != null) {
			// Colour fades from white to clear, emission falls from 120 to 60 and speed from 15 to
			// 10; size keeps its last value.
			DistortionParticleSystem.startColor = Color.Lerp(Color.white, Color.clear, percentage);
			DistortionParticleSystem.SetEmissionRateSF(120 - percentage * 60);
			DistortionParticleSystem.startSpeed = 15 - percentage * 5;
		}
	}
	
	private void UpdateBloomIntensityTo(float newValue) {
		// When bloom is missing or disabled, brightness goes through the gradient overlay instead;
		// input 1 gives overlay alpha 0.86.
		if (BloomFilter != null && BloomFilter.enabled) {
			BloomFilter.bloomIntensity = newValue * BloomMaxIntensity;
		}
		else {
			float matchBrightness = newValue * 0.86f;
			Color gradientOverlayBrightness = new Color(1f, 1f, 1f, matchBrightness);
			BrightenGradientMask.SetGradientColors(new Color[] { gradientOverlayBrightness, gradientOverlayBrightness, gradientOverlayBrightness, gradientOverlayBrightness }, false);
		}
	}
	
	public void UpdateSkyboxWithoutRotationBlendTo(float newValue) {
		if (skyboxBlendMaterial != null) {
			skyboxBlendMaterial.SetFloat("_Blend", newValue);
		}
	}
	
	public void UpdateSkyboxBlendTo(float newValue) {
		// Blend and rotation move together, so at 0.5 the skybox rotation is halfway between
		// source and destination.
		if (skyboxBlendMaterial != null) {
			skyboxBlendMaterial.SetFloat("_Blend", newValue);
			MainCameraController.SetSkyboxRotation(Vector3.Slerp(WarpFromSkyBoxInfo.skyboxRotation, WarpToSkyBoxInfo.skyboxRotation, newValue));
		}
	}
	
	public void UpdateMainCamFieldOfViewTo(float newValue) {
		MainCameraController.SetFieldOfView(newValue);
	}
	
	public void UpdateUICamFieldOfViewTo(float newValue) {
		// While paused, the UI camera is held at the gameplay field of view instead of the
		// animated value.
		if (SFTimeController.SharedInstance.Paused) {
			newValue = SBGameController.FieldOfViewForCurrentDevice(SBMainGameState.Gameplay);
		}
		MainCameraController.UICameraController.SetFieldOfView(newValue);
	}
	
	public void UpdateWarpEmitterToLifetimePercentage(float newValue) {
		// Lifetime is 2.58 s at 1 and 1.29 s at 0.5.
		WarpEmitter.startLifetime = 2.58f * newValue;
	}
	
	private void BeginCameraRotationEffect() {
		// Captures the camera's current rotation so the spin starts from where the camera is now.
		startMainCamRotation = MainCameraController.GetComponent<Camera>().transform.rotation;
		float delayAmount = 0.5f;
		// Runs 2.35 s after a 0.5 s delay, so the spin ends 2.85 s after it is started.
		AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, -0.35f + 3.2f - delayAmount, SBEaseType.EaseInOutQuint, new DidUpdateToValueDelegate(UpdateCameraRotationEffectToPercentage)).AddDelay(delayAmount));
	}
	
	public void UpdateCameraRotationEffectToPercentage(float percentage) {
		Quaternion spinningRotationWithRollAdjustment;
		// On the simpler path the camera spins a full 360 degrees about x from the start rotation;
		// otherwise it slerps toward the end rotation.
		if (SBPerformanceSettings.UseSimplierBloomEffect()) {
			spinningRotationWithRollAdjustment = Quaternion.Euler(percentage * 360f, 0f, 0f);
			spinningRotationWithRollAdjustment *= startMainCamRotation;
		} else {
			spinningRotationWithRollAdjustment = Quaternion.Slerp(startMainCamRotation, endMainCamRotation, percentage);
		}
		
		float rotationReachingTargetPecentage = 0.5f;
		if (percentage < rotationReachingTargetPecentage) {
			MainCameraController.GetComponent<Camera>().transform.rotation = spinningRotationWithRollAdjustment;
		} else {
			// The second half is remapped to 0..1, so percentage 0.75 slerps halfway from the
			// spinning rotation to the end rotation.
			float finalRotationPercentage = (percentage - rotationReachingTargetPecentage) * (1f / (1f - rotationReachingTargetPecentage));
			MainCameraController.GetComponent<Camera>().transform.rotation = Quaternion.Slerp(spinningRotationWithRollAdjustment, endMainCamRotation, finalRotationPercentage);
		}
	}
	
	private void UpdateBackgroundVisualsFadeOut(float percentage) {
		// Forwards the value to the delegate, which decides how the current visuals fade.
		if (warpTransitionDelegate != null)  warpTransitionDelegate.WarpTransitionShouldFadeOutCurrentVisualsToPercentage(this, percentage);
	}
	
	// MARK: utility methods
	public void UpdateTargetRotationMovementToPercentage(float newValue) {
		// Lerps straight between the stored start and end rotations, without the spin or the
		// two-phase blend.
		MainCameraController.GetComponent<Camera>().transform.rotation = Quaternion.Lerp(startMainCamRotation, endMainCamRotation, newValue);
	}
	#endregion
}
