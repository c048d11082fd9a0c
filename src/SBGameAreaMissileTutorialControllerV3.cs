/*
 * Runs the missile tutorial as four numbered phases. Phase 0 shows an intro message, phase 1 hides
 * it and spawns a ball, phase 2 starts when the player begins charging and asks them to fire, and
 * phase 3 starts on launch. Update keeps ball-miss prevention running every frame. On Apple TV it
 * pulses the remote touch pad in step with the missile button. During phase 2 it freezes the balls
 * once one leaves the centre area, and phase 3 ramps them back up through the same scalar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SBGameAreaMissileTutorialControllerV3 : SBGameAreaBallMissPreventionTutorialController
{		
	/// <summary>
	/// Phase numbers passed to PresentTutorial and compared against currentTutorialPhaseNumber; the
	/// callbacks below only advance from the phase just before the target.
	/// </summary>
	const int kPhaseBeginMessage = 0,
	kPhaseHideBeginMessage = 1,
	kPhaseMissileIsCharged = 2,
	kPhaseMissileLaunched = 3;

	bool shouldHighlightMissileButton = false;
	float lastHighlightMissilePercentage = 0f;
	/// <summary>
	/// Stays null until a ball leaves the centre area in phase 2; once set, Update drives every
	/// ball's speed modifier from it each frame.
	/// </summary>
	SFIndependentScalableTimeValue independantBallSpeedScalar = null;

	/// <summary>
	/// Per-corner gradient colours for the remote touch pad, built lazily on the first Apple TV
	/// Update that has a renderer.
	/// </summary>
	Color[] siriRemotePadMinColors = null,
			siriRemotePadMaxColors = null;

	public SBGameAreaMissileTutorialControllerV3(SBGameAreaTutorialController tutController,
													SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn){}

	protected override IEnumerator _PresentTutorial(int phaseNum)
	{		
		if (phaseNum == kPhaseBeginMessage){
			// Phase 0 waits 2.35 s and then moves on by itself; a tap or skip cuts the wait short.
			gameAreaController.HUDController.MissileButton.ShouldScaleWithPulseAnimation = true;
			PresentTutorialText("Destroying blocks will\ncharge your weapons.", 0.8f);
			ShowSkipButton(TappedSkipButton);
			yield return SFTimeController.WaitForSeconds(2.35f);
			PresentNextTutorial();			
		}
		else if (phaseNum == kPhaseHideBeginMessage){
			HideCurrentTutorialText();
			HideSkipButton();
			yield return SFTimeController.WaitForSeconds(0.35f);
			// No ball exists until this point, so the player is not under pressure while reading
			// the intro.
			gameAreaController.CreateNewBall();
		}
		else if (phaseNum == kPhaseMissileIsCharged){
			yield return SFTimeController.WaitForSeconds(0.2f);
			if (SFEngineController.DeviceIsAppleTV()){
				PresentTutorialText("Missile charged! Press the\ntouch surface to fire.", 0.7f);
				SetupSiriRemoteVisual(0.5f);
			}
			else{
		    	PresentTutorialText("Missile charged! Tap the\nmissile button to fire.", 0.7f);
			}
		}
		else if (phaseNum == kPhaseMissileLaunched){
			foreach (SBBallController ball in gameAreaController.BallControllers){
				if (ball != null){
			    	// Resets each ball to full speed before the scalar ramp takes over in Update.
			    	ball.OverrideExternalSpeedModifier(1f);
				}
			}
			if (independantBallSpeedScalar != null){
				// Starts animating the frozen scalar back toward normal speed; Update squares the
				// value in this phase, so early speeds stay low.
				independantBallSpeedScalar.SetTimeScalarAnimationDelta(1.5f);
				independantBallSpeedScalar.SetTimeScalarToAnimate(0.3f, 1f);
			}
			HideCurrentTutorialText();			
			if (SFEngineController.DeviceIsAppleTV()){
				HideSiriRemoteVisual(0f);
			}
		}
	}

	public override void Update ()
	{
		UpdateBallMissPreventionLogic ();		

		if (SFEngineController.DeviceIsAppleTV() && siriRemoteController != null && siriRemoteController.remoteTouchPadRenderer != null){

			if (siriRemotePadMinColors == null || siriRemotePadMaxColors == null){
				// Min colours are all translucent, while max colours make the first and last
				// corners opaque. Lerping by the missile button's pulse makes those two corners
				// flash in step with the button.
				Color nonVisibleColor = new Color(1f, 1f, 1f, 0.101960786f);
				Color visibleColor = Color.white;

				siriRemotePadMinColors = new Color[4] {
					nonVisibleColor,
					nonVisibleColor,
					nonVisibleColor,
					nonVisibleColor
				};

				siriRemotePadMaxColors = new Color[4] {
					visibleColor,
					nonVisibleColor,
					nonVisibleColor,
					visibleColor
				};

				// Applied once, together with building the colour arrays, since the arrays are
				// only null on the first pass.
				SFUnityMaterialUtilities.SetTintColorOfMaterial(new Color(1, 1, 1, 0.34509805f), siriRemoteController.remoteTouchPadRenderer.GetComponent<MeshRenderer>().material);
			}

			siriRemoteController.remoteTouchPadRenderer.SetGradientColorsLerped(siriRemotePadMinColors,
				siriRemotePadMaxColors,
				gameAreaController.CameraController.ControlHUD.MissileButton.currentPulsingPercentage,
				null);
		}

		// Checked only while waiting for the launch, and only until the scalar exists, so the
		// freeze happens once per tutorial.
		if (currentTutorialPhaseNumber == kPhaseMissileIsCharged && independantBallSpeedScalar == null){
			for (int i=0; i<gameAreaController.BallControllers.Count; i++){
				var ball = gameAreaController.BallControllers[i];
				if (ball != null){
					var ballGameAreaPosition = ball.GameAreaPosition();
					// A ball counts as leaving the centre once it passes 2.89 either side on x or
					// drops below -1.21 on z.
					if (Mathf.Abs(ballGameAreaPosition.x) > 2.89f ||
						ballGameAreaPosition.z < -1.21f){
						independantBallSpeedScalar = new SFIndependentScalableTimeValue(5f);
						// Holds the balls at zero speed until the missile is fired.
						independantBallSpeedScalar.SetTimeScalar(0f, true);
					}
				}
			}			
		}

		if (independantBallSpeedScalar != null){
			// Advanced with real delta time, so the ramp is not slowed by the same gameplay
			// slow-down it controls.
			independantBallSpeedScalar.UpdateWithTimeDelta(SFTime.realDeltaTime);
			for (int i=0; i<gameAreaController.BallControllers.Count; i++){
				var ball = gameAreaController.BallControllers[i];
				if (ball != null){
					var proposedTimeScalar = independantBallSpeedScalar.CurrentTimeScalar();
					if (currentTutorialPhaseNumber == kPhaseMissileLaunched){
			    		// Squaring eases the ramp-up, e.g. 0.5 becomes 0.25 and 0.9 becomes 0.81,
			    		// while 1 stays 1.
			    		proposedTimeScalar = proposedTimeScalar * proposedTimeScalar;
					}
					ball.OverrideExternalSpeedModifier(proposedTimeScalar);
				}
			}
		}
	}

	public override bool BallMissesShouldBePrevented ()
	{
		return true;
	}

	public override bool OnlyPresentBallMissMessageIfNoCurrentTutorialText ()
	{
		return true;
	}

	void UpdateMissileButtonHighlight()
	{
		float proposedHighlightPercentage;
		if (shouldHighlightMissileButton){			
		    proposedHighlightPercentage = SFMath.PercentageValueForPulsationAnimation(SFTime.gameplayTime, 4f, SFMath.OscillationCosine, 8);
		}
		else{
			proposedHighlightPercentage = Mathf.Clamp01(lastHighlightMissilePercentage - SFTime.gameplayDeltaTime*5f);
		}
		if (gameAreaController.HUDController != null){
			gameAreaController.HUDController.SetMissileButtonHighlight(proposedHighlightPercentage, new Color(0.205882359f, 0.704259872f, 1f, 0.7529412f), new Vector2(1.1f, 1.1f), 1);
		}
		lastHighlightMissilePercentage = proposedHighlightPercentage;
	}

	public override void PlayerDidBeginChargingMissile ()
	{
		// Charging only counts after the intro is gone and the ball is in play.
		if (currentTutorialPhaseNumber == kPhaseHideBeginMessage){
			PresentTutorial(kPhaseMissileIsCharged);
		}
	}

	public override void PlayerDidCancelChargingMissile ()
	{				
	}

	public override void PlayerMissileFullyCharged ()
	{
	}

	public override void PlayerDidLaunchMissile ()
	{
		// Ignores launches made outside the charged phase, so phase 3 cannot run twice.
		if (currentTutorialPhaseNumber == kPhaseMissileIsCharged){
			PresentTutorial(kPhaseMissileLaunched);
		}
	}

	public override void DidTapTutorialText ()
	{
		// Tapping the intro text skips the remaining part of the 2.35 s wait.
		if (currentTutorialPhaseNumber == kPhaseBeginMessage){
			StopCurrentTutorialPhaseCoroutine();
			PresentNextTutorial();
		}
	}

	void TappedSkipButton(SF3DTextGameObject skipLabel)
	{
		// Stops the phase 0 timer so it cannot advance a second time after the jump to phase 1.
		if (currentTutorialPhaseNumber == kPhaseBeginMessage){
			StopCurrentTutorialPhaseCoroutine();
			PresentTutorial(kPhaseHideBeginMessage);
		}
		if (SFEngineController.DeviceIsAppleTV()){
			HideSiriRemoteVisual(0f);
		}
	}
}
