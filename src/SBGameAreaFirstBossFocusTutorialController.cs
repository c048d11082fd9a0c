/*
 * Introduces the first boss. The camera frames the boss, then blends toward the first ball, and
 * explains the boss health bar. One percentage from 0 to 1 blends the focus target, shift, offset
 * and rotation together, so a single animator drives the whole camera move. Phases advance when
 * the boss launches a ball, when the base focus finishes, when the switch animator ends, and
 * through continue buttons. Update must be called every frame for the switch to progress. Time
 * fades to zero in phase 1 and returns in phase 7.
 */
using UnityEngine;
using System.Collections;

public class SBGameAreaFirstBossFocusTutorialController : SBGameAreaFocusCameraOnObjectTutorialController {
	
	/// <summary>
	/// 0 frames the boss and 1 frames the ball; only the animator callback writes it.
	/// </summary>
	private float percentageShiftBetweenFocuses = 0.0f;
	private SFAnimatedValue focusSwitchAnimator = null;
	
	public SBGameAreaFirstBossFocusTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
		: base(tutController, gameAreaControllerIn, new string[] {	"You have encountered a\n" +
					 												"Boss Biotic Block!",
					             									"Bounce biotic spheres back,\n" +
					             									"don't let them pass you!"
			}
		) {
	}

	protected override Vector3 PositionShiftForFocusOn() {
		// At 0.5 the shift is (0, 0.91, 0.41).
		return Vector3.Lerp(new Vector3(0.0f, 2.33f, 0.0f), new Vector3(0.0f, -0.51f, 0.82f), percentageShiftBetweenFocuses);
	}
	
	protected override Vector3 PositionOffsetForFocusOn() {
		// At 0 the offset is z = -5.26; at 1 it is the base offset.
		return Vector3.Lerp(new Vector3(0.0f, 0.0f, -5.260f), base.PositionOffsetForFocusOn(), percentageShiftBetweenFocuses);
	}
	
	protected override Quaternion RotationForFocusOn() {
		return Quaternion.Lerp(Quaternion.Euler(25.3700f, 0.0f, 0.0f), base.RotationForFocusOn(), percentageShiftBetweenFocuses);
	}

	protected override Vector3 PositionToFocusOn() {
		Vector3 blockPos = Vector3.zero;
		Vector3 ballPos = Vector3.zero;
		
		// If either the boss or the ball is missing, its position stays at zero.
		if (SFDebug.Assert(gameAreaController.BossControllers.Count != 0,
						   "this.gameAreaController.BossControllers.Count == 0")) {
			blockPos = gameAreaController.BossControllers[0].GameAreaPosition();
		}

		if (SFDebug.Assert(gameAreaController.BallControllers.Count != 0,
						   "this.gameAreaController.BallControllers.Count == 0")) {
			ballPos = gameAreaController.BallControllers[0].GameAreaPosition();		
		}
		
		return Vector3.Lerp(blockPos, ballPos, percentageShiftBetweenFocuses);
	}
	
	// focus switch
	private void BeginFocusSwitch(float delay) {
		// Eases from 0 to 1 over 0.75 s of real time after the delay. Each step sets the
		// percentage, and the end advances the phase.
		focusSwitchAnimator = new SFAnimatedValueDelegated(	0.0f, 
															1.0f, 
															0.75f,
															SBEaseType.EaseInOutSine, 
															SFTimeType.Real,
															SetFocusSwitchToPercentage,
															FocusSwitchDidEnd)
								.AddDelay(delay);
	}
	
	public override void Update() {
		if (focusSwitchAnimator != null) {
			if (!focusSwitchAnimator.IsCompleted) {
				focusSwitchAnimator.Update();
			}
			else {
				// Dropped once complete so it isn't updated again.
				focusSwitchAnimator = null;
			}
		}
	}
	
	private void SetFocusSwitchToPercentage(float percentage) {
		percentageShiftBetweenFocuses = percentage;
	}
	
	private void FocusSwitchDidEnd() {
		PresentNextTutorial();
	}
	
	protected override IEnumerator _PresentTutorial(int phaseNum) {
		// Phase 0 waits for BossLaunchedBall to advance.
		if (phaseNum == 0) {
		}
		else if (phaseNum == 1) {
			SFTimeController.SharedInstance.AddFadeToZeroTimeScalar(0.4f);	
			
			// The camera focus begins 0.2 real seconds later, while time is fading.
			SFTimeController.SharedInstance.AddTimerEventCallback(BeginCameraFocusAnimation, gameAreaController, 0.2f, SFTimeType.Real);
		}
		else if (phaseNum == 2) {
			PresentTutorialForTextIndex(0);
		}
		else if (phaseNum == 3) {		
			DismissFocusTutorialText();
			
			// Moves the camera from the boss to the ball; its end triggers phase 4.
			BeginFocusSwitch(0.2f);
		}
		else if (phaseNum == 4) {
			PresentTutorialForTextIndex(1);
		}
		else if (phaseNum == 5) {		
			DismissFocusTutorialText();
			
			EndCameraFocusAnimation();			
		}
		else if (phaseNum == 6) {
			PresentTutorialText("This bar shows the\n" +
	                   			"Boss's remaining health.");
	
			// When flipped, the arrow sits at x = -5.24; otherwise it sits at x = 5.24.
			float flipMultiplier = gameAreaController.UIShouldBeFlipped ? 1 : -1;
			AddNewArrow(0.25f, new Vector3(-5.24f*flipMultiplier, 1.9f, -1.575f), new Vector3(-5.24f*flipMultiplier, 0.25f, -1.575f), Vector3.up);
			
			ShowContinueButton(0.0f, 1.0f, null, "Begin");			
		}
		else if (phaseNum == 7) {
			HideCurrentTutorialText();
			HideAllArrows();
			HideContinueButton();
			
			SFTimeController.SharedInstance.ReturnFromFadeToZero(0.7f, 0.0f);				
			
			MarkTutorialAsCompleted();
		}

		if (phaseNum == -1) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	public override void BossLaunchedBall(SBBossController bossController, SBBallController ballController) {
		// Only a launch during phase 0 advances the tutorial; later launches are ignored.
		if (currentTutorialPhaseNumber == 0) {
			PresentNextTutorial();
		}
	}
	
	protected override void FocusTutorialDidFinish() {
		PresentNextTutorial();
	}
}
