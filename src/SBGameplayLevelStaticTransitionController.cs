/*
 * Moves a paddle and its camera along a static level-to-level route, using per-transition records
 * that BeginNewTransitionWithPaddleAndCamera builds and that Update and LateUpdate then advance
 * each frame. Each record first spends StandardDelay seconds easing the camera onto a follower
 * object attached to the paddle. It then drives the paddle along the route controller's path by
 * percentage and ends once the paddle comes within 2 units of the route's end point and the
 * delegate agrees. One shared time scalar exists while any transition is live; it is created with
 * the first record and invalidated when the list empties or everything is ended.
 * PlayerIsPressingSpeedUp adjusts that scalar, and CancelAllLevelTransitions stops updates until
 * the next Begin call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SBGameplayLevelStaticTransitionController
{

  /// <summary>
  /// Units per second of route length; a route with TotalLength 153 gets a main-section Duration of
  /// 153 / 76.5 = 2 seconds.
  /// </summary>
  public const float kTransitionSpeedForPaddle = 76.5f;
  /// <summary>
  /// Pitch in degrees given to the follower object, so the camera that copies its rotation looks
  /// down at the paddle.
  /// </summary>
  public const float kCamereaFollowDownAngle = 14f;

  public SBGameplayLevelTransitionDelegate Delegate { get; set; }
  /// <summary>
  /// Set by CancelAllLevelTransitions and cleared by the next Begin call; while true, Update does
  /// nothing.
  /// </summary>
  public bool HasBeenCancelled { get; private set; }

  /// <summary>
  /// Concurrent transitions; entries flagged ShouldBeRemoved are dropped at the end of Update.
  /// </summary>
  List<SBStaticLevelTransitionInfo> transitionInfos;

  /// <summary>
  /// Local offset of the follower object from the paddle; UpdateCameraFollowing reuses only its y
  /// and z parts along the paddle's up and forward axes.
  /// </summary>
  Vector3 camStartOffset;
  float camStartDownAngle;

  /// <summary>
  /// Non-null only while transitionInfos has entries; speed-up input writes its TimeScalarValue.
  /// </summary>
  SFVariableTimeScalar timeScalar;

  public SBGameplayLevelStaticTransitionController()
  {
      transitionInfos = new List<SBStaticLevelTransitionInfo>();
      camStartDownAngle = kCamereaFollowDownAngle;
      camStartOffset = new Vector3(0f, 3.5f, -8f);
  }

  public Vector3 CameraStartOffset() {
	  return camStartOffset;
  }

  /// <summary>
  /// Returns the route's end pose and total duration (StartDuration plus Duration). The paddle's
  /// current pose and target value are recorded first, because the start section and the
  /// shift-to-center logic ease from them.
  /// </summary>
  public SBLevelTransitionData BeginNewTransitionWithPaddleAndCamera(SBLevelPathTransitionModel transitionModel, SBPaddleController paddleToTransition, SBMainCameraController cameraController, SBGalaxyLocationVisualAssetModel skyboxVisualData, bool animatePositionChange, SFUnityNoParameterMethod routeTransitionerWillAnimateOutLastObjectCallback)
  {
      this.HasBeenCancelled = false;
      paddleToTransition.SetToPaddleState(SBPaddleState.TransitioningToMovingBetweenLevels);

      // Start
      SBStaticLevelTransitionInfo transitionInfo = new SBStaticLevelTransitionInfo();

      transitionInfo.PaddleController = paddleToTransition;
      transitionInfo.PaddleStartTargetPos = paddleToTransition.TargetPosValue;
      transitionInfo.PaddleStartPosition = paddleToTransition.transform.position;

      SBLevelPathStaticTransitionModel staticTransitionModel = null;
      // This compares exact runtime types, so a subclass of the static model also takes the assert
      // branch and leaves staticTransitionModel null.
      if(transitionModel.GetType() != typeof(SBLevelPathStaticTransitionModel))
      {
          SFDebug.Assert("transitionModel isn't a SBLevelPathStaticTransitionModel!");
      }
      else
      {
          staticTransitionModel = (SBLevelPathStaticTransitionModel)transitionModel;
      }

      transitionInfo.TransitionModel = staticTransitionModel;
      transitionInfo.StartTime = SFTime.gameplayTime;
      transitionInfo.StartDuration = this.StandardDelay();

      if(SBDebugController.SharedInstance.superQuickLevelTransitions)
      {
          // Duration is written onto the shared model itself; TransitionDuration and TotalDuration
          // on the record read it back live.
          transitionModel.Duration = 1f;
      }
      else
      {
          float totalLength = staticTransitionModel.TotalLength();
          transitionModel.Duration = totalLength / kTransitionSpeedForPaddle;
      }

      // Paddle Camera Follower
      GameObject paddleCameraFollow = new GameObject("Paddle Follow Tail Fin");
      // Parenting to the paddle makes the follower move and turn with the paddle, which gives the
      // start section a moving target to ease the camera onto.
      paddleCameraFollow.transform.parent = paddleToTransition.transform;

      paddleCameraFollow.transform.localPosition = this.camStartOffset;
      paddleCameraFollow.transform.localRotation = Quaternion.Euler(camStartDownAngle, 0f, 0f);
      transitionInfo.PaddleFin = paddleCameraFollow;

      // Camera
      if(cameraController != null)
      {
          transitionInfo.CameraController = cameraController;
          transitionInfo.CameraStartPosition = cameraController.transform.position;
          transitionInfo.CameraStartRotation = cameraController.transform.rotation;
          transitionInfo.CameraController.SetupTransitionParticleEffects();
      }
      
      // Route
      GameObject routeControllerObj = new GameObject("Transition Route Controller");
      SBGameplayLevelStaticTransitionRouteController routeController = routeControllerObj.AddComponent<SBGameplayLevelStaticTransitionRouteController>();
      transitionInfo.RouteController = routeController;

      routeController.InitializeWithModel(transitionInfo.TransitionModel, skyboxVisualData, cameraController != null ? cameraController.backgroundVisualsController : null, routeTransitionerWillAnimateOutLastObjectCallback);

      // The route is anchored at the paddle's current pose, so the 100% point read just below is
      // the end pose relative to where the paddle is now.
      routeControllerObj.transform.position = paddleToTransition.transform.position;
      routeControllerObj.transform.rotation = paddleToTransition.transform.rotation;

      SBLevelTransitionRoutePointData endData = transitionInfo.RouteController.PositionRotationForPercentageIntoTransition(1f);
      transitionInfo.EndPosition = endData.Position;
      transitionInfo.EndRotation = endData.Rotation;

      // Only the first concurrent transition creates the time scalar, which is tied to that
      // transition's route controller; later transitions share it.
      if(this.transitionInfos.Count == 0) {
	  this.timeScalar = SFTimeController.SharedInstance.NewVariableTimeScalar(transitionInfo.RouteController);
      }
      
      // Move on
      this.transitionInfos.Add(transitionInfo);

      return new SBLevelTransitionData(transitionInfo.EndPosition, transitionInfo.EndRotation, transitionInfo.TotalDuration);  
  }

  /// <summary>
  /// Chains the first startLevel transitions from the level set's entry pose, using the end of each
  /// as the start of the next. For example, startLevel 2 runs transitions 0 and 1 and returns the
  /// end pose of transition 1. A startLevel of 0, or one out of range, returns the entry pose
  /// unchanged.
  /// </summary>
  public static SFPositionRotation StartingPositionRotationForLevel(SBLevelSetModel levelSetModel, int startLevel)
  {
      Quaternion startingRotation = levelSetModel.EntryRotation;
	  Vector3 startingPosition = levelSetModel.EntryPosition;
      
      // if user is starting on something other than the 0th level we need to run the logic to find out where the start level wants them
	  levelSetModel.Validate();
	  if(startLevel >= levelSetModel.NumberOfLevels)
	  {
		  Debug.LogError("Start level out of bounds");
	  }
	  else if(startLevel > 0)
	  {
		int j = 0;
          
          // One temporary route controller is re-initialized for each step and destroyed after the
          // loop.
          GameObject routeControllerObj = new GameObject("Transition Route Controller");
          SBGameplayLevelStaticTransitionRouteController routeController = routeControllerObj.AddComponent<SBGameplayLevelStaticTransitionRouteController>();

		for(; j < startLevel; j++)
		{
            routeController.InitializeWithModel((SBLevelPathStaticTransitionModel)levelSetModel.LevelPathTransitions[j], null, null, null);
          
            // The object is re-placed at the pose reached so far before each percentage query,
            // because the route's points depend on the object's transform.
            routeControllerObj.transform.position = startingPosition;
            routeControllerObj.transform.rotation = startingRotation;

			SBLevelTransitionRoutePointData endData = routeController.PositionRotationForPercentageIntoTransition(1f);
			startingRotation = endData.Rotation;
			startingPosition = endData.Position;
          }
          
          UnityEngine.Object.Destroy(routeControllerObj.gameObject);
	  }

      return new SFPositionRotation(startingPosition, startingRotation);
  }

  public void FixedUpdate()
  {
  }

  public void Update()
  {
      // After a cancel the list has already been cleared; this also keeps Update from touching
      // records whose paddle was nulled by CleanAndFinish.
      if(this.HasBeenCancelled)
      {
          return;
      }

      for(int i=0; i < this.transitionInfos.Count; i++)
      {
          SBStaticLevelTransitionInfo transitionInfo = this.transitionInfos[i];

          float elapsedTime = SFTime.gameplayTime - transitionInfo.StartTime;
          // The start phase lasts StartDuration seconds and passes a 0–1 fraction of it. For
          // example, at 0.3 s elapsed with a 0.75 s delay, this passes 0.4.
          if(elapsedTime <= transitionInfo.StartDuration)
          {
              this.UpdateTranstionStartSection(transitionInfo, elapsedTime / transitionInfo.StartDuration);
          }
          else if( Vector3.Distance(transitionInfo.EndPosition, transitionInfo.PaddleController.transform.position) <= 2f )
          {
              if(this.Delegate.LevelTransitionIsNearingEndForPaddle(transitionInfo.PaddleController) == true)
              {
                  this.EndTransition(transitionInfo);
              }
          }
          else if(elapsedTime <= transitionInfo.TotalDuration)
          {
              // Main-section percentage: with StartDuration 0.75 and Duration 2, elapsed 1.75
              // gives (1.75 - 0.75) / 2 = 0.5.
              this.UpdateTransitionMainSection(transitionInfo, (elapsedTime - transitionInfo.StartDuration) / transitionInfo.TransitionDuration);
          }
          else
          {
              // Past TotalDuration the paddle keeps being pulled toward the 100% pose until the
              // distance check ends the transition.
              this.UpdateTransitionMainSection(transitionInfo, 1);
          }
      }

      this.transitionInfos.RemoveAll(x => x.ShouldBeRemoved);

      // The time scalar is released once the last transition has been removed.
      if(this.timeScalar != null && this.transitionInfos.Count == 0)
      {
	  this.timeScalar.Invalidate();
	  this.timeScalar = null;
      }
  }

  /// <summary>
  /// Camera following reads DelayedRoutePointData, which UpdateTransitionMainSection writes, so it
  /// only runs once a record's main section has begun.
  /// </summary>
  public void LateUpdate()
  {
      for(int i=0; i < this.transitionInfos.Count; i++)
      {
          SBStaticLevelTransitionInfo transitionInfo = this.transitionInfos[i];
          if(transitionInfo.MainTransitionHasBegun == false)
          {
              continue;
          }

          this.UpdateCameraFollowing(transitionInfo);
      }
  }

  public float StandardDelay() {
      return 0.75f;
  }

  /// <summary>
  /// Path items animate out, and the fin and route objects are destroyed 3 seconds later by a
  /// coroutine on the route controller. EndAllLevelTransitions then fades particles and drops the
  /// time scalar, and the list is emptied right away.
  /// </summary>
  public void CancelAllLevelTransitions()
  {
      this.HasBeenCancelled = true;
      for(int i=0; i < this.transitionInfos.Count; i++)
      {
          SBStaticLevelTransitionInfo transitionInfo = this.transitionInfos[i];
          transitionInfo.RouteController.AnimateOutAllActivePathItems();
          transitionInfo.RouteController.StartCoroutine(transitionInfo.co_DestroyTransitionGameObjectsAfterDelay(3f));
      }

      this.EndAllLevelTransitions();
      this.transitionInfos.Clear();
  }

  /// <summary>
  /// This marks records finished and releases the time scalar but leaves them in the list; Update's
  /// RemoveAll removes them later.
  /// </summary>
  public void EndAllLevelTransitions()
  {
      foreach(SBStaticLevelTransitionInfo transitionInfo in this.transitionInfos)
      {
          transitionInfo.CleanAndFinish();
      }

      if(this.timeScalar != null)
      {
	      this.timeScalar.Invalidate();
	      this.timeScalar = null;
      }
  }

  public void PlayerIsPressingSpeedUp(bool isPressingSpeedUp)
  {
      if(this.timeScalar != null)
      {
	      // The scale is reset to normal speed on every call, so releasing the button or any
	      // transition still in its start section returns the scale to 1.
	      this.timeScalar.TimeScalarValue = 1f;

	      if(this.transitionInfos.Count == 0) {
	          SFDebug.LogWarning("No transition infos while timeScalar isn't null...");
	      } else {
              int mainTransitionStartedCount = 0;

	int numTransitionInfos = this.transitionInfos.Count;
	          for(int i=0; i < numTransitionInfos; i++) {
	              if(this.transitionInfos[i].MainTransitionHasBegun == true) {
	                  mainTransitionStartedCount++;
	              }
	          }
	      
	          // Speed-up applies only when every live transition has reached its main section.
	          // Mathf.Lerp clamps the force to 0–1, so a force of 0.5 gives a scale of 1.75, which
	          // is the same value used without force touch.
	          if(isPressingSpeedUp == true && mainTransitionStartedCount == this.transitionInfos.Count)
	          {
	              if(SFiOSPluginInterface.ForceTouchIsSupported())
	              {
              this.timeScalar.TimeScalarValue = Mathf.Lerp(1.5f, 2f, SFiOSPluginInterface.TouchInputForce());
	              }
	              else
	              {
		      this.timeScalar.TimeScalarValue = 1.75f;
	              }
	          }
	      }
      }
  }

  /// <summary>
  /// Eases the camera from its captured start pose to the follower object's current pose, so at
  /// percentage 1 the camera sits on the follower object.
  /// </summary>
  void UpdateTranstionStartSection(SBStaticLevelTransitionInfo transitionInfo, float percentage)
  {
      if(transitionInfo.CameraController)
      {
          percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutSine);
          transitionInfo.CameraController.transform.position = Vector3.Lerp(transitionInfo.CameraStartPosition, transitionInfo.PaddleFin.transform.position, percentage);
          transitionInfo.CameraController.transform.rotation = Quaternion.Lerp(transitionInfo.CameraStartRotation, transitionInfo.PaddleFin.transform.rotation, percentage);
      }
  }

  /// <summary>
  /// Percentage is 0–1 along the main section. The paddle is not placed on the route directly but
  /// moved a fraction of the way there each frame.
  /// </summary>
  void UpdateTransitionMainSection(SBStaticLevelTransitionInfo transitionInfo, float percentage)
  {
      // The first main-section frame switches the paddle state once and enables camera following
      // in LateUpdate.
      if(transitionInfo.MainTransitionHasBegun == false)
      {
          transitionInfo.MainTransitionHasBegun = true;
          transitionInfo.PaddleController.SetToPaddleState(SBPaddleState.MovingBetweenLevelsActive);
      }

      float actualElaspedTime = percentage * transitionInfo.TransitionDuration;
      this.UpdateTransitionVisualEffectLogicToPercentage(transitionInfo, percentage);
      this.UpdatePaddleShiftToCenter(transitionInfo, actualElaspedTime);

      float deltaTime = SFTime.smoothDeltaTime(SFTimeType.General);
      SBLevelTransitionRoutePointData shouldHavePositionRotation = transitionInfo.RouteController.PositionRotationForPercentageIntoTransition(percentage);
      transitionInfo.RouteController.ShipWillMoveToPercentage(percentage);

      // Apply position/rotations on ship
      transitionInfo.PaddleController.transform.position = Vector3.Lerp(transitionInfo.PaddleController.transform.position, shouldHavePositionRotation.Position, deltaTime * 10f);
      transitionInfo.PaddleController.transform.rotation = Quaternion.Lerp(transitionInfo.PaddleController.transform.rotation, shouldHavePositionRotation.Rotation, deltaTime * 10f);

      // Processing what we should tilt the ship to based on the shiptilt data
      float maxTiltDeltaPerUpdate = shouldHavePositionRotation.ShipTilt == Vector3.zero ? 0.5f : 1f;
      Vector3 shouldTryToSetTiltTo = shouldHavePositionRotation.ShipTilt;
      transitionInfo.PaddleController.SpaceShipController.LevelTransitioningTiltDegrees = Vector3.Lerp(transitionInfo.PaddleController.SpaceShipController.LevelTransitioningTiltDegrees, shouldTryToSetTiltTo, deltaTime * maxTiltDeltaPerUpdate * 5f * 1.5f);

      // Stores the paddle's smoothed pose for LateUpdate's camera placement; the tilt is stored as
      // zero.
      transitionInfo.DelayedRoutePointData = new SBLevelTransitionRoutePointData(transitionInfo.PaddleController.transform.position, transitionInfo.PaddleController.transform.rotation, Vector3.zero);
  }

  /// <summary>
  /// The second argument is seconds elapsed in the main section, not a duration. Only when paddle
  /// movement is disallowed, the paddle's target value eases from its start value to 0 over
  /// min(1.5, Duration) seconds.
  /// </summary>
  void UpdatePaddleShiftToCenter(SBStaticLevelTransitionInfo transitionInfo, float mainTransitionDuration)
  {
      if(SBDefines.AllowPaddleMovementDuringLevelTransitions == false)
      {
          float corruscantDuration = Mathf.Min(1.5f, transitionInfo.TransitionDuration);
          float corruscantPercentage = mainTransitionDuration / corruscantDuration;
          
          if(corruscantPercentage < 1)
          {
              // Cosine ease-in-out (1 - cos(πp)) / 2. For example, with a start target of 0.8,
              // 0.75 s into a 1.5 s window, p = 0.5, the eased value is 0.5, and the target
              // becomes 0.4.
              corruscantPercentage = -0.5f * (Mathf.Cos(Mathf.PI * corruscantPercentage / 1f) - 1f);
              transitionInfo.PaddleController.SetTargetPositionValueTo((1f - corruscantPercentage) * transitionInfo.PaddleStartTargetPos);
          }
          else {
              transitionInfo.PaddleController.SetTargetPositionValueTo(0f);
          }
      }
  }

  /// <summary>
  /// Maps route percentage to a particle-effect level with a continuous curve: p = 0.125 gives 0.5,
  /// p = 0.5 gives 1, p = 0.75 gives 0.5, and p = 1 ends at 0.25.
  /// </summary>
  void UpdateTransitionVisualEffectLogicToPercentage(SBStaticLevelTransitionInfo transitionInfo, float percentage)
  {
      if(transitionInfo.CameraController)
      {
          float finalPercentage = 0f;
          if(percentage < 0.5f) {
              // rise from 0 - 1 quickly
              finalPercentage = Mathf.Sqrt(percentage * 2f);
          }
          else if(percentage < 0.75f) {
              // drop from 1 - 0.5
              finalPercentage = (1f - percentage) * 2f;
          }
          else
          {
              // ease from 0.5f - 0.25f
              finalPercentage = Mathf.Lerp(0.5f, 0.25f, (percentage - 0.75f) * 4f);
          }

          transitionInfo.CameraController.SetTransitionParticleEffectsToPercentage(finalPercentage);
      }

  }

  /// <summary>
  /// The camera is hard-set each frame with no smoothing. It is placed behind and above the
  /// paddle's smoothed route pose along the paddle's own axes, and it copies the follower object's
  /// pitched rotation.
  /// </summary>
  void UpdateCameraFollowing(SBStaticLevelTransitionInfo transitionInfo)
  {
      if(transitionInfo.CameraController != null)
      {
          Transform cameraTransform = transitionInfo.CameraController.transform;

          Vector3 paddleForward = transitionInfo.PaddleController.transform.forward;
          Vector3 paddleUp = transitionInfo.PaddleController.transform.up;

          Vector3 delayedRoutePosition = transitionInfo.DelayedRoutePointData.Position;

          Vector3 shouldBePosition = delayedRoutePosition + this.camStartOffset.y * paddleUp + this.camStartOffset.z * paddleForward;
          Quaternion shouldBeRotation = transitionInfo.PaddleFin.transform.rotation;

          cameraTransform.position = shouldBePosition;
          cameraTransform.rotation = shouldBeRotation;
      }
  }

  /// <summary>
  /// The follower object is destroyed at once, while the route controller gets 0.6 seconds before
  /// it is destroyed.
  /// </summary>
  void EndTransition(SBStaticLevelTransitionInfo transitionInfo)
  {
      transitionInfo.ShouldBeRemoved = true;
      if(transitionInfo.CameraController != null)
      {
          transitionInfo.CameraController.FadeAwayTransitionParticleEffects();
      }
      UnityEngine.Object.Destroy(transitionInfo.PaddleFin.gameObject);
      transitionInfo.RouteController.DestroyWithinDelay(0.6f);
  }
}

/// <summary>
/// Per-transition state shared between the controller's begin, update and end steps.
/// </summary>
internal class SBStaticLevelTransitionInfo
{
  public SBPaddleController PaddleController;
  public float PaddleStartTargetPos;
  public Vector3 PaddleStartPosition;

  public GameObject PaddleFin;

  public SBLevelPathStaticTransitionModel TransitionModel;
  public float StartTime;
  public float StartDuration;

  public Vector3 EndPosition;
  public Quaternion EndRotation;

  public float TransitionDuration { get { return this.TransitionModel.Duration; } }
  public float TotalDuration { get { return this.StartDuration + this.TransitionDuration; } }

  public SBMainCameraController CameraController;
  public Vector3 CameraStartPosition;
  public Quaternion CameraStartRotation;

  public SBGameplayLevelStaticTransitionRouteController RouteController;

  public bool MainTransitionHasBegun;
  public bool ShouldBeRemoved;

  public SBLevelTransitionRoutePointData DelayedRoutePointData;
  
  /// <summary>
  /// Does not destroy the fin or route objects; CancelAllLevelTransitions schedules that separately
  /// with co_DestroyTransitionGameObjectsAfterDelay.
  /// </summary>
  public void CleanAndFinish()
  {
      if(this.CameraController != null)
      {
          this.CameraController.FadeAwayTransitionParticleEffects();
      }

      this.ShouldBeRemoved = true;
      this.CameraController = null;
      this.PaddleController = null;
      SFDebug.LogWarning("CleanAndFinish() on SBStaticLevelTransitionInfo isn't full tested...");
  }

  public IEnumerator co_DestroyTransitionGameObjectsAfterDelay(float delay)
  {
      yield return SFTimeController.WaitForSeconds(delay, true);
      UnityEngine.Object.Destroy(this.PaddleFin.gameObject);
      UnityEngine.Object.Destroy(this.RouteController.gameObject);
  }
}

public struct SBLevelTransitionRoutePointData {
    public Vector3 Position;
    public Quaternion Rotation;
    /// <summary>
    /// Target for the space ship's LevelTransitioningTiltDegrees; a zero vector makes tilt ease
    /// back more slowly.
    /// </summary>
    public Vector3 ShipTilt;

    public SBLevelTransitionRoutePointData(Vector3 pos, Quaternion rot, Vector3 shipTilt) {
      this.Position = pos;
      this.Rotation = rot;
      this.ShipTilt = shipTilt;
    }
}
