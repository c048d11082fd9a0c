/*
 * Moves a paddle, and optionally the main camera, along a curved path between levels. Each
 * transition starts a HOTween tween that carries a helper follower object along the path after a
 * fixed delay, with a rig of child and world-space twin objects trailing it for the camera. The
 * class has no Unity base type, so its owner must call Update and LateUpdate. Update tracks path
 * segments, tilt, particle effects and near-end notices, and drops finished transitions.
 * LateUpdate copies the follower onto the paddle and the trailing rig onto the camera. The
 * delegate decides whether to halt near the end and is told when the tween completes.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Enums;

public class SBGameplayLevelTransitionController
{
	/// <summary>
	/// Transitions still being driven. Entries are flagged through ShouldBeRemoved and removed only
	/// at the end of Update, so no loop changes the list while enumerating it.
	/// </summary>
	private List<SBLevelPathTransitionInfo> activeTransitions = new List<SBLevelPathTransitionInfo>();
	/// <summary>
	/// Largest gap allowed between the world twin, which the camera follows, and the tailfin
	/// reference.
	/// </summary>
	public float parameterCameraFollowBehindDistance = 2;
	/// <summary>
	/// Offset of the camera rig from the follower, used both for the rig and for snapping the
	/// camera at start.
	/// </summary>
	public Vector3 parameterTailFinOffset = new Vector3(0, 3.5f, -6);
	/// <summary>
	/// Downward pitch in degrees of the tailfin reference, also returned by CameraStartRotation.
	/// </summary>
	public float parameterTailFinDownAngle = 14;
	/// <summary>
	/// Multiplies the roll derived from the camera's sideways lag.
	/// </summary>
	public float parameterTiltEffectScalar = 1;
	/// <summary>
	/// Fraction of the way the up vector moves toward the path's up on each LateUpdate.
	/// </summary>
	public float parameterUpVecSlerp = 0.1f;
	private SFTimeBasedQuaterionSmoother camRotationSmoother;
	/// <summary>
	/// A single smoother shared by all active transitions, created on the first tilt update.
	/// </summary>
	private SFTimeBasedValueSmoother tiltValueSmoother;

	public SBGameplayLevelTransitionDelegate Delegate { get; set; }

	public SBLevelTransitionData BeginNewTransitionWithPaddleAndCamera(SBLevelPathTransitionModel transitionModel, SBPaddleController paddleToTransition, SBMainCameraController cameraController, bool animatePositionChange)
	{
		// The paddle enters the pre-move state. LateUpdate switches it to
		// MovingBetweenLevelsActive once the delay has passed.
		paddleToTransition.SetToPaddleState(SBPaddleState.TransitioningToMovingBetweenLevels);

		if (SBDebugController.SharedInstance.superQuickLevelTransitions) {
			transitionModel.Duration = 1f;
		}
		
		// Without animation, the paddle jumps to the path start and the camera to the rig offset
		// from it, so nothing slides during the delay.
		if (!animatePositionChange) {
			paddleToTransition.transform.position = transitionModel.Path[0];
			transitionModel.EndRotation();
			if (cameraController) {
				cameraController.transform.position = paddleToTransition.transform.position + this.CameraStartPositionOffset();
			}
		}
		
		SBLevelPathTransitionInfo newPathInfo = new SBLevelPathTransitionInfo(paddleToTransition, transitionModel.Path, transitionModel.UpVectors, transitionModel.Duration);
		// Movement starts 0.75 s in. During the delay, LateUpdate eases the paddle onto the
		// follower.
		newPathInfo.Delay = this.StandardDelay();
		
		newPathInfo.MainPathFollowerGameObject = new GameObject("MainPathFollowerGameObject");
		newPathInfo.MainPathFollowerGameObject.transform.localPosition = newPathInfo.FullPathPoints[0];
		
		// The tailfin reference rides as a child at the offset, pitched down, and marks where the
		// camera should be.
		newPathInfo.TailfinReferenceLocalGameObject = new GameObject("TailfinReferenceLocalGameObject");
		newPathInfo.TailfinReferenceLocalGameObject.transform.parent = newPathInfo.MainPathFollowerGameObject.transform;
		newPathInfo.TailfinReferenceLocalGameObject.transform.localPosition = this.parameterTailFinOffset;
		newPathInfo.TailfinReferenceLocalGameObject.transform.localRotation = Quaternion.Euler(this.parameterTailFinDownAngle, 0, 0);
		
		// The local twin is also a child, but LateUpdate sets its world position from the world
		// twin, so its local x measures the camera's sideways lag.
		newPathInfo.FinFollowLocalTwinGameObject = new GameObject("FinFollowLocalTwinGameObject");
		newPathInfo.FinFollowLocalTwinGameObject.transform.parent = newPathInfo.MainPathFollowerGameObject.transform;
		newPathInfo.FinFollowLocalTwinGameObject.transform.localPosition = newPathInfo.TailfinReferenceLocalGameObject.transform.localPosition;
		newPathInfo.FinFollowLocalTwinGameObject.transform.localRotation = newPathInfo.TailfinReferenceLocalGameObject.transform.localRotation;
		
		// The world twin has no parent and is pulled after the tailfin reference at a limited
		// distance. The camera follows it.
		newPathInfo.FinFollowWorldTwinGameObject = new GameObject("FinFollowWorldTwinGameObject");
		newPathInfo.FinFollowWorldTwinGameObject.transform.position = newPathInfo.FinFollowLocalTwinGameObject.transform.position;
		newPathInfo.FinFollowWorldTwinGameObject.transform.rotation = newPathInfo.FinFollowLocalTwinGameObject.transform.rotation;
		
		newPathInfo.MainPathFollowerGameObject.transform.position = transitionModel.Path[0];
		
		// Aims the follower along the path by looking at a point 0.1% along it, with the first
		// path up vector. The children turn with it; the world twin does not.
		newPathInfo.MainPathFollowerGameObject.transform.LookAt(newPathInfo.PointOnCurvedPathAtPercentage(0.001f), newPathInfo.PathUpVectors[0]);

		if (cameraController) {
			newPathInfo.CameraController = cameraController;
			// The start pose is kept so that LateUpdate can blend the camera from it onto the rig
			// over the first second.
			newPathInfo.CameraStartPosition = cameraController.transform.position;
			newPathInfo.CameraStartRotation = cameraController.transform.rotation;
			
			newPathInfo.CameraController.SetupTransitionParticleEffects();
		}
		
		// Tweens the follower's position along the curved path with sine in-out easing, orienting
		// it to the path with a 0.05 lookahead, after the delay. On completion it calls
		// LevelPathTweenerDidComplete.
		Tweener pathFollowTweener = HOTween.To(newPathInfo.MainPathFollowerGameObject.transform, newPathInfo.Duration, new TweenParms().Prop("position", new PlugVector3Path(transitionModel.Path, EaseType.EaseInOutSine, PathType.Curved).OrientToPath(0.05f)).Delay(newPathInfo.Delay).OnComplete(LevelPathTweenerDidComplete));
		
		newPathInfo.PaddleTweener = pathFollowTweener;
		
		this.activeTransitions.Add(newPathInfo);
		
		// The reported duration includes the delay, so a 4 s path gives 4.75 s.
		float transitionDuration = newPathInfo.Duration + newPathInfo.Delay;
		SBLevelTransitionData transitionData = new SBLevelTransitionData(transitionModel.EndPosition(), transitionModel.EndRotation(), transitionDuration);
		return transitionData;
	}
	
	public float StandardDelay()
	{
		return 0.75f;
	}

	public Quaternion CameraStartRotation()
	{
		return Quaternion.Euler(this.parameterTailFinDownAngle, 0, 0);
	}

	public Vector3 CameraStartPositionOffset()
	{
		return this.parameterTailFinOffset;
	}

	public void Update()
	{
		foreach (SBLevelPathTransitionInfo info in this.activeTransitions) {

			// A finished or missing tween ends the transition, and the rest of the step is skipped
			// once the transition is flagged for removal.
			if (info.PaddleTweener == null || info.PaddleTweener.isComplete) {
				info.CleanAndFinish();
			}

			if (!info.ShouldBeRemoved) {
				info.TimeAlive += SFTime.gameplayDeltaTime;

				// Once the follower is within half the current segment of the next point and its
				// distance has grown since the last frame, it has passed its nearest approach and
				// the index advances. For example, with a segment of 4, a distance of 1.5 last
				// frame and 1.7 now advances it.
				float distanceToNext = Vector3.Distance(info.MainPathFollowerGameObject.transform.position, info.FullPathPoints[info.TraversalNextIndex]);
				
				if (distanceToNext < info.CurrentSegmentLength() / 2) {
					float distanceAdvanced = distanceToNext - info.PreviousNextPointDistance;
					if (distanceAdvanced > 0) {
						info.TraversalNextIndex++;
						distanceToNext = Vector3.Distance(info.MainPathFollowerGameObject.transform.position, info.FullPathPoints[info.TraversalNextIndex]);
					}
				}
				
				info.PreviousNextPointDistance = distanceToNext;
				
				// 1 at the previous point and 0 at the next.
				float percentageToNext = distanceToNext / info.CurrentSegmentLength();
				info.PercentageToNextPoint = percentageToNext;
				
				// Tilt reads the local twin offset left by the previous LateUpdate.
				this.UpdateTiltWithInfo(info);

				float percentageCompleted = info.CurrentEstimatedLinearPercentageCompleted();
				// Particle intensity rises as sqrt(2p) to 1 at the halfway point, falls linearly
				// to 0.5 at 75%, then eases to 0.25. For example, p = 0.125 gives 0.5, p = 0.6
				// gives 0.8 and p = 0.875 gives 0.375.
				float principalGraphicsMotion = 0.0f;
				if (percentageCompleted < 0.5) {
					principalGraphicsMotion = Mathf.Sqrt(percentageCompleted * 2f);
				} else if (percentageCompleted < 0.75f) {
					principalGraphicsMotion = (1f - percentageCompleted) * 2f;
				} else {
					principalGraphicsMotion = Mathf.Lerp(0.5f, 0.25f, (percentageCompleted - 0.75f) * 4f);
				}

				if (info.CameraController != null) {
					info.CameraController.SetTransitionParticleEffectsToPercentage(principalGraphicsMotion);
				}

				// Within 3 units of the estimated end, the delegate is asked once whether to halt.
				if (!info.NearEndHasBeenNoted && info.CurrentEstimatedLinearLengthLeft() < 3) {
					info.NearEndHasBeenNoted = true;
					this.LevelPathNearingEnd(info);
				}
			}
		}
		
		// Also removes entries finished by delegate calls during the loop above.
		this.activeTransitions.RemoveAll(delegate(SBLevelPathTransitionInfo info) {
			return info.ShouldBeRemoved;
		});
	}

	public void FixedUpdate()
	{

	}

	public void LateUpdate()
	{
		foreach (SBLevelPathTransitionInfo info in this.activeTransitions) {
			if (!info.ShouldBeRemoved) {
				// TimeAlive counts from the start, so during the delay the paddle is pulled toward
				// the follower by a rising fraction. Since each lerp starts from the current pose,
				// it closes the gap faster than linearly.
				if (info.TimeAlive < info.Delay) {
					float percentOfDelayElapsed = info.TimeAlive / info.Delay;
					info.PaddleController.transform.position = Vector3.Lerp(info.PaddleController.transform.position, info.MainPathFollowerGameObject.transform.position, percentOfDelayElapsed);
					info.PaddleController.transform.rotation = Quaternion.Slerp(info.PaddleController.transform.rotation, info.MainPathFollowerGameObject.transform.rotation , percentOfDelayElapsed);
				} else {
					info.PaddleController.transform.position = info.MainPathFollowerGameObject.transform.position;
					info.PaddleController.transform.rotation = info.MainPathFollowerGameObject.transform.rotation;
					
					// When paddle movement is locked, the target position eases from its start
					// value to 0 along a cosine curve over 1.5 s after the delay, then holds 0.
					// Halfway through, the target is half its start value.
					if (SBDefines.AllowPaddleMovementDuringLevelTransitions == false) {
						float dissolveAndBounceDuration = 1.5f;
						if (info.TimeAlive < info.Delay + dissolveAndBounceDuration) {
							float phase = (info.TimeAlive - info.Delay) / dissolveAndBounceDuration;
							phase = -0.5f * (Mathf.Cos((Mathf.PI * phase) / 1) - 1);
							info.PaddleController.SetTargetPositionValueTo((1 - phase) * info.PaddleStartTargetPos);
						} else {
							info.PaddleController.SetTargetPositionValueTo(0.0f);
						}
					}
				}
				
				// Switches state once, on the first frame past the delay.
				if (info.TimeAlive > info.Delay && !info.BeginMovingHasBeenNoted) {
					info.PaddleController.SetToPaddleState(SBPaddleState.MovingBetweenLevelsActive);
					info.BeginMovingHasBeenNoted = true;
				}
				
				// The world twin trails the tailfin reference and copies its rotation. The local
				// twin is then placed on it, so its local position shows the lag relative to the
				// follower.
				this.MakeGameObjectFollowAtDistance(info.FinFollowWorldTwinGameObject.gameObject, info.TailfinReferenceLocalGameObject, this.parameterCameraFollowBehindDistance);
				
				info.FinFollowWorldTwinGameObject.transform.rotation = info.TailfinReferenceLocalGameObject.transform.rotation;
				info.FinFollowLocalTwinGameObject.transform.position = info.FinFollowWorldTwinGameObject.transform.position;
				
				if (info.CameraController) {
					float toFinFollowTweenDuration = 1f;
					// The camera blends from its start pose onto the rig over the first second of
					// TimeAlive, delay included, and then sticks to the rig.
					if (info.TimeAlive <  toFinFollowTweenDuration) {
						float percentageToTransitionCamera = info.TimeAlive / toFinFollowTweenDuration;
						info.CameraController.transform.position = Vector3.Lerp(info.CameraStartPosition, info.FinFollowWorldTwinGameObject.transform.position, percentageToTransitionCamera);
						info.CameraController.transform.rotation = Quaternion.Slerp(info.CameraStartRotation, info.FinFollowWorldTwinGameObject.transform.rotation, percentageToTransitionCamera);
					} else {
						info.CameraController.transform.position = info.FinFollowWorldTwinGameObject.transform.position;
						info.CameraController.transform.rotation = info.FinFollowWorldTwinGameObject.transform.rotation;
					}
				}
				
				// The up vector blends from the previous point's up to the next point's as the
				// segment progresses. It indexes TraversalNextIndex - 1, so the index must be at
				// least 1. The result is smoothed by parameterUpVecSlerp, and the follower is
				// re-aimed with its forward kept.
				Vector3 actualUpVec = Vector3.Slerp(info.PathUpVectors[info.TraversalNextIndex-1], info.PathUpVectors[info.TraversalNextIndex], 1 - info.PercentageToNextPoint);
				Vector3 lerpedUp = Vector3.Lerp(info.PreviousUpVector, actualUpVec, this.parameterUpVecSlerp);
				info.MainPathFollowerGameObject.transform.rotation = Quaternion.LookRotation(info.MainPathFollowerGameObject.transform.forward, lerpedUp);
				
				info.PreviousUpVector = lerpedUp;
			}
		}
	}

	public void EndAllLevelTransitions()
	{
		// Flags every transition for removal; they are dropped at the next Update.
		foreach (SBLevelPathTransitionInfo info in this.activeTransitions) {
			info.CleanAndFinish();
		}
	}

	/// <summary>
	/// Matches by tweener reference, and returns null with a warning when nothing matches.
	/// </summary>
	private SBLevelPathTransitionInfo LevelPathInfoForTweenEvent(TweenEvent tweenEvent)
	{
		foreach (SBLevelPathTransitionInfo info in this.activeTransitions) {
			if (info.PaddleTweener == tweenEvent.tween) {
				return info;
			}
		}

		SFDebug.LogWarning("Didn't find info for tween event", null);
		return null;
	}
	
	void LevelPathTweenerDidComplete(TweenEvent tweenEvent)
	{
		// Acts only when a delegate is set. If the 3-unit check never fired, the near-end query is
		// sent before the end notice.
		if (this.Delegate != null) {
			SBLevelPathTransitionInfo info = this.LevelPathInfoForTweenEvent(tweenEvent);

			if (!info.NearEndHasBeenNoted) {
				this.LevelPathNearingEnd(info);
			}

			this.Delegate.LevelTransitionWillEndForPaddle(info.PaddleController);
		}
	}

	void LevelPathNearingEnd(SBLevelPathTransitionInfo info)
	{
		if (this.Delegate != null) {
			// A true answer from the delegate ends the transition at once.
			bool shouldHalt = this.Delegate.LevelTransitionIsNearingEndForPaddle(info.PaddleController);
			if (shouldHalt) {
				info.CleanAndFinish();
			}
		}
	}

	private void MakeGameObjectFollowAtDistance(GameObject followerGameObject, GameObject leaderGameObject, float followByDist)
	{
		float dist = Vector3.Distance(followerGameObject.transform.position, leaderGameObject.transform.position);
		// If farther than followByDist, the follower moves along the line toward the leader until
		// it is exactly that far; closer followers stay put. For example, 5 units apart with a
		// limit of 2 moves it 3 units.
		if (dist > followByDist) {
			
			float extraDist = dist - followByDist;
			Vector3 posDif = leaderGameObject.transform.position - followerGameObject.transform.position;
			
			followerGameObject.transform.position += posDif.normalized * extraDist;
		}
	}

	private void UpdateTiltWithInfo(SBLevelPathTransitionInfo info)
	{
		// Rolls the ship opposite to the rig's sideways lag, so a local x of 0.5 with a scalar of
		// 1 gives -15 degrees.
		float tiltFactor = -info.FinFollowLocalTwinGameObject.transform.localPosition.x * 30 * parameterTiltEffectScalar;
		
		// Special cases to avoid weird tilting at the beginning and end
		if ((info.TraversalNextIndex == 1 && info.PercentageIntoCurrentSegment < 0.5f) || (info.TraversalNextIndex == info.FullPathPoints.Length - 1 && info.PercentageIntoCurrentSegment > 0.90f)) {
			tiltFactor = 0;
		}
		
		if (this.tiltValueSmoother == null) {
			this.tiltValueSmoother = new SFTimeBasedValueSmoother(0.3f);
		}
		
		// The value is averaged over recent gameplay time by the smoother built with 0.3.
		this.tiltValueSmoother.UpdateWithNewTimeStamp(SFTime.gameplayTime);
		this.tiltValueSmoother.AddNewValueWithTimeStamp(tiltFactor, SFTime.gameplayTime);
		
		tiltFactor = this.tiltValueSmoother.DurationAverageValue();

		// tweak to compress stuff near ends.
		float maxTiltDegForNoChange = 60;
		// Beyond 60 degrees, only the square root of the excess is added, so 76 becomes 64 and -69
		// becomes -63.
		if (Mathf.Abs(tiltFactor) > maxTiltDegForNoChange) {
			float difFromMax = Mathf.Sqrt(Mathf.Abs(tiltFactor) - maxTiltDegForNoChange);

			tiltFactor = (tiltFactor > 0) ? maxTiltDegForNoChange + difFromMax : -maxTiltDegForNoChange - difFromMax;
		}

		info.PaddleController.SpaceShipController.LevelTransitioningTiltDegrees = new Vector3(0, 0, tiltFactor);
	}
	
	private void CopyPositionRotationToTargetFromSource(GameObject targetGameObject, GameObject sourceGameObject, Space space)
	{
		// Copies the world pose for Space.World and the local pose for Space.Self.
		if (space == Space.World) {
			targetGameObject.transform.position = sourceGameObject.transform.position;
			targetGameObject.transform.rotation = sourceGameObject.transform.rotation;
		} else if (space == Space.Self) {
			targetGameObject.transform.localPosition = sourceGameObject.transform.localPosition;
			targetGameObject.transform.localRotation = sourceGameObject.transform.localRotation;
		} else {
			SFDebug.LogError("There's a third Space?");
		}
	}
	
}
