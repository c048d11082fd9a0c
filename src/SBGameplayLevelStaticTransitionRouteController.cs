/*
 * Builds a chain of route section transforms from a static transition model, then places text
 * markers and timed background meteors along that route. InitializeWithModel must run first: it
 * creates the section transforms and the shared pinpoint transform.
 * PositionRotationForPercentageIntoTransition, item placement and gizmo drawing all reposition
 * that pinpoint to turn section-local positions into world space. The ship's progress arrives
 * through ShipWillMoveToPercentage, and each Update compares it with each item's route percentages
 * to animate items in and then out, calling the optional callback when the last listed item
 * leaves. DestroyWithinDelay warns spawned effects, then destroys the whole hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using UnitySF;
using UnityEngine;

public class SBGameplayLevelStaticTransitionRouteController : MonoBehaviour {

	//
	// Globals
	//

	public Transform[] SectionTransforms;
	public SBBackgroundVisualsController backgroundVisualsController;
	private Transform pinPointTransform;

	private SBLevelPathStaticTransitionModel transitionModel;
	private SFUnityNoParameterMethod willAnimateOutLastObjectCallback;
	private List<SBLevelPathItemController> pathItemControllers = new List<SBLevelPathItemController>();
	/// <summary>
	/// -1 means no progress has been reported yet, so no item whose animate-in percentage is above
	/// -1 appears before the first ShipWillMoveToPercentage call.
	/// </summary>
	private float lastShipMoveToPercentage = -1f;

	/// <summary>
	/// Created on the first spawned meteor and null until then, which DestroyWithinDelay checks
	/// for.
	/// </summary>
	private List<SBVisualEffectObjectController> createdVisualEffectControllers;

	//
	// Interface
	//

	void Update() {
		CheckItemPathControllers();
	}

	public void InitializeWithModel(SBLevelPathStaticTransitionModel transitionModelIn, SBGalaxyLocationVisualAssetModel skyboxVisualData, SBBackgroundVisualsController backgroundVisualsControllerIn, SFUnityNoParameterMethod routeTransitionerWillAnimateOutLastObjectCallback = null) {
		this.transitionModel = transitionModelIn;
		this.backgroundVisualsController = backgroundVisualsControllerIn;
		this.willAnimateOutLastObjectCallback = routeTransitionerWillAnimateOutLastObjectCallback;

		// One transform per section model; an empty model gives an empty array and no sections.
		this.SectionTransforms = new Transform[transitionModelIn.SectionModels.Count];
		this.pathItemControllers.Clear();
		this.lastShipMoveToPercentage = -1f;

		// Each section after the first is parented to the previous one, so moving or rotating an
		// earlier section carries every later one with it.
		for (var i = 0; i < this.SectionTransforms.Length; i ++) {
			var pathModel = transitionModelIn.SectionModels[i];

			Transform sectionTransform = new GameObject("Section Transform " + i).transform;
			if (i == 0) {
				//first section gets set normally
				sectionTransform.parent = this.transform;
				sectionTransform.transform.localPosition = Vector3.zero;
				sectionTransform.transform.localRotation = Quaternion.identity;
			}
			else {
				var previousSectionTransform = this.SectionTransforms[i - 1];
				var previousPathModel = transitionModelIn.SectionModels[i - 1];

				sectionTransform.parent = previousSectionTransform;
				sectionTransform.transform.localPosition = previousPathModel.EndPosition();
				// Placed at the previous section's end, with rotation prevEnd * inverse(start), so
				// a local rotation equal to this section's StartRotation resolves to the previous
				// section's EndRotation and the sections join without a turn.
				sectionTransform.transform.localRotation = previousPathModel.EndRotation() * Quaternion.Inverse(pathModel.StartRotation());
			}

			this.SectionTransforms[i] = sectionTransform;
		}

		//model pinpoint transform, works as an basic placement object for the time being
		this.pinPointTransform = new GameObject("Route Pinpoint").transform;
		this.pinPointTransform.parent = this.transform;

		this.SetupPathItemsForModel(transitionModelIn, skyboxVisualData);
	}

	public void ShipWillMoveToPercentage(float moveToPercentage) {
		// Only stored here; CheckItemPathControllers reads it on the next Update.
		this.lastShipMoveToPercentage = moveToPercentage;
	}

	//
	// Creation helpers
	//

	private void SetupPathItemsForModel(SBLevelPathStaticTransitionModel transitionModelIn, SBGalaxyLocationVisualAssetModel skyboxVisualData) {
		//create any visual effects
		for (var i = 0; i < transitionModelIn.PathVisualEffects.Count; i ++) {
			var visualEffect = transitionModelIn.PathVisualEffects[i];
			// visualIdNum is 1-based and is only appended to the spawned object's name.
			base.StartCoroutine(this.SpawnVisualEffectForModel(visualEffect, i + 1));
		}

		//it would be kind of weird if an extension methods class applied to arrays could spawn these...
		for (var i = 0; i < transitionModelIn.PathItemModels.Count; i ++) {
			var pathItemModel = transitionModelIn.PathItemModels[i];
			var pathItemPositionRotation = this.PositionRotationForPercentageIntoTransition(pathItemModel.PercentageAlongPath);
			GameObject gameObjectForItem = null;

			// Exact type match, so subclasses of the text item model get no text object; items of
			// any other kind get no object and no controller.
			if (pathItemModel.GetType() == typeof(SBLevelPathTextItemModel)) {
				var castTextItemModel = pathItemModel as SBLevelPathTextItemModel;
				if (castTextItemModel.Text != null && (castTextItemModel.Text.Length > 0)) {
					var textGameObject = SF3DTextController.SharedInstance.New3DTextWithString(castTextItemModel.Text, SBUITextType.Normal, SBTextAlignment.Center, 4f, 1f, 20, 1f, false);
					if (skyboxVisualData != null) {
						textGameObject.SetMaterialColors(skyboxVisualData.TextMaterialMainColor, skyboxVisualData.TextMaterialReflectionColor);
					}
					
					gameObjectForItem = textGameObject.gameObject;
				}
			}

			if (gameObjectForItem != null) {
				//separate container inserted between for easier ship position tilt shenanigans (inserted since the transform isn't necessarily attached to another transform yet)
				var containerForItem = new GameObject("Text Path Item Container");
				containerForItem.transform.parent = this.transform;
				// World position and rotation come from the route point, and the item's own offset
				// and Euler rotation are then applied locally inside this container.
				containerForItem.transform.position = pathItemPositionRotation.Position;
				containerForItem.transform.rotation = pathItemPositionRotation.Rotation;

				//inserted for overall positioning
				gameObjectForItem.transform.parent = containerForItem.transform;
				gameObjectForItem.transform.localPosition = pathItemModel.PositionTranslation;
				gameObjectForItem.transform.localRotation = Quaternion.Euler(pathItemModel.RotationEulers);

				this.pathItemControllers.Add(new SBLevelPathItemController(gameObjectForItem, pathItemModel));
				// Hidden until CheckItemPathControllers animates it in.
				gameObjectForItem.SetActive(false);
			}
		}
	}

	//
	// Animate Item Path Transitions
	//

	private void CheckItemPathControllers() {
		//for now the semantic is just whether something is shown before the ship passes the percentage, or hidden after seemingly
		for (var i = 0; i < this.pathItemControllers.Count; i ++) {
			var pathItemController = this.pathItemControllers[i];
			// Items without route percentages are never animated, so they stay inactive as
			// created. Because of the else-if, an item animates in and out on separate frames,
			// even when the ship jumps past both percentages at once.
			if (pathItemController.itemModel.HasAnimationRoutePercentages()) {
				if (pathItemController.hasAnimatedIn == false) {
					if (this.lastShipMoveToPercentage >= pathItemController.itemModel.AnimateInRoutePercentage) {
						pathItemController.AnimateIn();
					}
				}
				else if (pathItemController.hasAnimatedOut == false) {
					if (this.lastShipMoveToPercentage >= pathItemController.itemModel.AnimateOutRoutePercentage) {
						pathItemController.AnimateOut();

						//we check whether we need to bring the next planet in
						if (i == (this.pathItemControllers.Count - 1) && this.willAnimateOutLastObjectCallback != null) {
							//we don't currently need to worry about overlap in this case
							this.willAnimateOutLastObjectCallback();
						}
					}
				}

			}
		}
	}

	/// <summary>
	/// Hides every item currently shown, without calling the last-object callback; items not yet
	/// animated in are not marked as animated out, so a later Update can still bring them in.
	/// </summary>
	public void AnimateOutAllActivePathItems() {
		//for now the semantic is just whether something is shown before the ship passes the percentage, or hidden after seemingly
		for (var i = 0; i < this.pathItemControllers.Count; i ++) {
			var pathItemController = this.pathItemControllers[i];
			if ((pathItemController.hasAnimatedIn == true) && (pathItemController.hasAnimatedOut == false)) {
				pathItemController.AnimateOut();
			}
		}
	}

	//
	// Create any Visual Effects
	//

	private IEnumerator SpawnVisualEffectForModel(SBLevelPathVisualEffectModel visualEffectModel, int visualIdNum) {
		//it may be unnecessary to have the creation be event based at the moment
		float timeElasped = 0f;

		// Waits creationTime seconds of gameplay time, adding gameplay delta after each frame; a
		// zero or negative creationTime spawns at once, inside the StartCoroutine call.
		while (timeElasped < visualEffectModel.creationTime) {
			yield return null;
			timeElasped += SFTime.gameplayDeltaTime;
		}

		if (this.backgroundVisualsController != null && this.backgroundVisualsController.activeDistantVisualsController != null) {

			// Only nearby meteors are spawned; any other effect type ends without creating
			// anything.
			if (visualEffectModel.effectType == SBLevelPathVisualEffectType.NearbyMeteor) {
				var meteorDetailsModel = visualEffectModel as SBLevelPathNearbyMeteorVisualModel;

				var meteorController = this.backgroundVisualsController.activeDistantVisualsController.NewNearbyMeteor(meteorDetailsModel.includeFlare, false);

				meteorController.transform.parent = this.transform;
				meteorController.transform.localRotation = Quaternion.identity;
				meteorController.SetSizeScale(meteorDetailsModel.sizeScalar, 1f, false);
				// Model times count from the start of this coroutine, and gameplayTime now is
				// about start + creationTime, so this gives start + targetTime; started at 100
				// with creationTime 2 and targetTime 5, the meteor is timed for 105.
				meteorController.SetupForLocationTiming(meteorDetailsModel.targetPosition, SFTime.gameplayTime - visualEffectModel.creationTime + meteorDetailsModel.targetTime, meteorDetailsModel.velocityVector);

				meteorController.name += " - " + visualIdNum;

				meteorController.BeginDopplerAudio();

				if (this.createdVisualEffectControllers == null) {
					this.createdVisualEffectControllers = new List<SBVisualEffectObjectController>(4);
				}
				this.createdVisualEffectControllers.Add(meteorController);

				// A delay of terminationTime - creationTime puts removal at about terminationTime
				// after the coroutine began.
				base.StartCoroutine(this.RemoveVisualEffect(visualEffectModel.terminationTime - visualEffectModel.creationTime, meteorController));
			}
		}
		else if (this.backgroundVisualsController != null) {
			Debug.LogWarning("Couldn't create visual effect, activeDistantVisualsController is null " +this.backgroundVisualsController.activeDistantVisualsController);
		}
		else {
			Debug.LogWarning("Couldn't create visual effect, backgroundVisualsController is null " + this.backgroundVisualsController);
		}
	}

	private IEnumerator RemoveVisualEffect(float delay, SBVisualEffectObjectController visualEffectController) {
		yield return SFTimeController.WaitForSeconds(delay, true);

		// The controller stays in createdVisualEffectControllers, so DestroyWithinDelay may still
		// notify it.
		if (visualEffectController != null) {
			this.backgroundVisualsController.activeDistantVisualsController.BackgroundVisualEffectShouldBeRemoved(visualEffectController);
		}
	}

	//
	// Basic functionality
	//

	public SBLevelTransitionRoutePointData PositionRotationForPercentageIntoTransition(float percentage) {
		// Maps a fraction of the total route length to a world pose by walking the sections in
		// order. With lengths 10 and 30, percentage 0.5 gives 20; section 0 ends at 10, so section
		// 1 is chosen with 10 units into it. Needs InitializeWithModel first.
		var totalLength = this.transitionModel.TotalLength();
		var lengthThroughPercentage = totalLength * percentage;
		var routeLengthTraversed = 0f;
		for (var i = 0; i < this.transitionModel.SectionModels.Count; i ++) {
			var pathSection = this.transitionModel.SectionModels[i];
			var pathSectionLength = pathSection.SectionLength();

			// The last-section clause takes rounding and percentages above 1, which then give a
			// distance past that section's end, so the warning below is reached only when there
			// are no sections.
			if (routeLengthTraversed + pathSectionLength >= lengthThroughPercentage || i == this.transitionModel.SectionModels.Count - 1) {
				var pathSectionTransform = this.SectionTransforms[i];

				var distanceIntoPath = lengthThroughPercentage - routeLengthTraversed;

				// The shared pinpoint is reparented under the chosen section so its world pose
				// includes the whole chained hierarchy; each call overwrites its pose.
				this.pinPointTransform.parent = pathSectionTransform;
				this.pinPointTransform.localPosition = pathSection.PositionForDistanceIntoSection(distanceIntoPath);
				this.pinPointTransform.localRotation = pathSection.RotationForDistanceIntoSection(distanceIntoPath);

				return new SBLevelTransitionRoutePointData(this.pinPointTransform.position, this.pinPointTransform.rotation, pathSection.ShipTiltForDistanceIntoSection(distanceIntoPath));
			}
			else {
				routeLengthTraversed += pathSectionLength;
			}
		}

		Debug.LogWarning("Wasn't expecting to get here, end of PositionRotationForPercentageIntoTransition, for percenrage " + percentage);
		return default(SBLevelTransitionRoutePointData);
	}

	public void DestroyWithinDelay(float delay) {
		if (this.createdVisualEffectControllers != null) {
			for (var i = 0; i < this.createdVisualEffectControllers.Count; i ++) {
				// Spawned meteors are children of this object and go with it, so each one is told
				// the delay first.
				this.createdVisualEffectControllers[i].WillBeDestroyedWithinDelay(delay);
			}
		}

		// Also removes the section transforms, the pinpoint, the item containers and the parented
		// meteors.
		UnityEngine.Object.Destroy(base.gameObject, delay);
	}

	//
	// Debug helper
	//

	private void OnDrawGizmos() {
		// Nothing to draw before InitializeWithModel.
		if (this.transitionModel == null) {
			return;
		}
		for (var i = 0; i < this.transitionModel.SectionModels.Count; i ++) {
			var sectionModel = this.transitionModel.SectionModels[i];
			var totalLength = sectionModel.SectionLength();

			Gizmos.color = Color.cyan;

			// One more point than whole length units, so each drawn segment is at most one unit
			// long; a length of 10.5 gives 11 segments of about 0.955, and the last ends at
			// exactly 10.5.
			var pointCount = (int)totalLength + 1;
			var distanceBetweenPoints = totalLength / pointCount;

			for (var n = 0; n < pointCount; n ++) {
				var pointA = this.PositionForDistanceIntoModel(sectionModel, distanceBetweenPoints * n);
				var pointB = this.PositionForDistanceIntoModel(sectionModel, distanceBetweenPoints * (n + 1));

				Gizmos.DrawLine(pointA, pointB);
			}

			Gizmos.color = Color.yellow;

			var sphereRadius = 1.5f;
			var modelIndex = this.transitionModel.SectionModels.IndexOf(sectionModel);
			// Only the first section gets a start sphere, since each later start is at the
			// previous section's end sphere.
			if (modelIndex == 0) {
				//first section
				Gizmos.DrawSphere(this.PositionForDistanceIntoModel(sectionModel, 0), sphereRadius);
			}

			//end of transition section, could also be the start of the next section transition
			Gizmos.DrawSphere(this.PositionForDistanceIntoModel(sectionModel, totalLength), sphereRadius);
		}
	}

	private Vector3 PositionForDistanceIntoModel(SBPathTransitionSectionModel sectionModel, float distance) {
		// Finds the section's transform by list position and moves the shared pinpoint there, like
		// PositionRotationForPercentageIntoTransition, but returns only the world position.
		var sectionIndex = this.transitionModel.SectionModels.IndexOf(sectionModel);
		var sectionTransform = this.SectionTransforms[sectionIndex];

		this.pinPointTransform.parent = sectionTransform;
		this.pinPointTransform.localPosition = sectionModel.PositionForDistanceIntoSection(distance);

		var finalPosition = this.pinPointTransform.position;
		return finalPosition;
	}
}
