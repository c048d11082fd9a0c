/*
 * Runs the main camera's extra visuals and audio. A vertex-grid distortion overlay is reparented
 * onto the UI camera and rescaled each frame to its field of view, and a Beautify controller is
 * attached to the UI camera. The class also handles lazily created space debris and fog effects, a
 * bloom filter, a fast-movement sound ramp, skybox rotation and debug gradient quads. Most public
 * methods are hooks for warp, galaxy-map, level-transition and pause events, and they forward to
 * the background visuals, debris, fog and Beautify controllers. UICameraController must be
 * assigned before the grid, Beautify or broadcast code runs. EnableVertexGrid must precede
 * SetupBeautifyShader, which otherwise logs an error and returns.
 */
using UnityEngine;

public class SBMainCameraController : SFUnityAnimatableMonoBehavior {

	public SFVertexGradientColorController baseGradientQuadController;
	public Texture touchInputIndicatorTex;
	public Texture touchInputCornerAreaTex;

	public SFScreenVertexGridController vertexGridPrefab;
	SFScreenVertexGridController vertexGridController;
	Camera overlayRenderCamera;

	public SBBackgroundVisualsController backgroundVisualsController;

	Camera _camComponent;
	/// <summary>
	/// Looks up the Camera once and caches it; a destroyed component compares equal to null in
	/// Unity, so it would be fetched again.
	/// </summary>
	public Camera CameraComponent {
		get {
			if (_camComponent == null) {
				_camComponent = GetComponent<Camera>();
			}
			return _camComponent;
		}
	}
	SBEnhancedGraphicalEffectsController enhancedEffectsController;
	SBSpaceDebrisEffectController _spaceDebrisController;

	public SBSpaceFogController SpaceFogEffectPrefab;
	SBSpaceFogController _spaceFogController;

	public Bloom BloomFilter;

	/// <summary>
	/// False until EnableVertexGrid has created the grid and the grid reports it uses its overlay
	/// shader.
	/// </summary>
	public bool isUsingOverlayRendering {
		get {
			return (vertexGridController != null && vertexGridController.isUsingOverlayShader);
		}
	}

	public SF3DUICameraController UICameraController { get; set; }
	public SBGameWorldLightingController WorldLightingContorller { get; set; }

	SFAnimatedValue fastMovementAudioAnimation;

	public Vector3 skyboxRotationOverride = Vector3.zero;

	void Awake() {
		GetComponent<Camera>().farClipPlane = 2000f;
	}

	/// <summary>
	/// Runs after every Update in the frame, so field-of-view changes made there are reflected in
	/// the grid scale before rendering.
	/// </summary>
	void LateUpdate() {
		if (vertexGridController != null && MoveVertexGridToUICam()) {
			float currentUICamFov = UICameraController.Camera.fieldOfView;
			// ValueBasedOnRatioType picks one of the three values per ratio type; two cases give
			// 121.9 with a scalar of 1, the other 161.92 × 0.8 ≈ 129.5.
			float ratioBasedWidthOfPrimaryScreen = SFEngineController.ValueBasedOnRatioType(161.92f, 121.9f, 121.9f);
			float ratioBasedWidthScalar = SFEngineController.ValueBasedOnRatioType(0.8f, 1, 1);
			float normalizedFov = 0.2222495f;
			// Width at the grid's 950-unit offset ahead of the UI camera, times normalizedFov; at
			// a 60 degree field of view, tan(30°) × 950 × 0.2222495 ≈ 121.9, the same scale
			// EnableVertexGrid assigns.
			float viewWidthAt950 = Mathf.Tan((Mathf.PI/180f) * currentUICamFov / 2f) * 950 * normalizedFov;
			vertexGridController.renderGrid.transform.localScale =
				new Vector3(
					viewWidthAt950,
					ratioBasedWidthOfPrimaryScreen * ratioBasedWidthScalar,
					viewWidthAt950);
		}
		// The overlay camera renders into a texture the grid samples, so it copies the main
		// camera's field of view every frame to keep both views aligned.
		if (overlayRenderCamera != null) {
			overlayRenderCamera.fieldOfView = CameraComponent.fieldOfView;
		}
	}

	/// <summary>
	/// The broadcast indicator logic runs only when the device supports ReplayKit and broadcasting.
	/// The indicator is shown, anchored to the grid's render grid with the microphone and camera
	/// flags, while a broadcast is active and not paused. It is hidden otherwise, including when no
	/// grid exists.
	/// </summary>
	public override void Update() {
		base.Update();

		if (Vellelix.iOS.ReplayKit.replayKitAvailableOnDevice &&
			Vellelix.iOS.ReplayKit.broadcastingIsAvailableOnDevice) {
			if (vertexGridController != null &&
				Vellelix.iOS.ReplayKit.broadcastingIsActive &&
				!Vellelix.iOS.ReplayKit.broadcastingIsPaused) {
				UICameraController.ShowLiveBroadcastingIndicator(
					vertexGridController.renderGrid.transform,
					Vellelix.iOS.ReplayKit.broadcastingMicrophoneIsActive,
					Vellelix.iOS.ReplayKit.broadcastingWebCamIsActive
				);
			} else {
				UICameraController.HideLiveBroadcastingIndicator();
			}
		}
	}

	public void SetFieldOfView(float newFov) {
		CameraComponent.fieldOfView = newFov;
	}

	/// <summary>
	/// Parents the UI camera under this camera so it follows it; with andZeroTransform it is also
	/// snapped onto this camera's position and rotation.
	/// </summary>
	public void GatherUICam(bool andZeroTransform) {
		UICameraController.transform.parent = transform;
		if (andZeroTransform) {
			UICameraController.transform.localPosition = Vector3.zero;
			UICameraController.transform.localRotation = Quaternion.identity;
		}
	}

	public bool UICamIsChild() {
		return (UICameraController.transform.parent == transform);
	}

	public void DecoupleUICam() {
		UICameraController.transform.parent = null;
	}

	/// <summary>
	/// Keeps both cameras on the same field of view; LateUpdate then rescales the grid from the UI
	/// camera's new value.
	/// </summary>
	public void SetFieldOfViews(float newFieldOfView) {
		SetFieldOfView(newFieldOfView);
		UICameraController.SetFieldOfView(newFieldOfView);
	}

	/// <summary>
	/// Enables when no grid exists yet or it is inactive, otherwise disables.
	/// </summary>
	public void SwitchVertexGrid() {
		if (vertexGridController == null || !vertexGridController.gameObject.activeSelf) {
			EnableVertexGrid();
		} else {
			DisableVertexGrid();
		}
	}

	/// <summary>
	/// Does nothing beyond a log when SFEngineController.UnityIsPro() is false. The grid is
	/// instantiated once from vertexGridPrefab and reused, but SetupForCamera runs on every call.
	/// </summary>
	public void EnableVertexGrid() {
		if (!SFEngineController.UnityIsPro()) {
			Debug.Log("Can't enable vertex grid on non-pro");
			return;
		}
		if (this.vertexGridController == null) {
			vertexGridController = Instantiate<SFScreenVertexGridController>(vertexGridPrefab);
		}
		this.vertexGridController.SetupForCamera(GetComponent<Camera>());

		// MoveVertexGridToUICam always returns true, so this branch always runs. The render grid
		// is moved under the UI camera and the grid object's own camera is disabled. The render
		// grid is put on layer 17, placed 950 units ahead and rotated -90 degrees about x. Its
		// starting scale of 121.9 is overwritten by LateUpdate.
		if (this.MoveVertexGridToUICam()) {
			this.vertexGridController.renderGrid.transform.parent = SBGameController.SharedInstance.MainGameInstance.CameraController.UICameraController.transform;
			this.vertexGridController.GetComponent<Camera>().enabled = false;
			this.vertexGridController.renderGrid.gameObject.layer = 17;
			this.vertexGridController.renderGrid.transform.localPosition = new Vector3(0f, 0f, 950f);
			this.vertexGridController.renderGrid.transform.localRotation = Quaternion.Euler(-90, 0f, 0f);
			this.vertexGridController.renderGrid.transform.localScale = Vector3.one * 121.9f;
		}

		// Created once: a camera parented at zero under this one that clears to transparent and
		// renders only layer 22. It draws into a half-screen-size texture (integer division, e.g.
		// 1334×750 gives 667×375) with a 16-bit depth buffer, which becomes the grid material's
		// _OverlayTex.
		if (this.vertexGridController.isUsingOverlayShader && overlayRenderCamera == null) {
			overlayRenderCamera = new GameObject("Overlay Render Camera").AddComponent<Camera>();
			overlayRenderCamera.transform.AddChildGameObjectToParentAtZero(transform);

			overlayRenderCamera.clearFlags = CameraClearFlags.SolidColor;
			overlayRenderCamera.backgroundColor = Color.clear;
			overlayRenderCamera.targetTexture = new RenderTexture(Screen.width / 2, Screen.height / 2, 16);
			overlayRenderCamera.cullingMask = SFMath.BitMaskFor32BitIndexes(
				22
			);

			vertexGridController.renderGrid.material.SetTexture("_OverlayTex", overlayRenderCamera.targetTexture);

		}

		if (this.vertexGridController.renderGrid != null) {
			this.vertexGridController.renderGrid.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Fixed to true; both LateUpdate and EnableVertexGrid branch on it.
	/// </summary>
	public bool MoveVertexGridToUICam() {
		return true;
	}

	/// <summary>
	/// Stops the grid's rendering and hides its render grid but keeps the instance, so a later
	/// EnableVertexGrid reuses it.
	/// </summary>
	public void DisableVertexGrid() {
		if (!SFEngineController.UnityIsPro()) {
			Debug.Log("Can't un-enable vertex grid on non-pro");
			return;
		}

		if (this.vertexGridController != null) {
			this.vertexGridController.DisableRendering();
			this.vertexGridController.renderGrid.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Null until EnableVertexGrid has created the grid.
	/// </summary>
	public Camera DistortionCamera() {
		if (this.vertexGridController != null) {
			return this.vertexGridController.distortionEffectsCamera;
		}
		return null;
	}

	/// <summary>
	/// Requires the grid. The Beautify controller is added to the UI camera only on the first call;
	/// later calls just re-enable the existing effect and hand it to the grid again.
	/// </summary>
	public void SetupBeautifyShader() {
		if (this.vertexGridController == null) {
			Debug.LogError("Unexpected state, this.beautifyEffect: " + enhancedEffectsController + " this.vertexGridController: " + vertexGridController);
			return;
		}
		if (enhancedEffectsController == null) {
			enhancedEffectsController = UICameraController.gameObject.AddComponent<SBEnhancedGraphicalEffectsController>();
			enhancedEffectsController.SetupBeautifyEffect();
		}

		enhancedEffectsController.beautifyEffect.enabled = true;

		if (this.vertexGridController != null) {
			this.vertexGridController.activeBeautifyEffect = enhancedEffectsController.beautifyEffect;
		}
	}

	/// <summary>
	/// Skips everything if Beautify was never set up; the controller is kept, so
	/// SetupBeautifyShader can re-enable it.
	/// </summary>
	public void DisableBeautifyShader() {
		if (enhancedEffectsController != null && enhancedEffectsController.beautifyEffect != null) {
			enhancedEffectsController.beautifyEffect.enabled = false;
			this.vertexGridController.activeBeautifyEffect = null;
		}
	}

	/// <summary>
	/// Only works after SetupBeautifyShader has created the controller; otherwise logs an error.
	/// </summary>
	public void SetBeautifySharpen(float newSharpen) {
		if (enhancedEffectsController != null) {
			enhancedEffectsController.beautifyEffect.sharpen = newSharpen;
		} else {
			Debug.LogError("No beautify to sharpen");
		}
	}

	public void WarpTransitionWillBegin(SBWarpSkyboxTransitionController warpTransitionController) {
		backgroundVisualsController.WarpTransitionWillBegin(warpTransitionController);
	}

	public void WarpTransitionShouldFadeOutCurrentVisualsToPercentage(SBWarpSkyboxTransitionController warpTransitionController, float percentage) {
		backgroundVisualsController.SetBackgroundVisualsToVisibility(percentage);
	}

	/// <summary>
	/// Besides forwarding, clears the fog particles at the switch point. Reading SpaceFogController
	/// creates the fog if needed and returns null when no prefab is set, hence the check.
	/// </summary>
	public void WarpTransitionReachedSwitchPoint(SBWarpSkyboxTransitionController warpTransitionController) {
		backgroundVisualsController.WarpTransitionReachedSwitchPoint(warpTransitionController);

		if (SpaceFogController != null) {
			SpaceFogController.FogParticleSystem().Clear();
		}
	}

	public void WarpTransitionWillEnd(SBWarpSkyboxTransitionController warpTransitionController) {
		backgroundVisualsController.WarpTransitionWillEnd(warpTransitionController);
	}

	public void WillBeginTransitioningToGalaxyMap() {
		backgroundVisualsController.WillBeginTransitioningToGalaxyMap();
	}

	/// <summary>
	/// Background visibility is the inverse of map progress: 0.25 of the way to the map leaves the
	/// visuals at 0.75.
	/// </summary>
	public void IsTransitioningToGalaxyMapAtPercentage(float percentage) {
		backgroundVisualsController.SetBackgroundVisualsToVisibility(1 - percentage);
	}

	public void WillBeginTransitioningAwayFromGalaxyMap() {
		backgroundVisualsController.WillBeginTransitioningAwayFromGalaxyMap();
	}

	/// <summary>
	/// The debris and fog getters create those effects on first use. Beautify snaps to gameplay
	/// settings with no animation.
	/// </summary>
	public void WillBeginGameplayWithVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData) {
		SpaceDebrisController.WillBeginGameplayWithVisualData(skyboxVisualData);
		SpaceFogController.WillBeginGameplayWithVisualData(skyboxVisualData);
		backgroundVisualsController.WillBeginGameplayWithVisualData(skyboxVisualData);

		if (enhancedEffectsController != null) {
			enhancedEffectsController.SetupBeautifyEffectForGameplay();
		}
	}

	public void BeginBackgroundVisuals() {
		backgroundVisualsController.BeginBackgroundVisuals();
	}

	/// <summary>
	/// The main menu also snaps Beautify to menu settings without animating.
	/// </summary>
	public void BeginBackgroundVisualsForMainMenu() {
		backgroundVisualsController.BeginBackgroundVisualsForMainMenu();
		if (enhancedEffectsController != null) {
			enhancedEffectsController.SetupBeautifyEffectForMenu();
		}
	}

	/// <summary>
	/// Beautify fades over 0.5 s to distortion 0 with gameplay bloom;
	/// FadeAwayTransitionParticleEffects brings distortion back to 1 the same way.
	/// </summary>
	public void SetupTransitionParticleEffects() {
		SpaceDebrisController.WillBeginNewLevelTransition();
		SpaceFogController.WillBeginNewLevelTransition();
		if (enhancedEffectsController != null) {
			enhancedEffectsController.AnimateBeautifyToLevelTransitioningBeginning();
		}
	}

	public void FadeAwayTransitionParticleEffects() {
		SpaceDebrisController.WillEndLevelTransition();
		SpaceFogController.WillEndLevelTransition();
		if (enhancedEffectsController != null) {
			enhancedEffectsController.AnimateBeautifyToLevelTransitioningEnding();
		}
	}

	public void SetTransitionParticleEffectsToPercentage(float percentage) {
		SpaceDebrisController.LevelTransitionSetToInOutPercentage(percentage);
		SpaceFogController.LevelTransitionSetToInOutPercentage(percentage);
	}

	public void SkyboxTransitionWillBegin() {
		SpaceDebrisController.SkyboxTransitionWillBegin();
		SpaceFogController.SkyboxTransitionWillBegin();
	}

	public void WillBeginGameplayGalaxyMapTransition(bool isInGameplayLocation) {
		// Debris and fog react to galaxy-map transitions only when isInGameplayLocation is true;
		// otherwise nothing happens.
		if (isInGameplayLocation) {
			SpaceDebrisController.WillBeginGameplayGalaxyMapTransition();
			SpaceFogController.WillBeginGameplayGalaxyMapTransition();
		}
	}

	public void DidReturnFromGameplayGalaxyMapTransition(bool isInGameplayLocation) {
		if (isInGameplayLocation) {
			SpaceDebrisController.DidReturnFromGameplayGalaxyMapTransition();
			SpaceFogController.DidReturnFromGameplayGalaxyMapTransition();
		}
	}

	/// <summary>
	/// Animates Beautify to menu bloom and zero distortion over overDuration; 0 applies them at
	/// once.
	/// </summary>
	public void WillRevealNeutronCore(float overDuration) {
		if (enhancedEffectsController != null) {
			enhancedEffectsController.AnimateToMenuSettings(overDuration);
		}
	}

	/// <summary>
	/// Pause menus fade Beautify to menu settings over 0.5 s, and hiding them fades back to
	/// gameplay settings.
	/// </summary>
	public void WillShowGameplayInterruptMenu() {
		if (enhancedEffectsController != null) {
			enhancedEffectsController.WillShowPauseMenu();
		}
	}

	public void WillHideGameplayInterruptMenu() {
		if (enhancedEffectsController != null) {
			enhancedEffectsController.WillHidePauseMenu();
		}
	}

	#region Background Graphical Effects

	/// <summary>
	/// Created on first access from SBObjectCache and parented at zero position and rotation under
	/// this camera so it moves with it.
	/// </summary>
	public SBSpaceDebrisEffectController SpaceDebrisController {
		get {
			if (_spaceDebrisController == null) {
				_spaceDebrisController = SBObjectCache.SharedInstance.NewSpaceDebris();
				_spaceDebrisController.transform.parent = this.transform;
				_spaceDebrisController.transform.localPosition = Vector3.zero;
				_spaceDebrisController.transform.localRotation = Quaternion.identity;
			}
			return _spaceDebrisController;
		}
	}

	/// <summary>
	/// Returns null with a warning while SpaceFogEffectPrefab is unset; otherwise instantiates the
	/// prefab once and attaches it to this camera's GameObject.
	/// </summary>
	public SBSpaceFogController SpaceFogController {
		get {
			if (_spaceFogController == null) {
				if (SpaceFogEffectPrefab == null) {
					Debug.LogWarning("Space fog prefab null!");
					return null;
				}
				_spaceFogController = Instantiate<SBSpaceFogController>(SpaceFogEffectPrefab);
				_spaceFogController.SetupOnCameraGameObject(this.gameObject);
			}
			return _spaceFogController;
		}
	}

	#endregion

	#region Glow control
	/// <summary>
	/// At or below the iPhone4S_GenOrEquiv performance tier, intensity is forced to 0. Any zero
	/// intensity disables the filter component rather than running it at zero strength.
	/// </summary>
	public void SetBloomIntensity(float bloomIntensity) {
		if (SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone4S_GenOrEquiv)) {
			bloomIntensity = 0;
		}

		if (BloomFilter == null) {
			SFDebug.LogWarning("Can't adjust bloom, no filter is set!");
			return;
		}

		BloomFilter.enabled = bloomIntensity != 0;
		BloomFilter.bloomIntensity = bloomIntensity;
	}
	#endregion

	#region Audio

	/// <summary>
	/// Completes any running ramp (passing false) before starting a new one, so only the latest
	/// drives the sound. ignoreListenerPause lets the source keep playing while AudioListener.pause
	/// is set. The ramp runs linearly in real time after delay, from 0 to 1 when rampUp is true and
	/// from 1 to 0 otherwise.
	/// </summary>
	public void BeginFastMovementAudioAnimation(float duration, bool rampUp, float delay = 0) {

		if (fastMovementAudioAnimation != null) {
			fastMovementAudioAnimation.Complete(false);
		}

		GetComponent<AudioSource>().ignoreListenerPause = true;

		fastMovementAudioAnimation = AddAnimatedValue(new SFAnimatedValueDelegated(
			rampUp ? 0 : 1,
			rampUp ? 1 : 0,
			duration, SBEaseType.Linear, SFTimeType.Real,
			SetFastMovementAudioEffectPercentage).AddDelay(delay), false
		);
	}

	/// <summary>
	/// Playback stops only at exactly 0 and starts at any positive value. Volume follows percentage
	/// and pitch rises linearly from 1 to 9; at 0.5, volume is 0.5 and pitch is 5.
	/// </summary>
	public void SetFastMovementAudioEffectPercentage(float percentage) {
		if (percentage == 0 &&
			GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop();
		} else if (percentage > 0 &&
			!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}

		GetComponent<AudioSource>().volume = percentage;
		GetComponent<AudioSource>().pitch = 1 + (percentage * 8);
	}

	#endregion

	/// <summary>
	/// Rotates whichever material is currently RenderSettings.skybox.
	/// </summary>
	public void SetSkyboxRotation(Vector3 eulerRotation) {
		SetSkyboxToRotation(RenderSettings.skybox, eulerRotation);
	}

	/// <summary>
	/// Builds a rotation-only matrix (no translation, unit scale) and stores it in the material's
	/// _MatrixRotation; the skybox shader must read that property for the rotation to show.
	/// </summary>
	public static void SetSkyboxToRotation(Material skybox, Vector3 eulerRotation) {
		Quaternion rotation = Quaternion.Euler(eulerRotation);
		Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, rotation, new Vector3(1f,1f,1f));
		skybox.SetMatrix ("_MatrixRotation", matrix);
	}
    #region Debug

	/// <summary>
	/// Untextured quad (null texture) at the base quad's depth, scaled independently on both axes.
	/// </summary>
	public SFVertexGradientColorController AddGradientSubQuad(
		Vector2 screenPercentagePosition, Vector2 screenPercentageSize
	) {
		return AddGradientSubQuad(screenPercentagePosition, screenPercentageSize, null, 0);
	}

	/// <summary>
	/// Touch point quads derive both axes from the width and sit 0.002 lower in z than the base.
	/// Corner-area quads scale each axis independently with a 0.001 offset, so the two kinds end up
	/// at different depths.
	/// </summary>
	public SFVertexGradientColorController AddGradientTouchPointSubQuad(
		Vector2 screenPercentagePosition, Vector2 screenPercentageSize
	) {
		return AddGradientSubQuad(
			screenPercentagePosition, screenPercentageSize,
			touchInputIndicatorTex,-0.002f, true);
	}
	public SFVertexGradientColorController AddGradientTouchCornerAreaSubQuad(
		Vector2 screenPercentagePosition, Vector2 screenPercentageSize
	) {
		return AddGradientSubQuad(
			screenPercentagePosition, screenPercentageSize,
			touchInputCornerAreaTex,-0.001f, false);
	}

	/// <summary>
	/// Clones baseGradientQuadController under the same parent with its position and rotation, then
	/// places it in fractions of the base quad, where 0.5 is the base's center. With a base local
	/// scale of (4, 2) and position (0.75, 0.25), the clone lands at local x, y of (1, -0.5). Size
	/// multiplies the clone's local scale per axis, or, when squared, both axes are taken from its
	/// x scale.
	/// </summary>
	SFVertexGradientColorController AddGradientSubQuad(
		Vector2 screenPercentagePosition, Vector2 screenPercentageSize, 
		Texture tex, float zOffset, bool squared = false
	) {

		SFVertexGradientColorController newQuad = GameObject.Instantiate(baseGradientQuadController);
		newQuad.transform.parent = baseGradientQuadController.transform.parent;
		SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource(
			newQuad.gameObject, baseGradientQuadController.gameObject
		);

		newQuad.GetComponent<MeshRenderer>().material.mainTexture = tex;

		if (!squared) {
			newQuad.transform.localScale = new Vector3(
				newQuad.transform.localScale.x * screenPercentageSize.x,
				newQuad.transform.localScale.y * screenPercentageSize.y,
				newQuad.transform.localScale.z
			);
		} else {
			newQuad.transform.localScale = new Vector3(
				newQuad.transform.localScale.x * screenPercentageSize.x,
				newQuad.transform.localScale.x * screenPercentageSize.y,
				newQuad.transform.localScale.z
			);
		}

		Vector3 quadScale = baseGradientQuadController.transform.localScale;

		// z keeps the cloned depth plus zOffset.
		newQuad.transform.localPosition = new Vector3(
			(screenPercentagePosition.x - 0.5f) * quadScale.x,
			(screenPercentagePosition.y - 0.5f) * quadScale.y,
			newQuad.transform.localPosition.z + zOffset
		);

		newQuad.gameObject.SetActive(true);

		return newQuad;
	}

	/// <summary>
	/// Inspector context-menu helpers that add sample quads for checking placement.
	/// </summary>
	[ContextMenu("Test sub grad quad 1")]
	void TestSubGradQuad1() {
		AddGradientSubQuad(new Vector2(0.75f, 0.75f), new Vector2(0.5f, 0.5f));
	}
	[ContextMenu("Test sub grad quad 2")]
	void TestSubGradQuad2() {
		AddGradientSubQuad(new Vector2(0.75f, 0.25f), new Vector2(0.5f, 0.5f));
	}
	[ContextMenu("Test sub grad quad 3")]
	void TestSubGradQuad3() {
		AddGradientSubQuad(new Vector2(0.167f, 0.833f), new Vector2(0.333f, 0.333f));
	}

    #endregion
}
