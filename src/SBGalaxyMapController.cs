/*
 * Expects its calls in order. LoadForUniverseData builds the galaxy image and
 * SetReadyToBeginPercentage fades it. PrepareToBeginLocationAndCameras stores the camera and
 * creates the navigation controller, and BeginInitialTransition shows both. After that, a tap
 * either focuses one map point, zooming the camera in through a single animated percentage, or
 * starts leaving the map. Two fields gate all input: focusedMapPoint allows one focused point at a
 * time, and isLeavingMap, once set, makes every tap handler return at once.
 */
using UnityEngine;

/// <summary>
/// Root of the galaxy map, created and loaded by SBWarpGalaxyMapTransitionController. Holds the
/// galaxy image (one map point per location) and the SBGalaxyNavigationController with its screens,
/// moves the main camera between the full map and a map point, and hands the chosen location (or
/// none, for back) to the transitioner, which leads into gameplay or back to where the map was opened.
/// </summary>
public class SBGalaxyMapController : SFUnityAnimatableMonoBehavior
{
	public SBWarpGalaxyMapTransitionController GalaxyMapTransitionerController { get; set; }

	private SBUniverseMapModel universeModel;
	private SBGalaxyMapSystemModel currentSystem;
	private Quaternion cameraViewRotation;

	private SBGalaxyMapGalaxyImageController galaxyImageController;
	private SBGalaxyNavigationController galaxyNavigationController;
	private SBMainCameraController mainCameraController;

	private SBGalaxyMapPointInfo focusedMapPoint;
	/// <summary>
	/// Set when the reverse transition is scheduled and not cleared anywhere in this class.
	/// </summary>
	private bool isLeavingMap;

	private Vector3 mapWorldPosition = new Vector3(0.0f, 1000.0f, 0.0f);
	private float fullViewCameraDistance = 4.0f;
	private float pointViewCameraDistance = 1.5f;
	private float cameraAnimationDuration = 0.6f;
	private float warpPathAnimationDuration = 1.0f;
	/// <summary>
	/// Warping waits 1.5 s, longer than the 1.0 s warp path animation; backing out waits 0.5 s.
	/// </summary>
	private float backReverseTransitionDelay = 0.5f;
	private float warpReverseTransitionDelay = 1.5f;

	public override void Update()
	{
		base.Update();

		// HasFocus turns false as soon as focus is released, so the focus animation stops even
		// though focusedMapPoint stays set until the camera is back.
		if (focusedMapPoint != null && focusedMapPoint.HasFocus) {
			galaxyImageController.UpdateMapPointFocusAnimation(focusedMapPoint);
		}
	}

	#region Transition
	public void LoadForUniverseData(SBUniverseMapModel universeModelIn, SBGalaxyMapSystemModel currentSystemIn, Quaternion cameraViewRotationIn)
	{
		universeModel = universeModelIn;
		currentSystem = currentSystemIn;
		cameraViewRotation = cameraViewRotationIn;

		transform.position = mapWorldPosition;
		transform.rotation = Quaternion.identity;

		// If no galaxy contains the current system, the first galaxy is shown, so Galaxies must
		// not be empty.
		SBGalaxyMapModel galaxyModel = universeModel.GalaxyContainingSystem(currentSystem);
		if (galaxyModel == null) {
			galaxyModel = universeModel.Galaxies[0];
		}
		LoadGalaxy(galaxyModel);
	}

	private void LoadGalaxy(SBGalaxyMapModel galaxyModel)
	{
		// Each call makes a fresh image controller and overwrites the field, so a caller replacing
		// a galaxy must tear down the old one first, as TappedNextGalaxyIndicator does.
		galaxyImageController = SBObjectCache.SharedInstance.NewGalaxyImageController();
		galaxyImageController.transform.parent = transform;
		galaxyImageController.transform.localPosition = Vector3.zero;
		galaxyImageController.transform.localRotation = Quaternion.identity;
		galaxyImageController.SetupForGalaxy(this, galaxyModel, currentSystem);
	}

	public void SetReadyToBeginPercentage(float percentage)
	{
		galaxyImageController.SetGalaxyImageAlpha(percentage);
	}

	public void PrepareToBeginLocationAndCameras(SBMainCameraController mainCameraControllerIn, SF3DUICameraController uiCameraController)
	{
		mainCameraController = mainCameraControllerIn;
		// Needs mainCameraController, which is set just above; no point is focused yet, so this
		// places the camera at the full-map view.
		PlaceCameraForViewPercentage(1.0f);

		galaxyNavigationController = new SBGalaxyNavigationController(this, mainCameraController, TutorialPromptToPresent());
	}

	public void BeginInitialTransition()
	{
		galaxyImageController.SwitchToForegroundState();
		galaxyImageController.ResetFlashEmitterTimeOffset();
		galaxyImageController.AnimateIn();

		galaxyNavigationController.AnimateInNavigation();
		galaxyImageController.MarkMapPointBestFirstResponder();
	}

	public void SetAnamorphicFlareEffectPercentage(float percentage)
	{
		// No flare art exists for the map
	}

	public void IsAboutToBeDestroyed()
	{
		galaxyNavigationController.WillBeDestroyed();
		galaxyImageController.WillBeDestroyed();
	}

	private SBOneTimePromptType TutorialPromptToPresent()
	{
		// The intro prompt comes first; the challenges prompt needs the intro already shown and at
		// least two cores, so with one core the result is None.
		if (!SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.GalaxyMapIntro)) {
			return SBOneTimePromptType.GalaxyMapIntro;
		}
		// Challenges show once more than one core is held (SBDataSaveController.AvailibilityOfChallengeType)
		if (SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() > 1 &&
			!SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.GalaxyMapChallenges)) {
			return SBOneTimePromptType.GalaxyMapChallenges;
		}
		return SBOneTimePromptType.None;
	}

	private void BeginReverseTransitionAfterDelay(float delay)
	{
		// Set before scheduling, so every tap during the delay is ignored.
		isLeavingMap = true;
		GalaxyMapTransitionerController.WillBeginReverseTransitionAfterDelay(delay);
		PerformMethodAfterDelay(GalaxyMapTransitionerController.StartReverseTransition, delay, true);
	}
	#endregion

	#region Map and navigation callbacks
	public void SetCurrentGalaxyMapPointUIRespondesEnabled(bool enabled)
	{
		galaxyImageController.SetMapPointRespondersEnabled(enabled);
	}

	public void AnimateInEasyAndHardLabels()
	{
		galaxyImageController.AddEasyAndHardLevels();
	}

	public bool SystemGalaxyIsRightOfOtherSystem(SBGalaxyMapSystemModel systemModel, SBGalaxyMapSystemModel otherSystemModel)
	{
		SBGalaxyMapModel galaxyModel = universeModel.GalaxyContainingSystem(systemModel);
		SBGalaxyMapModel otherGalaxyModel = universeModel.GalaxyContainingSystem(otherSystemModel);
		// False if either system belongs to no galaxy; with required cores of 3 and 1 it is true.
		return galaxyModel != null && otherGalaxyModel != null && galaxyModel.RequiredCores > otherGalaxyModel.RequiredCores;
	}

	public void TappedMapPointIndicator(SBGalaxyMapPointInfo mapPointInfo)
	{
		if (isLeavingMap || focusedMapPoint != null) {
			return;
		}

		// Focus is set before the camera animates, because PlaceCameraForViewPercentage aims at
		// the point only while focusedMapPoint is not null, using the camera reference set below.
		focusedMapPoint = mapPointInfo;
		mapPointInfo.HasFocus = true;
		mapPointInfo.timeOffset = SFTime.menuTime;
		mapPointInfo.SwitchPointToFocusedMaterial();

		galaxyImageController.SetMapPointRespondersEnabled(false);
		galaxyImageController.WillAnimateToMapPoint(mapPointInfo);
		galaxyImageController.SetCameraReferenceToSystem(mapPointInfo.SystemModel);
		AnimateCameraToViewPercentage(0.0f, null);

		galaxyNavigationController.AnimateInSystemInfoViewControllerForSystem(mapPointInfo.SystemModel);
	}

	public void TappedNextGalaxyIndicator(SBGalaxyMapGalaxyPointInputResponder galaxyIndicator)
	{
		if (isLeavingMap || focusedMapPoint != null) {
			return;
		}

		// The old image is released and destroyed before the next galaxy loads, and the new image
		// is shown at full alpha without the initial fade.
		galaxyImageController.WillBeDestroyed();
		Destroy(galaxyImageController.gameObject);

		LoadGalaxy(galaxyIndicator.GalaxyModel);
		galaxyImageController.SetGalaxyImageAlpha(1.0f);
		galaxyImageController.SwitchToForegroundState();
		galaxyImageController.AnimateIn();
	}

	public void TappedBackButton()
	{
		if (isLeavingMap) {
			return;
		}

		if (focusedMapPoint != null) {
			// A second back press while the camera is still zooming out is ignored;
			// DidAnimateBackToFullView clears the focus when the zoom finishes.
			if (focusedMapPoint.IsReleasingFocus) {
				return;
			}
			galaxyNavigationController.AnimateOutSystemInfoViewController();
			galaxyImageController.WillAnimateBackToFullView();
			ReleaseFocusedMapPoint();
			AnimateCameraToViewPercentage(1.0f, DidAnimateBackToFullView);
		} else {
			// With nothing focused, back leaves the map without setting a warp destination.
			galaxyImageController.AnimateOut();
			galaxyNavigationController.AnimateOutNavigation();
			BeginReverseTransitionAfterDelay(backReverseTransitionDelay);
		}
	}

	public void ViewControllerTappedWarp(SBGalaxyMapNavViewController viewController, SBGalaxyMapSystemModel systemModel, SBGalaxyLocationChallengeModel challengeModel)
	{
		if (isLeavingMap) {
			return;
		}

		galaxyNavigationController.AnimateOutSystemInfoViewController();
		galaxyNavigationController.AnimateOutNavigation();
		if (focusedMapPoint != null) {
			// The camera zooms out with no end callback, so focusedMapPoint stays set;
			// isLeavingMap, set below, blocks any further taps.
			ReleaseFocusedMapPoint();
			AnimateCameraToViewPercentage(1.0f, null);
		}

		galaxyImageController.WillWarpToSystem(systemModel);
		galaxyImageController.CreateWarpPathToSystem(systemModel);
		galaxyImageController.BeginWarpPathAnimation(warpPathAnimationDuration);

		// The destination is stored on the transitioner before its reverse transition is
		// scheduled.
		GalaxyMapTransitionerController.WarpToInfo = new SBWarpToGalaxySystemInfoModel(systemModel, challengeModel);
		BeginReverseTransitionAfterDelay(warpReverseTransitionDelay);
	}

	private void ReleaseFocusedMapPoint()
	{
		focusedMapPoint.HasFocus = false;
		focusedMapPoint.IsReleasingFocus = true;
	}

	private void DidAnimateBackToFullView()
	{
		// Reads focusedMapPoint before clearing it, so the last line must stay last.
		focusedMapPoint.IsReleasingFocus = false;
		focusedMapPoint.SwitchPointToUnfocusedMaterial();
		galaxyImageController.SetMapPointRespondersEnabled(true);
		galaxyImageController.MarkMapPointAsFirstResponder(focusedMapPoint.SystemModel.SystemLocationType);
		focusedMapPoint = null;
	}
	#endregion

	#region Camera
	/// <summary>
	/// Current camera position between the focused point (0) and the full map (1); each new
	/// animation starts from this value.
	/// </summary>
	private float cameraViewPercentage = 1.0f;

	// percentage 1 is the full map, 0 the focused map point
	private void AnimateCameraToViewPercentage(float percentage, DidUpdateToEndValueDelegate endDelegate)
	{
		galaxyNavigationController.CameraAnimationDidStart(percentage == 0.0f, cameraAnimationDuration);

		// Any running camera animation is dropped first, so the new one starts from the current
		// percentage.
		animatedValueSet.RemoveAllAnimatedValues(false);
		AddAnimatedValue(new SFAnimatedValueDelegated(cameraViewPercentage, percentage, cameraAnimationDuration,
			SBEaseType.EaseInOutCubic, SFTimeType.Menu, SetCameraViewPercentage, endDelegate));
	}

	private void SetCameraViewPercentage(float percentage)
	{
		PlaceCameraForViewPercentage(percentage);
		galaxyImageController.SetMapPointViewAnimation(percentage);
		galaxyNavigationController.SetAnimateNavBarBackButtonChange(percentage);
	}

	private void PlaceCameraForViewPercentage(float percentage)
	{
		cameraViewPercentage = percentage;

		Vector3 viewDirection = cameraViewRotation * Vector3.forward;
		Vector3 fullViewPosition = transform.position - viewDirection * fullViewCameraDistance;
		Vector3 pointViewPosition = fullViewPosition;
		if (focusedMapPoint != null) {
			pointViewPosition = galaxyImageController.CameraReferenceGameObject.transform.position - viewDirection * pointViewCameraDistance;
		}

		// With an identity view rotation and the map at (0, 1000, 0), the full view sits at (0,
		// 1000, -4). A point reference at (1, 1000, 0) gives (1, 1000, -1.5), and percentage 0.5
		// lands halfway, at (0.5, 1000, -2.75).
		mainCameraController.transform.position = Vector3.Lerp(pointViewPosition, fullViewPosition, percentage);
		mainCameraController.transform.rotation = cameraViewRotation;
	}
	#endregion
}
