/*
 * Places the main camera relative to the game area. SetupForGameArea stores field-dependent
 * constants and must run before SetMainCameraController, which parents the camera to the game area
 * and can start a timed transition. Each Update eases a horizontal shift toward
 * GameplayFocalShiftPercentage, soft-clamps it, and rebuilds local position and look rotation from
 * field width, depth, level offsets and an aspect-ratio adjustment. During a transition that
 * result is blended with the camera's previous pose. StopMovementUpdatesAndDisengage and
 * RestoreMovementUpdatesAndReengage pause these updates and detach and reattach the control HUD.
 */
using UnityEngine;

public class SBGameAreaCameraController
{
	public SBGameAreaCameraController()
	{
	}
	
	public SBMainCameraController CameraController
	{
		get;
		private set;
	}
	
	#region Gameplay Value Stuff
	
	public SBControlHUDController ControlHUD
	{
		get;
		set;
	}
	
	public float GameplayFocalShiftPercentage
	{
		get;
		set;
	}
	
	public float GameplayCurrentFocalShiftPercentage
	{
		get
		{
			return prevFocalShiftPerc;
		}
	}
	
	#endregion
	
	/// <summary>
	/// Fraction of the remaining gap closed per Update: moving from 0 toward a target of 1 gives
	/// 0.25, then 0.4375, then 0.578.
	/// </summary>
	const float kCameraShiftWeight = 0.25f;
	
	#region Camera Movement Support
	
	/// <summary>
	/// Scales the eased shift into an x offset; beyond the cutoff of 1.5 the offset grows only with
	/// the square root of the excess.
	/// </summary>
	float leftToRightFactor;
	float leftRightCutoff;
	
	Vector3 initialPosition;
	Vector3 initialUpVector;
	
	float frontShift;

	float distanceAdjustmentForAspectRatio;
	/// <summary>
	/// Holds the eased shift between Update calls; UpdatedCameraShiftValue is the only writer.
	/// </summary>
	float prevFocalShiftPerc;
	float transitionStartTime;
	float transitionDuration;
	
	#endregion

	SBGameAreaController GameAreaController; 

	/// <summary>
	/// Set even when a null camera controller is passed, so readiness means only that
	/// SetMainCameraController was called.
	/// </summary>
	bool cameraHasBeenSet = false;
	bool shouldStopMovementUpdates = false;

	/// <summary>
	/// x feeds the look-at height, y the camera height and z the front/back position.
	/// </summary>
	public Vector3 levelCameraOffset = Vector3.zero;
	
	#region Support for Disengaging HUD and such for Field Flip
	
	Transform controlHUDOriginalTransform;
	#endregion
	
	#region Public Methods
	
	public void SetupForGameArea(SBGameAreaController gameAreaController)
	{
		GameAreaController = gameAreaController;
		leftToRightFactor = 4.5f;
		leftRightCutoff = 1.5f;
		
		// Moves the camera along the game area's forward by half of 12 minus the field depth:
		// depth 10 gives 1 unit.
		frontShift = (12 - gameAreaController.FieldDepth) / 2f;
		// Tilts the up vector toward forward by 0.638 radians, about 36.6 degrees.
		initialUpVector = Vector3.RotateTowards(Vector3.up, Vector3.forward, 0.63839674f, 1);
				
		initialPosition = new Vector3(0, 4.81f, -9.763584f);
		levelCameraOffset = gameAreaController.LevelCameraOffsets;
		
		// 3:2 screens add 0.65 to the camera distance and 4:3 screens 0.25; other ratios keep the
		// field's existing value.
		if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2)
			distanceAdjustmentForAspectRatio = 0.65f;
		else if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
			distanceAdjustmentForAspectRatio = 0.25f;
	}
	
	public void SetMainCameraController(SBMainCameraController camController, float transitionDurationIn = 0)
	{
		CameraController = camController;
		cameraHasBeenSet = true;
		
		// A null controller is only stored; the transition timing is set only for a positive
		// duration, otherwise any earlier timing values stay.
		if(camController)
		{
			CameraController.transform.parent = GameAreaController.transform;
			
			if(transitionDurationIn > 0)
			{
				transitionStartTime = SFTime.gameplayTime;
				transitionDuration = transitionDurationIn;
			}
		}
	}
	
	public void StopMovementUpdatesAndDisengage()
	{
		// Only logs; updates still stop and the HUD is still detached.
		if(IsAnimatingForGameArea())
		{
			SFDebug.LogError("StopMovementUpdatesAndDisengage while IsAnimatingForGameArea...");
		}
		shouldStopMovementUpdates = true;
		if(ControlHUD != null)
		{
			// The HUD's parent is remembered and the HUD moved to the scene root, so it stops
			// following its parent until reengaged.
			controlHUDOriginalTransform = ControlHUD.transform.parent;
			ControlHUD.transform.parent = null;
		}
	}
	
	public void RestoreMovementUpdatesAndReengage()
	{
		shouldStopMovementUpdates = false;
		
		if(ControlHUD != null)
		{
			ControlHUD.transform.parent = controlHUDOriginalTransform;
			controlHUDOriginalTransform = null;
		}
	}
	
	public void RemoveCameraController()
	{
		if(CameraController != null)
		{
			CameraController.transform.parent = null;
			CameraController = null;
		}
	}

	public bool IsReadyForGameAreaLevelBegin()
	{
		// Ready once a camera was set, a game area is known, and no transition is running.
		return cameraHasBeenSet
			&& GameAreaController != null
				&& !IsAnimatingForGameArea();
	}
	
	bool IsAnimatingForGameArea()
	{
		return (SFTime.gameplayTime - transitionStartTime < transitionDuration);
	}
	
	#region Camera Movement Support
	
	Vector3 StartPositionBasedOnScreenRatio()
	{
		Vector3 tallscreeninitialCamPos = new Vector3(0f, 4.81f, -2.372f);		
		Vector3 widescreeninitialCamPos = new Vector3(0f, 5.9f, -3.82f);
		float widescreenRatio = (16f / 9f);
		float tallscreenRatio = (4f / 3f);
		
		float screenRatio = (float)Screen.width / (float)Screen.height;
		
		
		// Determine how close the screen ratio is from the tallScreen to widescreen ratios
		float screenPercentageFromTallScreenToWideScreen = (screenRatio - tallscreenRatio) / (widescreenRatio - tallscreenRatio);
		if(screenPercentageFromTallScreenToWideScreen > 1)
			screenPercentageFromTallScreenToWideScreen = 1.0f;
		
		SFDebug.Log("Screen ratio is : " + screenRatio + ", Percentage from full to wide is: " + screenPercentageFromTallScreenToWideScreen);
		
		// Determine the intermediate location based on this Lerp and return it if transition is over
		// Y Shift
		float YShift = screenPercentageFromTallScreenToWideScreen * tallscreeninitialCamPos.y + (1.0f - screenPercentageFromTallScreenToWideScreen) * widescreeninitialCamPos.y;
		// ZShift
		float ZShift = screenPercentageFromTallScreenToWideScreen * tallscreeninitialCamPos.z + (1.0f - screenPercentageFromTallScreenToWideScreen) * widescreeninitialCamPos.z;
		
		return new Vector3(0f, YShift, ZShift);
	}
	
	public void Update()
	{
		if(CameraController == null || shouldStopMovementUpdates)
		{
			return;
		}

		// UpdatedCameraShiftValue advances the easing state, so it is called exactly once per
		// Update.
		float xPos = UpdatedCameraShiftValue();
		if(IsAnimatingForGameArea())
		{
			// tPerc rises from 0 to 1 over the transition; the target pose is written first, then
			// blended from the pose captured before it, so each frame covers tPerc of the
			// remaining distance.
			float tPerc = (SFTime.gameplayTime - transitionStartTime) / transitionDuration;
			var prevLocalPos = CameraController.transform.localPosition;
			var prevLocalRotation = CameraController.transform.localRotation;
			MoveCameraToPosition(xPos);
			CameraController.transform.localPosition = Vector3.Lerp(prevLocalPos, CameraController.transform.localPosition, tPerc);
			CameraController.transform.localRotation = Quaternion.Lerp(prevLocalRotation, CameraController.transform.localRotation, tPerc);
		}
		else
		{
			MoveCameraToPosition(xPos);
		}
	}

	float UpdatedCameraShiftValue()
	{
		float boardAspectOffset = 1.0f;
		
		// big move of goal over then ease into its final position
		float newFocalShiftPerc = Mathf.Lerp(prevFocalShiftPerc, GameplayFocalShiftPercentage * boardAspectOffset, kCameraShiftWeight);
		prevFocalShiftPerc = newFocalShiftPerc;
		float xPos = newFocalShiftPerc * leftToRightFactor;
		if(xPos > leftRightCutoff)
		{
			xPos = leftRightCutoff + Mathf.Sqrt(xPos - leftRightCutoff);
		}
		else if(xPos < -leftRightCutoff)
		{
			xPos = -leftRightCutoff - Mathf.Sqrt(Mathf.Abs(xPos + leftRightCutoff));
		}
		
		return xPos;
	}
	
	public float CurrentCameraShiftValue()
	{
		return prevFocalShiftPerc;
	}

	public SFPositionRotation BasePositionRotation()
	{
		// Same construction as MoveCameraToPosition with no horizontal shift, applied to a
		// temporary root object instead of the camera.
		Vector3 camLocalPositionWithGameAreaOffsets = CameraLocalMoveToPosition(0);
		Quaternion camLocalRotationWithGameAreaOffsets = CameraLocalRotateToRotation(camLocalPositionWithGameAreaOffsets, initialUpVector);
		
		camLocalPositionWithGameAreaOffsets += new Vector3(0, LevelUpDownShift(), LevelFrontBackShift());
		
		var go = new GameObject("Temp Game Object for GameArea Position Rotation");
		go.transform.localPosition = camLocalPositionWithGameAreaOffsets;
		go.transform.localRotation = camLocalRotationWithGameAreaOffsets;
		
		go.transform.position += GameAreaController.transform.forward * frontShift;
		go.transform.position -= LevelCameraFrontBackShift() * go.transform.forward;
		
		var posRot = new SFPositionRotation(go, true);
		// Destroy is deferred to the end of the frame; the pose has already been captured.
		GameObject.Destroy(go);
		
		return posRot;
	}
	
	void MoveCameraToPosition(float xPos)
	{
		Vector3 camLocalPositionWithGameAreaOffsets = CameraLocalMoveToPosition(xPos);
		Quaternion camLocalRotationWithGameAreaOffsets = CameraLocalRotateToRotation(camLocalPositionWithGameAreaOffsets, initialUpVector);
		
		// Offsets are added after the rotation is computed, so they move the camera without
		// changing where it aims.
		camLocalPositionWithGameAreaOffsets += new Vector3(0, LevelUpDownShift(), LevelFrontBackShift());

		CameraController.transform.localPosition = camLocalPositionWithGameAreaOffsets;
		CameraController.transform.position += GameAreaController.transform.forward * frontShift;
		// Uses the camera's forward from before the rotation assigned on the next line.
		CameraController.transform.position -= LevelCameraFrontBackShift() * CameraController.transform.forward;
		
		CameraController.transform.localRotation = camLocalRotationWithGameAreaOffsets;
	}
	
	Vector3 CameraLocalMoveToPosition(float xPos)
	{
		return new Vector3(xPos, initialPosition.y, initialPosition.z);
	}
	
	Quaternion CameraLocalRotateToRotation(Vector3 localPosIn, Vector3 upVector)
	{
		// Negating x and y aims the camera back toward the centre line and ground level; with no
		// shift and no level offsets the direction is (0, -4.81, 6.505), pitching down about 36.5
		// degrees.
		Vector3 objectPosition = new Vector3(
			-localPosIn.x,
			-localPosIn.y,
			localPosIn.z + 16.26821f + LevelLookAtUpDownShift());
		
		return Quaternion.LookRotation(objectPosition, upVector);
	}
	
	float LevelCameraFrontBackShift()
	{
		// Width 9.3 is the baseline: width 12 adds (2.7 / 9.3) * 4.87, about 1.41. A
		// depth-to-width ratio of 1.29 cancels the second term.
		float increasedCameraDistanceValue = ((GameAreaController.FieldWidth - 9.3f) / 9.3f) * 4.87f;
		increasedCameraDistanceValue += ((GameAreaController.FieldDepth / GameAreaController.FieldWidth / 1.29f) - 1) * -1.55f;
		increasedCameraDistanceValue += distanceAdjustmentForAspectRatio;
		return increasedCameraDistanceValue;
	}

	float LevelUpDownShift()
	{
		// Width 9.3 leaves only the level's y offset.
		float increasedUpDistanceValue = ((GameAreaController.FieldWidth - 9.3f) / 9.3f) * 2.32f + levelCameraOffset.y;
		return increasedUpDistanceValue;
	}
	
	float LevelFrontBackShift()
	{
		// A depth-to-width ratio of 1.29 leaves only the level's z offset; deeper fields move the
		// camera back.
		float increasedCameraDistanceValue = ((GameAreaController.FieldDepth / GameAreaController.FieldWidth / 1.29f) - 1) * -2.11f + levelCameraOffset.z;
		return increasedCameraDistanceValue;
	}
	
	float LevelLookAtUpDownShift()
	{
		// A depth-to-width ratio of 1.29 leaves only the level's x offset; deeper fields raise the
		// look-at point.
		float increasedLookAtValue = ((GameAreaController.FieldDepth / GameAreaController.FieldWidth / 1.29f) - 1) * 2.8f + levelCameraOffset.x;
		return increasedLookAtValue;
	}

	#endregion

	#endregion
}
