/*
 * Builds and animates a galaxy map scene: a textured galaxy sprite, one marker per star system
 * reachable from the galaxy's entry system, Vectrosity lines between neighbouring systems,
 * indicators for neighbouring galaxies, and an optional warp path. SetupForGalaxy must run first;
 * it makes template indicator copies and then walks the system graph depth first, recording each
 * point's depth so AnimateIn can reveal the map one depth layer at a time. A single
 * SFAnimatedValueSet, ticked in Update, drives the animate-in, animate-out and focus changes,
 * while the warp path uses the base class's AddAnimatedValue. Input arrives through responders
 * registered with SFInputController and is passed on to the owning SBGalaxyMapController, and the
 * mapPointInfos list is the shared state nearly every method reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vectrosity;

/// <summary>
/// Map view for one galaxy; it also acts as the navigation controller whose selectable items are
/// the map point indicator responders.
/// </summary>
public class SBGalaxyMapGalaxyImageController : SFInputSelectableItemsController
{
	/// <summary>
	/// Set only by SetupForGalaxy; AddNextGalaxyIndicators compares neighbour galaxies'
	/// RequiredCores against this model to place their indicators.
	/// </summary>
	public SBGalaxyMapModel GalaxyModel { get; private set; }
	private SBGalaxyMapController MainMapController;
	/// <summary>
	/// The system the player is currently at; the map point built for it gets the ship indicator
	/// instead of a cube, and it is the start of any warp path.
	/// </summary>
	public SBGalaxyMapSystemModel StartFromSystem { get; private set; }
	
	public GameObject GalaxySprite;
	public Light GalaxyLight;
	/// <summary>
	/// Light intensity read before SetupForGalaxy sets the light to zero; AnimateOut scales from it
	/// and SwitchToForegroundState restores it.
	/// </summary>
	private float galaxyLightStartIntensity;
	
	public GameObject MapPointQuad;
	public GameObject MapPointFocusQuad;

	public Material LineMaterial;
	public Material LineFadedOutMaterial;
	public Texture2D LineEndCapTexture;
	
	public GameObject IndicatorCubePrefab;
	public GameObject IndicatorCubePrefabMainMenu;
	public GameObject IndicatorCubePrefabGalaxyEndPoint;
	public GameObject ShipIndicatorPrefab;
	public GameObject NextGalaxyIndicatorCubePrefab;
	
	public ParticleSystem MapPointFlashEmitter;
	public ParticleSystem GalaxySparkleEmitter;
	
	public AudioClip TappedMapPointAudio;
	public float TappedMapPointAudioVolume = 1.0f;
	public AudioClip BackFromMapPointAudio;
	public float BackFromMapPointAudioVolume = 1.0f;
	public AudioClip MapPointPingAudio;
	public float MapPointPingAudioVolume = 1.0f;
	public AudioClip WarpSelectedAudio;
	public float WarpSelectedAudioVolume = 1.0f;
	
	/// <summary>
	/// One entry per system reached from the entry system, in depth-first discovery order;
	/// GalaxySystemModelForMapPointIndex indexes into this order.
	/// </summary>
	private List<SBGalaxyMapPointInfo> mapPointInfos = new List<SBGalaxyMapPointInfo>();
	private List<SBGalaxyMapGalaxyPointInputResponder> nextGalaxyIndicators = new List<SBGalaxyMapGalaxyPointInputResponder>();
	
	/// <summary>
	/// Per-instance copies of the serialized materials, so changing path alpha here does not alter
	/// the shared assets.
	/// </summary>
	private Material PointMaterial;
	private Material PathMaterial;
	private Material PathFadedOutMaterial;
	
	public GameObject CameraReferenceGameObject;
	
	/// <summary>
	/// Seconds for the whole layer-by-layer reveal; every depth layer plus the two endpoint slots
	/// gets an equal share of it.
	/// </summary>
	private float animateInSlideDuration = 1.2f;
	
	/// <summary>
	/// True while the reveal runs; it hides flash emitters and blocks navigation highlighting.
	/// </summary>
	private bool isAnimatingIn;
	/// <summary>
	/// Set once the first reveal finishes and never cleared in this class, so taps stay accepted
	/// after AnimateOut.
	/// </summary>
	private bool hasAnimatedIn;
	private bool allowNavItemSelectionHighlighting;
	
	private SFAnimatedValueSet mainAnimatorSet;
	private float lastPingPercentageValue;
	
	// Some faked parallax movement on the background stuffs
	private Vector2 wobbleAmplitude = new Vector3(0.150f, 0.150f);
	/// <summary>
	/// Negative, so the wobble phase runs backwards in menu time.
	/// </summary>
	private float wobbleSpeedScalar = -0.5f;
	/// <summary>
	/// Scales the wobble tilt; the reveal raises it from 0 to 1 and SwitchToBackgroundState sets it
	/// to 0.
	/// </summary>
	public float BackgroundRotateStrength { get; private set; }
	
	/// <summary>
	/// Falls back to this transform when there is no parent.
	/// </summary>
	public Transform MembraneTransform { get { return transform.parent != null ? transform.parent : transform; } }
	
	// Marker pulse
	public float bleepSize = 1.5f;
	public float bleepAlpha = 0.65f;
	public float bleepSpeed = 0.9f;
	public float bleepDelayPercentage = 0.67f;
	
	/// <summary>
	/// Maximum path alpha; every path alpha written by this class is a fraction of it.
	/// </summary>
	private float pathStartAlpha = 0.17f;
	
	public float circularRadius = 0.07f;
	public float circleLineWidth = 4.0f;
	public float pathLineWidth = 6.0f;
	/// <summary>
	/// Segment count for circle markers; the circle line holds one point more so the outline
	/// closes.
	/// </summary>
	private int circleSegs = 8;
	
	/// <summary>
	/// Counts of flash emitters given positive (blue) and negative (orange) time offsets; they
	/// decide how UpdateMapPointFlashEmitters spaces the pulses.
	/// </summary>
	private int numMapPointBlueEmittersAdded = 0;
	private int numMapPointOrangeEmittersAdded = 0;
	
	/// <summary>
	/// Real-time origin for the flash pulse clock; ResetFlashEmitterTimeOffset moves it.
	/// </summary>
	private float flashEmitterMainTimeOffset = 0.0f;
	
	/// <summary>
	/// Names of Vectrosity end-cap types; they are registered once in a static list, so every
	/// instance of this class shares them.
	/// </summary>
	private const string kGalaxyMapPathEndCap = "EndCap_GalaxyMapPath";
	private const string kGalaxyMapPathFrontEndCap = "FrontEndCap_GalaxyMapPath";
	private const string kGalaxyMapWarpPathEndCap = "EndCap_GalaxyMapWarpPath";
	
	
	/// <summary>
	/// Entry point that must run before any other call: it fills the fields the rest of the class
	/// reads, then builds the map hidden at animation percentage 0.
	/// </summary>
	public void SetupForGalaxy(SBGalaxyMapController mainMapController, SBGalaxyMapModel galaxyModel, SBGalaxyMapSystemModel startFromSystem)
	{
		mainAnimatorSet = new SFAnimatedValueSet();
		
		// Capture the intensity before zeroing it; otherwise AnimateOut and
		// SwitchToForegroundState would scale from zero.
		galaxyLightStartIntensity = GalaxyLight.intensity;
		GalaxyLight.intensity = 0.0f;

		
		StartFromSystem = startFromSystem;
		
		GalaxyModel = galaxyModel;
		
		MainMapController = mainMapController;

		GalaxySprite.GetComponent<Renderer>().material.mainTexture = SBObjectCache.SharedInstance.GalaxyImageTextureForGalaxyType(galaxyModel.GalaxyType);
		
		// Must run before SetupMapFromUniverseModel, because map point creation instantiates from
		// the template copies this makes.
		SetupIndicatorCube();
		SetupMapFromUniverseModel(galaxyModel);
		
		// Collapses every marker, path alpha and label to their hidden state until AnimateIn runs.
		SetMapPointViewAnimation(0.0f);
		
		AudioSource audioSource = GetComponent<AudioSource>();
		if (audioSource != null) {
			// Lets this source's one-shot clips still play while the listener is paused.
			audioSource.ignoreListenerPause = true;
		} else {
			Debug.LogWarning("No audio source to make pause independant on " + gameObject, gameObject);
		}
	}
	
	/// <summary>
	/// Runs the wobble, indicator spin, animator tick and flash pulses each frame, then keeps the
	/// sparkle particles moving by hand while game time is paused.
	/// </summary>
	public override void Update()
	{
		base.Update();
		UpdateGalaxySlowRotateWobble();
		UpdateIndicatorCubes();
		
		if (mainAnimatorSet != null) {
			mainAnimatorSet.Update();
		}
		
		UpdateMapPointFlashEmitters();
		
		// While paused, the sparkle emitter is started if needed and advanced by real delta time
		// so it keeps animating.
		if (SFTimeController.SharedInstance.Paused) {
			if (!GalaxySparkleEmitter.isPlaying) {
				GalaxySparkleEmitter.Play();
			}
			
			if (GalaxySparkleEmitter != null && GalaxySparkleEmitter.isPlaying &&
				GalaxySparkleEmitter.GetEmissionEnabledSF()) {
				GalaxySparkleEmitter.Simulate(SFTime.realDeltaTime, withChildren: true, 
					restart: false);
			}
		}
	}
	
	/// <summary>
	/// Sets each flash emitter's alpha from a shared real-time pulse, phase-shifted per point, and
	/// steps emitters by real time while paused.
	/// </summary>
	private void UpdateMapPointFlashEmitters()
	{
		bool paused = SFTimeController.SharedInstance.Paused;
		
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.FlashEmitter != null) {
				float flashTimeOffset;
				int numEmitPhases = 8;
				
				// With no orange emitters and fewer than three blue ones, each blue point gets its
				// own phase: offsets 1 and 2 give shifts 0.57 and 1.14. Otherwise all blue points
				// share a 0.57 shift and orange points share 0.
				if (numMapPointOrangeEmittersAdded == 0 && 
					numMapPointBlueEmittersAdded < 3) {
					
					flashTimeOffset = 0.57f * (mapPointInfo.FlashEmitterTimeOffset);
				} else {
					int timeOffset = (mapPointInfo.FlashEmitterTimeOffset > 0) ? 1 : 0;
					
					flashTimeOffset = 0.57f * timeOffset;
				}
				
				float mainAlpha;
				// Hidden during the reveal and on the focused point; otherwise it follows the
				// point's grown marker size, so a half-revealed point flashes at half strength.
				if (isAnimatingIn || mapPointInfo.HasFocus) {
					mainAlpha = 0.0f;
				} else {
					mainAlpha = mapPointInfo.VectorPointSizePercentage;
				}

				mapPointInfo.FlashEmitter.startColor = mapPointInfo.FlashEmitter.startColor.ColorWithAlpha(mainAlpha * 
							SFMath.PercentageValueForPulsationAnimation((SFTime.realTime - 
								flashEmitterMainTimeOffset), 
								3.5f,
								2,
								numEmitPhases,
								flashTimeOffset)
					);
				
				if (paused) {
					mapPointInfo.FlashEmitter.Simulate(SFTime.realDeltaTime, restart: false,
						withChildren: false);
				}
			}
		}
	}
	
	/// <summary>
	/// Backdates the pulse clock by 0.6 seconds, so the flash pulse restarts 0.6 seconds into its
	/// cycle.
	/// </summary>
	public void ResetFlashEmitterTimeOffset()
	{
		flashEmitterMainTimeOffset = SFTime.realTime - 0.6f;
	}
	
	/// <summary>
	/// Matches by reference or by equal SystemLocationType, so a different model object of the same
	/// location type also resolves; an unknown system yields the origin with a warning.
	/// </summary>
	public Vector3 SpritePositionForGalaxySystem(SBGalaxyMapSystemModel systemModel)
	{
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.SystemModel == systemModel || 
				mapPointInfo.SystemModel.SystemLocationType == systemModel.SystemLocationType) {
				return mapPointInfo.SpritePosition;
			}
		}
		Debug.LogWarning("No map point found for system model " + systemModel);
		return Vector3.zero;
	}
	
	public SBGalaxyMapSystemModel GalaxySystemModelForMapPointIndex(int index)
	{
		// Out-of-range high indices fall back to the first point, which is the entry system
		// because traversal adds it first.
		if (index >= mapPointInfos.Count) { index = 0; }
		return mapPointInfos[index].SystemModel;
	}
	
	/// <summary>
	/// Writes alpha into the sprite's renderer material color, keeping its RGB.
	/// </summary>
	public void SetGalaxyImageAlpha(float alpha)
	{
		Color color = GalaxySprite.GetComponent<Renderer>().material.color;
		color.a = alpha;
		
		GalaxySprite.GetComponent<Renderer>().material.color = color;
	}
	
	/// <summary>
	/// Resets all points to hidden and starts the linear reveal on the menu time scale; a second
	/// call while one is running is ignored.
	/// </summary>
	public void AnimateIn()
    {
		if (isAnimatingIn) {
			Log("Can't animate in, already am");
			return;
		}
		isAnimatingIn = true;
		
		SetMapPointRespondersEnabled(true);

		GalaxyLight.enabled = true;
		
		// Drops any running animate-out or focus value so it cannot fight the reveal for the same
		// visuals.
		mainAnimatorSet.RemoveAllAnimatedValues();
		
		SetMapPointViewAnimation(0.0f);
		
		foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
			mapPoint.SetVectorPathLengthToAnimationPercentage(0.0f);
			mapPoint.SetAlphaForPaths(0.0f);
		}
		
		
		mainAnimatorSet.AddAnimatedValue(new SFAnimatedValueDelegated(0.0f,
			endVal: 1.0f,
			duration: animateInSlideDuration,
			easeType: SBEaseType.Linear,
			timeType: SFTimeType.Menu,
 			didUpdateToValueDelegateMethodIn: UpdateMainAnimateInSlide,
			didUpdateToEndValueDelegateMethodIn: UpdateMainAnimateInSlideDidEnd
			)
		);
	}
	
	/// <summary>
	/// Splits 0..1 into maxTreeDepth+2 equal slots and animates only the points whose depth matches
	/// the current slot, fully showing shallower ones. Example: maxTreeDepth 3 gives 5 slots of
	/// 0.2; percentage 0.5 gives layer 2 and 0.5 through it, so depth-2 paths are half drawn and
	/// depths 0 and 1 are complete.
	/// </summary>
	private void UpdateMainAnimateInSlide(float percentage)
    {
		int numTreeLayersPlusEndpoints = this.maxTreeDepth+2;
		float maxTreeLayerPercentageInterval = 1.0f/((float)numTreeLayersPlusEndpoints);
		int currentTreeLayer = (int)( percentage / maxTreeLayerPercentageInterval );
		float percentThroughCurrentLayer = 
			(percentage - maxTreeLayerPercentageInterval*((float)currentTreeLayer)) * numTreeLayersPlusEndpoints;
		
		foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
			
			if (mapPoint.treeDepth == currentTreeLayer) {
				mapPoint.SetVectorPathLengthToAnimationPercentage(percentThroughCurrentLayer);
				mapPoint.SetIndicatorPointToAnimationPercentage(percentThroughCurrentLayer);
				mapPoint.SetVectorPointSizeToAnimationPercentage(percentThroughCurrentLayer);
				
				// Path alpha reaches its maximum halfway through the layer, then holds.
				mapPoint.SetAlphaForPaths( 
					Mathf.Clamp01(percentThroughCurrentLayer*2.0f) * pathStartAlpha);

			} else if (mapPoint.treeDepth < currentTreeLayer) {
				mapPoint.SetVectorPathLengthToAnimationPercentage(1.0f);
				mapPoint.SetIndicatorPointToAnimationPercentage(1.0f);
				mapPoint.SetVectorPointSizeToAnimationPercentage(1.0f);
				
				mapPoint.SetAlphaForPaths(1.0f * pathStartAlpha);
			}
		}
		
		// The last slot is left for the neighbour galaxy indicators; at percentage 1 the layer
		// index equals the slot count and the in-layer value is 0, so they are forced to full
		// scale.
		if (currentTreeLayer >= numTreeLayersPlusEndpoints - 1) {
			foreach (SBGalaxyMapPointInputResponder inputResponder in nextGalaxyIndicators) {
				inputResponder.AnimateScaleToPercentage(
					(percentage == 1.0f) ? percentage : percentThroughCurrentLayer);
			}
		}
		
		// Wobble strength rises with the reveal.
		BackgroundRotateStrength = percentage;
	}
	
	/// <summary>
	/// Completion callback of the reveal; it unlocks taps and navigation highlighting.
	/// </summary>
	private void UpdateMainAnimateInSlideDidEnd()
    {
		isAnimatingIn = false;
		hasAnimatedIn = true;
		allowNavItemSelectionHighlighting = true;
	}
	
	/// <summary>
	/// Disables point input, cancels the reveal and runs a 0.4 second linear fade from 1 to 0 on
	/// light and markers.
	/// </summary>
	public void AnimateOut()
    {
		SetMapPointRespondersEnabled(false);
		
		mainAnimatorSet.RemoveAllAnimatedValues();
		isAnimatingIn = false;
		allowNavItemSelectionHighlighting = false;
		
		mainAnimatorSet.AddAnimatedValue(new SFAnimatedValueDelegated(1.0f,
			endVal: 0.0f,
			duration: 0.4f,
			easeType: SBEaseType.Linear,
			timeType: SFTimeType.Menu,
			didUpdateToValueDelegateMethodIn: UpdateMainAnimateAll)
		);
	}
	
	/// <summary>
	/// Toggles every map point indicator's responder; neighbour galaxy indicators are not affected.
	/// </summary>
	public void SetMapPointRespondersEnabled(bool enabled)
	{
		if (enabled) {
			foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
				mapPoint.IndicatorCube.EnableResponder();
			}
		} else {
			foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
				mapPoint.IndicatorCube.DisableResponder();
			}
		}
	}
	
	/// <summary>
	/// Animate-out step: light intensity and all marker visuals follow the same percentage.
	/// </summary>
	private void UpdateMainAnimateAll(float percentage)
    {
		GalaxyLight.intensity = galaxyLightStartIntensity * percentage;
		
		SetMapPointViewAnimation(percentage);
	}
	
	/// <summary>
	/// Cancels whatever is animating and snaps the reveal to its finished state, so a tap
	/// mid-reveal leaves every path and marker complete; the end callback is not called, so
	/// isAnimatingIn keeps its value.
	/// </summary>
	public void WillAnimateToMapPoint(SBGalaxyMapPointInfo mapPoint)
	{
		mainAnimatorSet.RemoveAllAnimatedValues();

		UpdateMainAnimateInSlide(1.0f);
		
		GetComponent<AudioSource>().PlayOneShot(TappedMapPointAudio, 
			TappedMapPointAudioVolume);
	}
	
	public void WillAnimateBackToFullView()
	{
		GetComponent<AudioSource>().PlayOneShot(BackFromMapPointAudio, 
			BackFromMapPointAudioVolume);
		
		// Hands navigation input back to this controller when leaving a focused point.
		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(this);
	}
	
	public void WillWarpToSystem(SBGalaxyMapSystemModel warpToSystemModel)
	{
		// Resets pitch before the warp sound; it may have been changed elsewhere on the shared
		// source.
		GetComponent<AudioSource>().pitch = 1.0f;
		GetComponent<AudioSource>().PlayOneShot(WarpSelectedAudio, 
			WarpSelectedAudioVolume);
	}
	
	public void WillBeginMapPointPing()
	{
		GetComponent<AudioSource>().PlayOneShot(MapPointPingAudio, 
			MapPointPingAudioVolume);
	}
	
	/// <summary>
	/// Only stops the wobble; the light is left as it is.
	/// </summary>
	public void SwitchToBackgroundState()
	{
		BackgroundRotateStrength = 0.0f;
	}
	
	public void SwitchToForegroundState()
	{
		GalaxyLight.intensity = galaxyLightStartIntensity;
	}
	
	/// <summary>
	/// Replaces each serialized prefab reference with a scene copy, reshapes the copies' mesh, then
	/// parents and deactivates them so later Instantiate calls clone the reshaped, inactive copy.
	/// </summary>
	private void SetupIndicatorCube()
	{
		IndicatorCubePrefab = GameObject.Instantiate(IndicatorCubePrefab);
		IndicatorCubePrefabMainMenu = GameObject.Instantiate(IndicatorCubePrefabMainMenu);
		IndicatorCubePrefabGalaxyEndPoint = GameObject.Instantiate(IndicatorCubePrefabGalaxyEndPoint);
		NextGalaxyIndicatorCubePrefab = GameObject.Instantiate(NextGalaxyIndicatorCubePrefab);
		
		// Reshapes the standard cube's vertices: those below y 0 collapse to the vertical axis,
		// upper ones with positive x move to x 0.530 on the z 0 plane, and upper ones with
		// negative x move to x -0.348 with their z kept.
		Vector3[] indicatorPrefabMeshVertices = IndicatorCubePrefab.GetComponent<MeshFilter>().mesh.vertices;
		
		for (int i = 0; i < indicatorPrefabMeshVertices.Length; i++) {
			Vector3 vertex = indicatorPrefabMeshVertices[i];
			if (vertex.y < 0.0f) {
				vertex.x = 0.0f;
				vertex.z = 0.0f;
			} else if (vertex.x > 0.0f) {
				vertex.x = 0.530f;
				vertex.z = 0.0f;
			} else if (vertex.x < 0.0f) {
				vertex.x = -0.348f;
			}
			indicatorPrefabMeshVertices[i] = vertex;
		}
		
		// The one reshaped vertex array is written onto all four copies.
		IndicatorCubePrefab.GetComponent<MeshFilter>().mesh.vertices = indicatorPrefabMeshVertices;
		IndicatorCubePrefabMainMenu.GetComponent<MeshFilter>().mesh.vertices = indicatorPrefabMeshVertices;
		IndicatorCubePrefabGalaxyEndPoint.GetComponent<MeshFilter>().mesh.vertices = indicatorPrefabMeshVertices;
		NextGalaxyIndicatorCubePrefab.GetComponent<MeshFilter>().mesh.vertices = indicatorPrefabMeshVertices;
		
		IndicatorCubePrefab.transform.parent = this.transform;
		IndicatorCubePrefabMainMenu.transform.parent = this.transform;
		IndicatorCubePrefabGalaxyEndPoint.transform.parent = this.transform;
		NextGalaxyIndicatorCubePrefab.transform.parent = this.transform;
		
		// Inactive templates stay hidden; CreateMapPointIndicatorForSpritePosition activates each
		// clone it makes.
		IndicatorCubePrefab.SetActive(false);
		IndicatorCubePrefabMainMenu.SetActive(false);
		IndicatorCubePrefabGalaxyEndPoint.SetActive(false);
		NextGalaxyIndicatorCubePrefab.SetActive(false);
	}
	
	/// <summary>
	/// Spins indicators by menu delta time: the ship marker stays still, unavailable points turn
	/// slowly backwards at 10 degrees per second, available ones and galaxy indicators turn at 45
	/// degrees per second.
	/// </summary>
	private void UpdateIndicatorCubes()
	{
		foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
			if (mapPoint.IsCurrentLocation) {
				//no rotate
				
			} else if (mapPoint.AvailibilityState != SBGalaxyMapPointAvailibilityState.Available) {
				mapPoint.IndicatorCube.RotateByYAngle(-10.0f*SFTime.menuDeltaTime);
			} else {
				mapPoint.IndicatorCube.RotateByYAngle(45.0f*SFTime.menuDeltaTime);
			}
		}
		
		foreach (SBGalaxyMapPointInputResponder indicator in nextGalaxyIndicators) {
			indicator.transform.Rotate(0f, 45.0f*SFTime.menuDeltaTime, 0f);
		}
	}
	
	/// <summary>
	/// Tilts the whole map around x and z along a slow circle; amplitude 0.15 times 5 gives at most
	/// 0.75 degrees at full BackgroundRotateStrength. It overwrites localEulerAngles each frame, so
	/// any other rotation set on this transform is replaced.
	/// </summary>
	private void UpdateGalaxySlowRotateWobble()
	{
		float sinTime = SFTime.menuTime*wobbleSpeedScalar;
		
		Vector3 slowRotateWobble = Vector3.zero;
		slowRotateWobble = new Vector3(wobbleAmplitude.x * Mathf.Sin(sinTime)*5.0f, 0.0f, 
					wobbleAmplitude.y * Mathf.Cos(sinTime)*5.0f) * BackgroundRotateStrength;
		
		this.transform.localEulerAngles = slowRotateWobble;
	}
	
	/// <summary>
	/// Shared view-level animation used by setup, animate-out and focus: path alpha, markers,
	/// in-map label letter scale and galaxy indicator scale all follow one percentage.
	/// </summary>
	public void SetMapPointViewAnimation(float percentage)
	{
		SetMainPathMaterialsToPercentageOfMaxAlpha(percentage);
		
		foreach (SBGalaxyMapPointInfo mapPoint in mapPointInfos) {
			// Points that are focused or releasing focus keep their indicator animation under
			// UpdateMapPointFocusAnimation's control.
			if (!mapPoint.HasFocus && !mapPoint.IsReleasingFocus) {
				mapPoint.SetIndicatorPointToAnimationPercentage(percentage);
			}
			mapPoint.SetVectorPointSizeToAnimationPercentage(percentage);
		}
		
		if (inMapTextLabels != null) {
			for (int i = 0; i < inMapTextLabels.Count; i++) {
				for (int j = 0; j < inMapTextLabels[i].LetterGameObjects.Count; j++) {
					inMapTextLabels[i].LetterGameObjects[j].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f) * percentage;
				}
			}
		}
		
		foreach (SBGalaxyMapPointInputResponder inputResponder in nextGalaxyIndicators) {
			// Indicators use only the upper half of the range: percentage 0.75 gives 0.5 and
			// anything at or below 0.5 gives 0, so they vanish during the first half of a
			// fade-out.
			float effectiveIndicatorPercentage = Mathf.Clamp01((1.0f - (1.0f-percentage)*2.0f));
			inputResponder.AnimateScaleToPercentage(effectiveIndicatorPercentage);
		}
	}
	
	/// <summary>
	/// Drives a focused point's pulse with the bleep settings and plays the ping sound on each rise
	/// from zero, which is the start of every pulse.
	/// </summary>
	public void UpdateMapPointFocusAnimation(SBGalaxyMapPointInfo mapPoint)
	{
		float pingPercentage = mapPoint.UpdateMapPointFocusAnimation(
			(bleepSpeed), (bleepDelayPercentage), (bleepAlpha), (circularRadius*bleepSize));
		
		if (lastPingPercentageValue == 0.0f && pingPercentage > 0.0f) {
			WillBeginMapPointPing();
		}
		lastPingPercentageValue = pingPercentage;
	}
	
	/// <summary>
	/// Makes per-instance materials, registers shared end caps once, builds the point graph from
	/// the entry system, then applies availability and adds neighbour galaxy indicators.
	/// Availability must come after traversal because it looks up neighbour map points.
	/// </summary>
	private void SetupMapFromUniverseModel(SBGalaxyMapModel galaxyModel)
	{
		PointMaterial = Object.Instantiate(LineMaterial);
		PathMaterial = Object.Instantiate(LineMaterial);
		PathFadedOutMaterial = Object.Instantiate(LineFadedOutMaterial);
		
		if (ShouldSetupPathEndCapType(kGalaxyMapPathEndCap, addIfNotPresent: true)) {
			VectorLine.SetEndCap(kGalaxyMapPathEndCap, EndCap.Mirror, PathMaterial, LineEndCapTexture);
		}
		if (ShouldSetupPathEndCapType(kGalaxyMapPathFrontEndCap, addIfNotPresent: true)) {
			VectorLine.SetEndCap(kGalaxyMapPathFrontEndCap, EndCap.Front, PathFadedOutMaterial, LineEndCapTexture);
		}
		
		// Starts paths at full path alpha; SetupForGalaxy then hides them by calling
		// SetMapPointViewAnimation(0).
		SetMainPathMaterialsToPercentageOfMaxAlpha(1.0f);
		
		SBGalaxyMapSystemModel entrySystem = galaxyModel.EntrySystem;
		
		TraverseFromGalaxySystem(entrySystem, 0);
		
		SetupMapPointsAvailableBasedOnCores(SBDataModelController.SharedInstance.NeutrinoCoresUnlocked());
		
		AddNextGalaxyIndicators(galaxyModel);
	}
	
	private static List<string> __endCapsThatAreSetup;
	
	/// <summary>
	/// Lazily creates the static registry and returns true only the first time a name is seen; with
	/// addIfNotPresent false it returns true without recording, so later calls would also return
	/// true.
	/// </summary>
	private static bool ShouldSetupPathEndCapType(string pathEndCapName, bool addIfNotPresent)
	{
		if (__endCapsThatAreSetup == null) {
			__endCapsThatAreSetup = new List<string>();
		}
		
		if (!__endCapsThatAreSetup.Contains(pathEndCapName)) {
			if (addIfNotPresent) {
				__endCapsThatAreSetup.Add(pathEndCapName);
			}
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Linear search by reference; traversal calls it once per visited edge.
	/// </summary>
	private bool GalaxySystemHasBeenAdded(SBGalaxyMapSystemModel galaxySystem)
	{
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.SystemModel == galaxySystem) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Deepest traversal depth seen; the reveal divides its duration by this plus two.
	/// </summary>
	private int maxTreeDepth = 0;
	
	/// <summary>
	/// Depth-first walk over forward neighbours. A system is added the first time it is reached,
	/// and its depth is the recursion depth at that moment rather than the shortest distance. A
	/// path is created for every forward edge, including edges to systems already added.
	/// </summary>
	private void TraverseFromGalaxySystem(SBGalaxyMapSystemModel galaxySystem, int searchDepth)
	{
		if (!GalaxySystemHasBeenAdded(galaxySystem)) {
			
			// Must be updated before recursion so the reveal's slot count covers every depth.
			if (searchDepth > maxTreeDepth) {
				maxTreeDepth = searchDepth;
			}
			
			SBGalaxyMapPointInfo mapPointInfo = CreateGalaxyMapPoint(galaxySystem);
			mapPointInfo.treeDepth = searchDepth;
			mapPointInfos.Add(mapPointInfo);
			
			foreach (SBGalaxyMapSystemModel neighboringSystem in galaxySystem.ForwardNeighboringSystems) {
				Vector3 position = GalaxySpriteCoordinateFromRelativePosition(neighboringSystem.RelativePosition);
				
				// A neighbour not yet available gets a shortened path with the faded end cap.
				bool isUnlockedForNeighbor = 
					SBDataSaveController.SharedInstance.LocationShouldBeAvailableOnMap(neighboringSystem);
				
				VectorLine pathToNeighbor = CreateStellarPathBetweenPoints(mapPointInfo.SpritePosition, position, 
					fadedOutEnd: !isUnlockedForNeighbor);

				mapPointInfo.VectorPaths.Add(pathToNeighbor);
				
				TraverseFromGalaxySystem(neighboringSystem, (searchDepth + 1));
			}
		}
	}
	
	/// <summary>
	/// Three passes whose order matters: mark saved-available points Available, then mark
	/// Unavailable forward neighbours of those that lack cores as LockedButShown, then hide every
	/// point still Unavailable. Hiding earlier would leave nothing for the locked pass to find.
	/// </summary>
	private void SetupMapPointsAvailableBasedOnCores(int coresAvailable)
	{
		for (int i = 0; i < mapPointInfos.Count; i++) {
			SBGalaxyMapPointInfo mapPointInfo = mapPointInfos[i];
			
			if (SBDataSaveController.SharedInstance.LocationShouldBeAvailableOnMap(mapPointInfo.SystemModel)) {
				mapPointInfo.SetupForAvailibility(SBGalaxyMapPointAvailibilityState.Available);
			}
		}
		
		for (int i = 0; i < mapPointInfos.Count; i++) {
			SBGalaxyMapPointInfo mapPointInfo = mapPointInfos[i];
			
			if (mapPointInfo.AvailibilityState == SBGalaxyMapPointAvailibilityState.Available) {
				for (int j = 0; j < mapPointInfo.SystemModel.ForwardNeighboringSystems.Count; j++) {
					SBGalaxyMapSystemModel neighboringSystem = mapPointInfo.SystemModel.ForwardNeighboringSystems[j];
					
					// Every forward neighbour was added during traversal, so this lookup finds a
					// point.
					SBGalaxyMapPointInfo neighboringMapPointInfo = MapPointForGalaxySystem(neighboringSystem);
					
					if (neighboringMapPointInfo.AvailibilityState == SBGalaxyMapPointAvailibilityState.Unavailable &&
					    SBDataSaveController.SharedInstance.AvailibilityConditionOfGalaxyMapSystem(neighboringSystem) == 
						SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueToLackOfCores) 
					{
						neighboringMapPointInfo.SetupForAvailibility(SBGalaxyMapPointAvailibilityState.LockedButShown);
					}
				}
			}
		}
		
		for (int i = 0; i < mapPointInfos.Count; i++) {
			SBGalaxyMapPointInfo mapPointInfo = mapPointInfos[i];
			
			if (mapPointInfo.AvailibilityState == SBGalaxyMapPointAvailibilityState.Unavailable) {
				mapPointInfo.SetupForAvailibility(SBGalaxyMapPointAvailibilityState.Hidden);
			}
		}
	}
	
	/// <summary>
	/// Returns the first point matching by reference or, with a warning, by SystemLocationType;
	/// null when neither matches.
	/// </summary>
	private SBGalaxyMapPointInfo MapPointForGalaxySystem(SBGalaxyMapSystemModel systemModel)
	{
		for (int i = 0; i < mapPointInfos.Count; i++) {
			SBGalaxyMapPointInfo mapPointInfo = mapPointInfos[i];
			
			if (mapPointInfo.SystemModel == systemModel) {
				return mapPointInfo;
			} else  if (mapPointInfo.SystemModel.SystemLocationType == systemModel.SystemLocationType) {
				Debug.LogWarning("\n\n\n !! Found same type but different object in MapPointForGalaxySystem !!" + "\n\n\n");
				return mapPointInfo;
			}
		}
		return null;
	}
	
	public bool GalaxyContainsSystem(SBGalaxyMapSystemModel systemModel)
	{
		return (MapPointForGalaxySystem(systemModel) != null);
	}
	
	/// <summary>
	/// Relative coordinates map onto the local x-z plane at height 0, scaled by 10: (0.3, -0.2)
	/// becomes (3, 0, -2).
	/// </summary>
	private Vector3 GalaxySpriteCoordinateFromRelativePosition(Vector2 relativeCoordinate)
	{
		return new Vector3(relativeCoordinate.x * 10.0f,
			0.0f,
			relativeCoordinate.y * 10.0f);
	}

	/// <summary>
	/// Builds a point's visuals: a flat quad at the sprite position, a hidden focus quad copying
	/// its pose, the indicator responder, an optional raised touch collider, and for available
	/// non-menu systems a flash emitter.
	/// </summary>
	private SBGalaxyMapPointInfo CreateGalaxyMapPoint(SBGalaxyMapSystemModel galaxySystem)
	{
		SBGalaxyMapPointInfo mapPointInfo = new SBGalaxyMapPointInfo();
		
		mapPointInfo.SystemModel = galaxySystem;
		bool isCurrentLocation = (galaxySystem == StartFromSystem);
		mapPointInfo.IsCurrentLocation = isCurrentLocation;
		
		mapPointInfo.SpritePosition = GalaxySpriteCoordinateFromRelativePosition(galaxySystem.RelativePosition);

		mapPointInfo.MapPointQuad = GameObject.Instantiate(MapPointQuad);
		mapPointInfo.MapPointQuad.transform.parent = this.transform;
		// The -90 degree x rotation lays the quad flat on the x-z map plane.
		mapPointInfo.MapPointQuad.transform.localRotation = 
			Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
		mapPointInfo.MapPointQuad.transform.localPosition = mapPointInfo.SpritePosition;

		mapPointInfo.MapPointFocusQuad = GameObject.Instantiate(MapPointFocusQuad);
		mapPointInfo.MapPointFocusQuad.transform.parent = this.transform;
		
		mapPointInfo.MapPointFocusQuad.CopyPositionRotationToTargetFromSource(
			mapPointInfo.MapPointQuad, Space.Self);
		
		mapPointInfo.MapPointFocusQuad.SetActive(false);
		
		mapPointInfo.IndicatorCube = CreateMapPointIndicatorForSpritePosition(mapPointInfo.SpritePosition, 
			mapPointInfo.IsCurrentLocation, galaxySystem.SystemLocationType);
		
		// A non-zero offset moves the sphere collider's center up, which shifts where touches
		// register without moving the visuals.
		if (galaxySystem.TouchColliderHeightOffset != 0.0f) {
			SphereCollider collider = mapPointInfo.IndicatorCube.GetComponent<SphereCollider>();
			if (collider != null) {
				collider.center = new Vector3(0.0f, galaxySystem.TouchColliderHeightOffset, 0.0f);
			} else {
				Debug.LogWarning("No sphere collider found on map point", mapPointInfo.IndicatorCube);
			}
		}
		
		// The ship indicator is turned to face the direction toward the next systems.
		if (mapPointInfo.IsCurrentLocation) {
			mapPointInfo.IndicatorCube.transform.localRotation =
				RotationForShipForAngle(galaxySystem.AngleTowardsNextSystems());
			
		} else if (SBDataSaveController.SharedInstance.LocationShouldBeAvailableOnMap(galaxySystem) && 
		  galaxySystem.SystemLocationType != SBGalaxyLocationType.MainMenu) {
			
			// Add flash indicator emitters
			if (!SBDataSaveController.SharedInstance.PlayerHasCompletedSystem(galaxySystem.SystemLocationType)) {
				
				ParticleSystem mapPointFlashEmitter = Object.Instantiate(MapPointFlashEmitter);
				
				mapPointFlashEmitter.
					gameObject.AddChildGameObjectToParentAtZero(mapPointInfo.IndicatorCube.gameObject);
				mapPointFlashEmitter.transform.localRotation = 
					Quaternion.Euler(new Vector3(270.0f,0.0f,0.0f));
				
				mapPointInfo.FlashEmitter = mapPointFlashEmitter;
				// Uncompleted systems get offsets 1, 2, 3 in creation order;
				// UpdateMapPointFlashEmitters uses these to phase their pulses.
				mapPointInfo.FlashEmitterTimeOffset = ++numMapPointBlueEmittersAdded;
			} else 
			if (SBDataSaveController.SharedInstance.AnyChallengesAreAvailableAndUncompletedForSystem(galaxySystem)) {
				
				ParticleSystem mapPointFlashEmitter = Object.Instantiate(MapPointFlashEmitter);
				
				mapPointFlashEmitter.
					gameObject.AddChildGameObjectToParentAtZero(mapPointInfo.IndicatorCube.gameObject);
				mapPointFlashEmitter.transform.localRotation = 
					Quaternion.Euler(new Vector3(270.0f,0.0f,0.0f));
				
				// A boss first challenge gets the redder start color; other challenge systems get
				// the paler orange.
				if (galaxySystem.AvailableChallenges.Count > 0 &&
					galaxySystem.AvailableChallenges[0].bossChallengeType != SBLocationBossChallengeSubType.None)
					
				{
					mapPointFlashEmitter.startColor = new UnityEngine.Color(1.0f, 0.486193428f, 0.3686274f, 1.0f);
				} else {
					mapPointFlashEmitter.startColor = new UnityEngine.Color(1.0f, 0.745639f, 0.5147059f, 1.0f);
				}
				
				mapPointInfo.FlashEmitter = mapPointFlashEmitter;
				// Completed systems with open challenges get offsets -1, -2 and so on; the sign is
				// what marks them as orange in the flash update.
				mapPointInfo.FlashEmitterTimeOffset = -(++numMapPointOrangeEmittersAdded);
			}
		}
		
		return mapPointInfo;
	}
	
	/// <summary>
	/// Converts a map angle to a y rotation, mirrored and shifted by 90 degrees: an angle of 30
	/// gives a y rotation of 60.
	/// </summary>
	private Quaternion RotationForShipForAngle(float angleIn)
	{
		return Quaternion.Euler(new Vector3(0.0f, -angleIn + 90.0f,  0.0f));
	}
	
	/// <summary>
	/// Chooses the template by location type, or the ship prefab when this is the current location,
	/// places it above the map plane, and registers a responder whose taps reach
	/// DidSelectMapPointResponder.
	/// </summary>
	private SBGalaxyMapPointInputResponder CreateMapPointIndicatorForSpritePosition(Vector3 spritePosition, 
		bool isCurrentLocation, SBGalaxyLocationType locationType)
	{
		GameObject indicatorPrefab = IndicatorCubePrefab;
		if (locationType == SBGalaxyLocationType.MainMenu) {
			indicatorPrefab = IndicatorCubePrefabMainMenu;
		} else if (locationType == SBGalaxyLocationType.FinalSystem) {
			indicatorPrefab = IndicatorCubePrefabGalaxyEndPoint;
		} 
		
		GameObject indicatorSphere = isCurrentLocation ? 
			GameObject.Instantiate(ShipIndicatorPrefab) : 
			GameObject.Instantiate(indicatorPrefab);
		
		indicatorSphere.transform.parent = this.transform;
		
		// The ship sits at 0.06 height, nearer the plane than the 0.223 used for system markers.
		indicatorSphere.transform.localPosition = new Vector3(spritePosition.x, 
			isCurrentLocation ? 0.06f : 0.223f, 
			spritePosition.z);
		
		indicatorSphere.transform.localRotation = Quaternion.identity;
		
		SBGalaxyMapPointInputResponder inputResponder = indicatorSphere.AddComponent<SBGalaxyMapPointInputResponder>();
		inputResponder.isCurrentLocationIndicator = isCurrentLocation;
		
		SFInputController.SharedInstance.AddMainCamInputResponder(inputResponder, 
			this.DidSelectMapPointResponder);
		
		indicatorSphere.SetActive(true);
		
		return inputResponder;
	}
	
	/// <summary>
	/// Adds one tappable indicator per neighbour galaxy, placed at fixed spots on the right or left
	/// of the map and tilted to face the map center.
	/// </summary>
	private void AddNextGalaxyIndicators(SBGalaxyMapModel thisGalaxyModel)
	{
		foreach (SBGalaxyMapModel nextGalaxy in thisGalaxyModel.NeighborGalaxies) {
			GameObject indicator = GameObject.Instantiate(NextGalaxyIndicatorCubePrefab);
			indicator.name = "Next Galaxy Indicator";
			
			SBGalaxyMapGalaxyPointInputResponder inputResponder = 
				indicator.AddComponent<SBGalaxyMapGalaxyPointInputResponder>();
			
			inputResponder.GalaxyModel = nextGalaxy;
			
			SFInputController.SharedInstance.AddMainCamInputResponder(inputResponder, 
				this.DidSelectMapPointResponder);
			
			inputResponder.isForNextGalaxy = true;
			
			inputResponder.transform.parent = this.transform;
			// A neighbour requiring more cores than this galaxy is placed on the right, otherwise
			// on the left.
			if (nextGalaxy.RequiredCores > GalaxyModel.RequiredCores) {
				//to the right
				inputResponder.transform.localPosition = new Vector3(4.544639f, 0.0f, 1.367383f);
			} else {
				//to the left
				inputResponder.transform.localPosition = new Vector3(-3.156769f, 0.1097957f, -1.55588f);
			}
			
			// Aims the indicator at the map's world position, then tips it 90 degrees about x.
			inputResponder.transform.LookAt(this.transform.position);
			inputResponder.transform.Rotate(new Vector3(90.0f, 0.0f, 0.0f));
			
			indicator.SetActive(true);
			
			nextGalaxyIndicators.Add(inputResponder);
		}
	}	
	
	/// <summary>
	/// Routes a tap first to a matching map point, then to a matching galaxy indicator, with
	/// reference comparison in both cases.
	/// </summary>
	void DidSelectMapPointResponder(SF3DUIInputResponder inputResponder)
	{
		if (!hasAnimatedIn) { //disallow taps before idle state is reached
			return;
		}

		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.IndicatorCube == inputResponder) {
				MainMapController.TappedMapPointIndicator(mapPointInfo);
				return;
			}
		}
		
		foreach (SBGalaxyMapGalaxyPointInputResponder nextGalaxyIndicator in nextGalaxyIndicators) {
			if (inputResponder == nextGalaxyIndicator) {
				MainMapController.TappedNextGalaxyIndicator(nextGalaxyIndicator);
				return;
			}
		}
		
		SFDebug.LogWarning("No map point found for inputResponder " + inputResponder);
	}
	
	/// <summary>
	/// Writes the same fraction of pathStartAlpha to every point's paths: 0.5 gives 0.085.
	/// </summary>
	private void SetMainPathMaterialsToPercentageOfMaxAlpha(float percentage)
	{
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			mapPointInfo.SetAlphaForPaths(percentage * pathStartAlpha);
		}
	}
	
	/// <summary>
	/// Null until AddEasyAndHardLevels runs; SetMapPointViewAnimation scales their letters when
	/// present.
	/// </summary>
	private List<SF3DTextGameObject> inMapTextLabels;
	
	/// <summary>
	/// Adds two fixed-position labels reading "Medium" and "Hard", hidden until the coroutine
	/// scales them in one after the other.
	/// </summary>
	public void AddEasyAndHardLevels()
	{
		SF3DTextGameObject easyText  = SF3DTextController.SharedInstance.New3DTextWithString("Medium", 
			SBUITextType.Normal, SBTextAlignment.Center, 1.0f, 1.0f, 20, 
			1.0f //viewDistance
			, false
			);
		
		Color yellowColor = new Color(0.8529412f, 0.6370242f, 0.250865f, 1.0f);
		Color redColor = new Color(0.8897059f, 0.3925173f, 0.3925173f, 1);
		
		easyText.transform.parent = this.transform;
		easyText.transform.localPosition = new Vector3(-1.234f, 0.076f, 	 0.031f);
		easyText.transform.localRotation = Quaternion.Euler(71.48795f, 329.3658f, 3.674717f);
		easyText.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		easyText.SetMaterialColors(yellowColor, Color.white);
		
		SF3DTextGameObject hardText  = SF3DTextController.SharedInstance.New3DTextWithString("Hard", 
			SBUITextType.Normal, SBTextAlignment.Center, 1.0f, 1.0f, 20, 
			1.0f //viewDistance
			, false
			);
		
		hardText.transform.parent = this.transform;
		hardText.transform.localPosition = new Vector3(-0.14f, 0.077f, -1.372f);
		hardText.transform.localRotation = Quaternion.Euler(71.48379f, 358.2292f, 2.416136f);
		hardText.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
		hardText.SetMaterialColors(redColor, Color.white);
		
		inMapTextLabels = new List<SF3DTextGameObject>();
		inMapTextLabels.Add(easyText);
		inMapTextLabels.Add(hardText);
		
		// Kept inactive here; the coroutine's Animate calls are what bring them in.
		easyText.gameObject.SetActive(false);
		hardText.gameObject.SetActive(false);
		
		StartCoroutine(co_AnimateInEasyAndHardLabelsSequence());
	}
	
	/// <summary>
	/// Waits 0.5 seconds then animates the first label, and 0.3 seconds later the second; the count
	/// check covers a list with other than two labels.
	/// </summary>
	private IEnumerator co_AnimateInEasyAndHardLabelsSequence()
	{
		yield return SFTimeController.WaitForSeconds(0.5f);
		if (inMapTextLabels.Count == 2) {
			inMapTextLabels[0].Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.65f);
		}
		
		yield return SFTimeController.WaitForSeconds(0.3f);
		if (inMapTextLabels.Count == 2) {
			inMapTextLabels[1].Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.65f);
		}
	}
	
	/// <summary>
	/// Draws a closed circle in the x-z plane around a coordinate, parented under the Vectrosity
	/// line manager and kept drawn against this transform.
	/// </summary>
	private VectorLine CreateStellarPointAtCoordinate(Vector3 coordinate)
	{
		Vector3 [] linePoints = new Vector3[circleSegs + 1];

		VectorLine circularLine = new VectorLine("GalaxyStellarSystemPoint", linePoints, PointMaterial, circleLineWidth, LineType.Continuous, Vectrosity.Joins.Weld);
		circularLine.MakeCircle(coordinate, Vector3.up, circularRadius, circleSegs);
		circularLine.vectorObject.transform.parent = VectorLine.lineManager.transform;
		
		circularLine.Draw3DAuto(this.transform);
		
		return circularLine;
	}
	
	/// <summary>
	/// Trims both ends by twice circularRadius so the line clears the markers; a faded line keeps
	/// only 35 percent of the trimmed length. Example: radius 0.07 and points 0 and 1 on x give
	/// 0.14 to 0.86, and a faded end ends at 0.392.
	/// </summary>
	private VectorLine CreateStellarPathBetweenPoints(Vector3 p1, Vector3 p2, bool fadedOutEnd)
	{
		int numInterPoints = 0;
		
		Vector3 pathNormal = (p2 - p1).normalized;
		
		float startRadiusMove = circularRadius * 2.0f;
		p1 += pathNormal*startRadiusMove;
		p2 -= pathNormal*startRadiusMove;
		
		Vector3 ray = p2 - p1;
		
		if (fadedOutEnd) {
			p2 -= ray * 0.65f;
			ray = p2 - p1;
		}
		
		// With numInterPoints 0 the loop adds nothing and the line has exactly two points.
		Vector3[] points = new Vector3 [2 + numInterPoints];

		points[0] = p1;
		for (int i = 0; i < numInterPoints; i++) 
		{
			points[i+1] = p1 + ((ray) * ((float)(i+1)/(float)(numInterPoints+1)));
		}
		points[points.Length-1] = p2;
		
		// Width is pathLineWidth times 2.01, so 12.06 with the default of 6.
		VectorLine line = new VectorLine("GalaxyStellarPath <" + p1 + " --- " + p2 + ">", points, (fadedOutEnd ? PathFadedOutMaterial : PathMaterial), pathLineWidth * 3.0f * 0.67f, LineType.Continuous);
		
		line.endCap = (fadedOutEnd ? kGalaxyMapPathFrontEndCap : kGalaxyMapPathEndCap);
		
		line.vectorObject.transform.parent = VectorLine.lineManager.transform;
		line.Draw3DAuto(this.transform);
		
		return line;
	}
	
	// Warp
	
	private VectorLine warpPath;
	/// <summary>
	/// Trimmed target end of the warp path; the grow animation interpolates toward it from the
	/// start point.
	/// </summary>
	private Vector3 warpPathEndPoint;
	private Quaternion shipIndicatorWarpToTargetRotation;
	
	/// <summary>
	/// Picks warp endpoints: both systems in this galaxy connect their sprite positions. If only
	/// the target is here, the path comes in from x = -150, or +150 when the target's galaxy is
	/// right of the start's. If only the start is here, it goes out to +150, or -150 in that case.
	/// The off-screen angle is used to aim the ship.
	/// </summary>
	public void CreateWarpPathToSystem(SBGalaxyMapSystemModel warpToSystemModel)
	{
		if (StartFromSystem != null) {		
			
			bool warpTargetIsInGalaxy = GalaxyContainsSystem(warpToSystemModel);
			bool warpStartIsInGalaxy = GalaxyContainsSystem(StartFromSystem);
			bool warpToOtherGalaxy = !(warpTargetIsInGalaxy && warpStartIsInGalaxy);
			
			bool galaxyIsToTheRightOfOtherGalaxy =
				MainMapController.SystemGalaxyIsRightOfOtherSystem(warpToSystemModel, StartFromSystem);
			
			Vector3 toSpritePosition = Vector3.zero;
			Vector3 fromSpritePosition = Vector3.zero;
			
			float angleOffScreen = 0.0f;
			
			if (!warpToOtherGalaxy) {
				toSpritePosition = GalaxySpriteCoordinateFromRelativePosition(warpToSystemModel.RelativePosition);
				
				fromSpritePosition = GalaxySpriteCoordinateFromRelativePosition(StartFromSystem.RelativePosition);
				
				angleOffScreen = StartFromSystem.AngleToSystem(warpToSystemModel);
			} else {

				if (warpTargetIsInGalaxy) {
					toSpritePosition = GalaxySpriteCoordinateFromRelativePosition(warpToSystemModel.RelativePosition);
					fromSpritePosition = new Vector3(-150.0f, toSpritePosition.y, toSpritePosition.z);
					
					angleOffScreen = 180.0f;
					if (galaxyIsToTheRightOfOtherGalaxy) {
						angleOffScreen *= -1.0f;
						fromSpritePosition.x *= -1.0f;
					}
				} else if (warpStartIsInGalaxy) {
					fromSpritePosition = GalaxySpriteCoordinateFromRelativePosition(StartFromSystem.RelativePosition);
					toSpritePosition = new Vector3(150.0f, fromSpritePosition.y, fromSpritePosition.z);
					
					angleOffScreen = -180.0f;
					if (galaxyIsToTheRightOfOtherGalaxy) {
						angleOffScreen *= -1.0f;
						toSpritePosition.x *= -1.0f;
					}
				} else {
					SFDebug.Assert("wtf?");
					return;
				}
			}
			
			CreateWarpPathBetweenPoints(fromSpritePosition, toSpritePosition);
			
			
			foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
				if (mapPointInfo.IsCurrentLocation) {
					// Angles outside the open range -360 to 720 fall back to the identity
					// rotation.
					if (angleOffScreen > -360.0f && angleOffScreen < 720.0f) {
						shipIndicatorWarpToTargetRotation = RotationForShipForAngle(angleOffScreen);
					} else {
						shipIndicatorWarpToTargetRotation = Quaternion.identity;
					}
				}
			}
			
		} else {
			SFDebug.LogWarning("No StartFromSystem for CreateWarpPathToSystem");
		}
	}
	
	/// <summary>
	/// Rebuilds the warp line between two points, trimmed by one circularRadius at each end, using
	/// a tinted material copy whose alpha starts at 0 so it is invisible until animated.
	/// </summary>
	private void CreateWarpPathBetweenPoints(Vector3 p1, Vector3 p2)
	{
		if (warpPath != null) {
			VectorLine.Destroy(ref warpPath);
		}
		
		Vector3 pathNormal = (p2 - p1).normalized;
		
		float startRadiusMove = circularRadius * (1.0f);
		p1 += pathNormal*startRadiusMove;
		p2 -= pathNormal*startRadiusMove;
		
		Vector3[] points = new Vector3 [2]; 
		points[0] = p1;
		points[1] = p2;
		
		Material newMaterial = Object.Instantiate(PathMaterial);
		SFUnityMaterialUtilities.SetTintColorOfMaterial(new Color(0.34901962f, 0.7490196f, 1.0f, 0.0f), newMaterial);
		
		// The warp end cap is registered once per process with the material of that first call.
		if (ShouldSetupPathEndCapType(kGalaxyMapWarpPathEndCap, addIfNotPresent: true)) {
			VectorLine.SetEndCap(kGalaxyMapWarpPathEndCap, EndCap.Mirror, newMaterial, LineEndCapTexture);
		}
		
		warpPath = new VectorLine("Galaxy Warp Path", points,
			newMaterial, pathLineWidth * 1.5f);
		warpPath.vectorObject.transform.parent = VectorLine.lineManager.transform;  

		warpPath.endCap = kGalaxyMapWarpPathEndCap;
		
		warpPath.Draw3DAuto(this.transform);
		
		warpPathEndPoint = p2;
	}
	
	/// <summary>
	/// Applies an indicator animation percentage only to the current location's point.
	/// </summary>
	public void SetCurrentLocationIndicatorToAnimationPercentage(float percentage)
	{
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.IsCurrentLocation) {
				mapPointInfo.SetIndicatorPointToAnimationPercentage(percentage);
			}
		}
	}
	
	/// <summary>
	/// Marks the first point whose location type matches as the next first responder and tells the
	/// input controller the buttons changed; if none matches, nothing is signalled.
	/// </summary>
	public void MarkMapPointAsFirstResponder(SBGalaxyLocationType locationType)
	{
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.SystemModel.SystemLocationType == locationType) {
				mapPointInfo.IndicatorCube.MarkAsNextFirstResponder();
				SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
				return;
			}
		}
	}
	
	/// <summary>
	/// Prefers the current location unless it is the main menu; otherwise picks the available,
	/// non-current, non-menu point with the highest preference value, keeping the earlier point on
	/// ties.
	/// </summary>
	public void MarkMapPointBestFirstResponder()
	{
		// First check for current system
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			if (mapPointInfo.IsCurrentLocation && 
				mapPointInfo.SystemModel.SystemLocationType != SBGalaxyLocationType.MainMenu) {
				
				mapPointInfo.IndicatorCube.MarkAsNextFirstResponder();
				SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
				return;
			}
		}
		
		// No point was marked as current location, find the best others point
		
		SBGalaxyMapPointInfo bestAvailableMapPointInfo = null;
		int mostPreferredAvailableVal = 0;
		
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			
			if (!mapPointInfo.IsCurrentLocation && 
				mapPointInfo.AvailibilityState == SBGalaxyMapPointAvailibilityState.Available &&
				mapPointInfo.SystemModel.SystemLocationType != SBGalaxyLocationType.MainMenu) {
				
				if (bestAvailableMapPointInfo == null || 
					SelectionPreferenceValueForLocation(mapPointInfo.SystemModel) > mostPreferredAvailableVal) {
					
					bestAvailableMapPointInfo = mapPointInfo;
					mostPreferredAvailableVal = 
						SelectionPreferenceValueForLocation(mapPointInfo.SystemModel);
				}
			}
		}
		
		if (bestAvailableMapPointInfo != null) {
			bestAvailableMapPointInfo.IndicatorCube.MarkAsNextFirstResponder();
			
			SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
		}
	}
	
	/// <summary>
	/// Starts from the location enum's integer value and multiplies by 10 for Easy or Medium and by
	/// 10 again for the fifth, sixth or final system: an Easy fifth system whose value is 4 scores
	/// 400.
	/// </summary>
	private int SelectionPreferenceValueForLocation(SBGalaxyMapSystemModel systemModel)
	{
		int systemModelValue = (int)systemModel.SystemLocationType;
		
		if (systemModel.difficultyType == SBGalaxyMapSystemDifficultyType.Easy || 
		    systemModel.difficultyType == SBGalaxyMapSystemDifficultyType.Medium) {
			
			systemModelValue *= 10;
		}
		
		if (systemModel.SystemLocationType == SBGalaxyLocationType.FifthSystem ||
			systemModel.SystemLocationType == SBGalaxyLocationType.SixthSystem ||
			systemModel.SystemLocationType == SBGalaxyLocationType.FinalSystem) {
			
			systemModelValue *= 10;
		}
		
		return systemModelValue;
	}
	
	/// <summary>
	/// Grows the warp path from headStartPercentage to 1 over the given duration, on the base
	/// class's animator.
	/// </summary>
	public void BeginWarpPathAnimation(float duration, float headStartPercentage = 0)
	{
		AddAnimatedValue(new SFAnimatedValueDelegated(headStartPercentage, 1.0f, duration, 
			didUpdateToValueDelegateMethodIn: SetWarpPathAnimationToPercentage)
		);
	}
	
	/// <summary>
	/// Linear fade of warp alpha and width after a delay; fadeIn runs 0 to 1, otherwise 1 to 0.
	/// </summary>
	public void BeginWarpPathFadeAnimation(float duration, float delay, bool fadeIn)
	{
		AddAnimatedValue(new SFAnimatedValueDelegated((fadeIn ? 0 : 1), (fadeIn ? 1 : 0), duration, 
			easeType: SBEaseType.Linear, 
			didUpdateToValueDelegateMethodIn: SetWarpPathFade)
			.AddDelay(delay)
		);
	}
	
	/// <summary>
	/// Eases the input with cubic ease-out, turns the ship toward the warp target, and extends the
	/// warp line's second point along the path. Alpha reaches only 0.5 at the end.
	/// </summary>
	public void SetWarpPathAnimationToPercentage(float percentage)
	{
		percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutCubic);
		
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			
			if (mapPointInfo.IsCurrentLocation) {
				// Each call lerps from the rotation set on the previous call, so the turn gets
				// ahead of the eased percentage.
				mapPointInfo.IndicatorCube.transform.localRotation = 
					Quaternion.Lerp(mapPointInfo.IndicatorCube.transform.localRotation, 
					shipIndicatorWarpToTargetRotation, percentage);
				
				// With selectable navigation the root stays unrotated and only the sub-indicator
				// turns, lerping from identity.
				if (SFInputController.SharedInstance.EnableSelectableNavigation()) {
					mapPointInfo.IndicatorCube.transform.localRotation = Quaternion.identity;
					mapPointInfo.IndicatorCube.subIndicatorTransform.localRotation = 
						Quaternion.Lerp(mapPointInfo.IndicatorCube.transform.localRotation, 
							shipIndicatorWarpToTargetRotation, percentage);
				}
			}
		}
		
		if (warpPath != null) {
			SetWarpPathToAlpha(percentage/2.0f);
			
			Vector3 warpPathStartPoint = warpPath.points3[0];
			Vector3 localWarpPathEndPoint = warpPathEndPoint;
			Vector3 totalWarpPathLocal = (localWarpPathEndPoint - warpPathStartPoint);
			
			// Moves the end point along the stored line: percentage 0.5 puts it halfway between
			// start and warpPathEndPoint.
			warpPath.points3[1] = (warpPathStartPoint + (percentage) * totalWarpPathLocal);
		} else {
			SFDebug.Assert("warp path null");
		}
	}
	
	/// <summary>
	/// Fades the warp line to half of the given percentage without moving its points.
	/// </summary>
	public void SetWarpPathEndAnimationToPercentage(float percentage)
	{
		if (warpPath != null) {
			SetWarpPathToAlpha(percentage/2.0f);
		} else {
			SFDebug.Assert("warp path null");
		}
	}
	
	/// <summary>
	/// Needs a warp path to exist; width shrinks with alpha, so fade 0.5 gives width 4.5 at the
	/// default pathLineWidth.
	/// </summary>
	public void SetWarpPathFade(float fade)
	{
		SetWarpPathToAlpha(fade);
		warpPath.lineWidth = fade * pathLineWidth * 1.5f;
	}
	
	/// <summary>
	/// Writes the alpha to every material on the warp line's renderer.
	/// </summary>
	public void SetWarpPathToAlpha(float alpha)
	{
		if (warpPath != null) {
			Material[] materials = warpPath.vectorObject.GetComponent<Renderer>().materials;
			for (int i = 0; i < materials.Length; i++) {
				SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(alpha, materials[i]);
			}
		}
	}
	
	/// <summary>
	/// Puts the camera reference half a unit above the system's indicator along the indicator's own
	/// up axis.
	/// </summary>
	public void SetCameraReferenceToSystem(SBGalaxyMapSystemModel galaxySystem)
	{
		SBGalaxyMapPointInfo mapPoint = MapPointForGalaxySystem(galaxySystem);
		if (SFDebug.Assert(mapPoint != null, "mappoint null"+mapPoint)) {
			CameraReferenceGameObject.transform.position = mapPoint.IndicatorCube.transform.position + 
				(mapPoint.IndicatorCube.transform.up/2.0f);
		}
	}
	
	//Nav Input

	public override List<SF3DUIInputResponder> AllSelectableInputResponders()
	{
		// Returns the map point indicators that report themselves ready for input; galaxy
		// indicators are not included.
		List<SF3DUIInputResponder> retList = new List<SF3DUIInputResponder>();
		
		if (mapPointInfos == null || mapPointInfos.Count == 0) {
			Debug.LogWarning("Can't load responders for galaxy map: " + mapPointInfos);
			return retList;
		}
		
		for (int i = 0; i < mapPointInfos.Count; i++) {
			SF3DUIInputResponder inputResponder = mapPointInfos[i].IndicatorCube;
			if (inputResponder != null && inputResponder.IsSetupToRespondToInput()) {
				retList.Add(inputResponder);
			}
		}
		
		return retList;
	}
	
	public override void UserPressedNavigateBack()
	{
		MainMapController.TappedBackButton();
	}
	
	public override bool AllowItemSelection()
	{
		// Highlighting is allowed only after a reveal has finished and while no reveal is running.
		return (allowNavItemSelectionHighlighting && !isAnimatingIn);
	}
	
	/// <summary>
	/// Tears down the warp line and lets each map point release what it owns.
	/// </summary>
	public void WillBeDestroyed()
	{
		if (warpPath != null) {
			VectorLine.Destroy(ref warpPath);
		}
		
		foreach (SBGalaxyMapPointInfo mapPointInfo in mapPointInfos) {
			mapPointInfo.WillBeDestroyed();
		}
	}

}
