/*
 * Holds the state of moving a paddle along a point path: its starting pose, the path points and up
 * vectors, the tween and helper objects used during the move, and progress along the path. The
 * constructor works out straight-line segment lengths. The progress fields TraversalNextIndex and
 * PercentageToNextPoint are set by the code doing the move and drive the linear progress
 * estimates. CleanAndFinish marks the info for removal, stops the tween and destroys the helper
 * objects.
 */
using Holoville.HOTween.Core;
using UnityEngine;

public class SBLevelPathTransitionInfo {

	public SBPaddleController PaddleController;
	public float PaddleStartTargetPos;
	public Vector3 PaddleStartPosition;
	public Quaternion PaddleStartRotation;
	public Vector3[] FullPathPoints;
	public Vector3[] PathUpVectors;
	public float[] SegmentLengths {
		get; private set;
	}

	public float Duration;
	public float Delay;
	public GameObject MainPathFollowerGameObject;
	public GameObject TailfinReferenceLocalGameObject;
	public GameObject FinFollowLocalTwinGameObject;
	public GameObject FinFollowWorldTwinGameObject;
	public SBMainCameraController CameraController;
	public Vector3 CameraStartPosition;
	public Quaternion CameraStartRotation;
	public float TimeAlive;

	public bool ShouldBeRemoved {
		get; private set;
	}

	public Holoville.HOTween.Tweener PaddleTweener;

	public float PreviousNextPointDistance;
	/// <summary>
	/// Fraction of the current segment still left: 1 at its start, 0 on reaching the next point.
	/// </summary>
	public float PercentageToNextPoint;
	public Vector3 PreviousUpVector;
	/// <summary>
	/// Index of the path point being approached; segment TraversalNextIndex - 1 is the one in
	/// progress.
	/// </summary>
	public int TraversalNextIndex;
	public bool NearEndHasBeenNoted;
	public bool BeginMovingHasBeenNoted;

	//
	// Setup
	//

	public SBLevelPathTransitionInfo(SBPaddleController paddleController, Vector3[] path, Vector3[] upVectors, float duration) {
		this.PaddleController = paddleController;
		this.PaddleStartPosition = paddleController.transform.position;
		this.PaddleStartRotation = paddleController.transform.rotation;
		this.PaddleStartTargetPos = paddleController.TargetPosValue;

		this.FullPathPoints = path;
		this.PathUpVectors = upVectors;
		this.Duration = duration;

		// Starts heading to point 1, on segment 0; the path needs at least two points, since
		// CurrentSegmentLength below reads segment 0.
		this.TraversalNextIndex = 1;
		this.SegmentLengths = new float[path.Length - 1];
		for (var i = 0; i < this.SegmentLengths.Length; i ++) {
			this.SegmentLengths[i] = Vector3.Distance(path[i], path[i + 1]);
		}
		this.PreviousNextPointDistance = this.CurrentSegmentLength();
	}

	//
	// Getters
	//

	public float PercentageIntoCurrentSegment {
		get {
			return (1f - this.PercentageToNextPoint);
		}
	}

	public float CurrentSegmentLength() {
		return this.SegmentLengths[this.TraversalNextIndex - 1];
	}

	public float TotalLinearLength() {
		var totalLength = 0f;

		for (var i = 0; i < this.SegmentLengths.Length; i ++) {
			totalLength += this.SegmentLengths[i];
		}

		return totalLength;
	}

	public float TotalCurvedLength() {
		// Measured along iTween's curved path through the points, so it can differ from the
		// straight-segment sum.
		return iTween.PathLength(this.FullPathPoints);
	}

	public float CurrentEstimatedLinearPercentageCompleted() {
		// Based on straight segments: lengths 3, 4 and 5 with TraversalNextIndex 2 and
		// PercentageToNextPoint 0.25 give 3 + 4 * 0.75 = 6 traveled of 12, so 0.5.
		return this.CurrentEstimatedLinearLengthTraveled() / this.TotalLinearLength();
	}

	public float CurrentEstimatedLinearLengthTraveled() {
		var lengthTraversed = 0f;
		for (var i = 0; i < (this.TraversalNextIndex - 1); i ++) {
			lengthTraversed += this.SegmentLengths[i];
		}

		lengthTraversed += this.SegmentLengths[this.TraversalNextIndex - 1] * (1f - this.PercentageToNextPoint);

		return lengthTraversed;
	}

	public float CurrentEstimatedLinearLengthLeft() {
		return this.TotalLinearLength() - this.CurrentEstimatedLinearLengthTraveled();
	}

	public Vector3 PointOnCurvedPathAtPercentage(float percentage) {
		return iTween.PointOnPath(this.FullPathPoints, percentage);
	}

	//
	// CleanUp
	//

	public void CleanAndFinish() {

		if (this.CameraController != null) {
			this.CameraController.FadeAwayTransitionParticleEffects();
		}

		//clean up tween
		this.ShouldBeRemoved = true;
		if (this.PaddleTweener != null) {
			this.PaddleTweener.Kill();
			this.PaddleTweener = null;
		}

		//if it's the same gameobject as the pad, can't destroy since other code may still use it final position
		if (this.PaddleController == null || this.MainPathFollowerGameObject != this.PaddleController.gameObject) {
			Object.Destroy(this.MainPathFollowerGameObject);
		}
		Object.Destroy(this.TailfinReferenceLocalGameObject);
		Object.Destroy(this.FinFollowLocalTwinGameObject);
		Object.Destroy(this.FinFollowWorldTwinGameObject);

		// References are cleared so the info no longer holds destroyed objects, the camera or the
		// paddle.
		this.MainPathFollowerGameObject = null;
		this.TailfinReferenceLocalGameObject = null;
		this.FinFollowLocalTwinGameObject = null;
		this.FinFollowWorldTwinGameObject = null;
		this.CameraController = null;
		this.PaddleController = null;
	}
}
