/*
 * Runs a single scripted sequence the first time the player misses a ball. It blocks the level
 * from ending, slows game time to a stop, shows a message with a skip button, and flashes the
 * remaining health orbs. WrapUpMainTutorial then restores normal time, releases the level end and
 * removes the tutorial. A tap or skip jumps straight to the wrap-up. All waits use real seconds
 * because game time is frozen for most of the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This tutorial controller is for the health flash loop + ball miss test.

public class SBGameAreaHealthTutorialControllerV3 : SBGameAreaSpecificTutorialLogicController
{		
	bool completedMainPhase = false;
	/// <summary>
	/// Makes phase 1 run only once even if further misses call PresentTutorial(1) again.
	/// </summary>
	bool haveBegunMainPhase = false;
	bool levelEndShouldBePrevented = false;
	
	SFVariableAnimatableTimeScalar variableTimeScalar = null;

	public SBGameAreaHealthTutorialControllerV3(SBGameAreaTutorialController tutController,
													SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn){}

	protected override IEnumerator _PresentTutorial(int phaseNum)
	{
		// Timeline from the miss: slow-down starts at 0.1 s, text appears at 0.65 s, time is
		// stopped at 0.85 s and flashing begins at 2.0 s.
		if (phaseNum == 1 && !haveBegunMainPhase){

			haveBegunMainPhase = true;
			levelEndShouldBePrevented = true;

			const float ballMissTimeSlowDuration = 0.85f,
			ballMissTimeSlowDelay = 0.1f,
			delayToShowText = 0.65f;

			yield return WaitForRealSeconds(ballMissTimeSlowDelay);
			
			var newVariableTimeScalar = SFTimeController.SharedInstance.NewAnimatableVariableTimeScalar(specificTutorialMonoBehaviour);
			variableTimeScalar = newVariableTimeScalar;
			// Game time drops to one tenth straight after the miss, then is animated down to zero
			// at 0.85 s.
			newVariableTimeScalar.TimeScalarValue = 0.1f;

			yield return WaitForRealSeconds(delayToShowText - ballMissTimeSlowDelay);
			
			PresentTutorialText("You missed a sphere! You\ncan survive 2 more misses.", 0.65f);			
			ShowSkipButton(TappedSkipButton);

			yield return WaitForRealSeconds(ballMissTimeSlowDuration - delayToShowText);

			newVariableTimeScalar.TimeScalarAnimator.SetTimeScalar(0f);

			// Waits 2 − (0.1 + 0.85) = 1.05 s, so the flashing starts exactly 2 s after the miss.
			yield return WaitForRealSeconds(2 - (ballMissTimeSlowDelay + ballMissTimeSlowDuration));

			const float flashDuration = 0.15f;
			var emittersOn = true;
			// Eighteen toggles of 0.15 s take 2.7 s. The first toggle hides the orbs and the even
			// count leaves them visible at the end.
			for (int i=0; i<18; i++){
				emittersOn = !emittersOn;
				gameAreaController.UIController.SetFlashRemainingHealthOrbsVisible(emittersOn);
				yield return WaitForRealSeconds(flashDuration);
			}

			yield return WaitForRealSeconds(1.75f);

			// A tap during the flashing may already have run the wrap-up.
			if (!completedMainPhase){
				StartCoroutine(WrapUpMainTutorial());
			}
		}
		else{
			yield return SFTimeController.WaitForEndOfFrame();			
		}
	}

	public override void Update()
    {
		if (haveBegunMainPhase && !completedMainPhase){			
	    	
		}
	}

	IEnumerator WrapUpMainTutorial()
	{
		// Set first so that a later tap or skip cannot start a second wrap-up.
		completedMainPhase = true;
		gameAreaController.UIController.RestoreFromFlashingRemainingHealthOrbs();
		MarkTutorialAsCompleted();
		HideCurrentTutorialText();		
		HideSkipButton();

		if (variableTimeScalar != null){
			// Ramps the slowed time back to normal over the 1.5 s wait that follows.
			variableTimeScalar.TimeScalarAnimator.SetTimeScalarAnimationDelta(1.5f/2.25f);
			variableTimeScalar.TimeScalarAnimator.SetTimeScalar(1f);
			yield return WaitForRealSeconds(1.5f);

			variableTimeScalar.Invalidate();
			// The level may end again only after normal time has been restored.
			levelEndShouldBePrevented = false;
		}

		// Keeps the tutorial alive for 8 s more before asking the game area to drop it.
		yield return WaitForRealSeconds(8f);
		gameAreaController.CurrentTutorialShouldBeRemoved();
	}

	public override void DidPressContinueButton ()
	{
		PresentNextTutorial();
	}

	public override void DidTapTutorialText ()
	{
		if (!completedMainPhase){
			StopCurrentTutorialPhaseCoroutine();
			StartCoroutine(WrapUpMainTutorial());
		}
	}

	void TappedSkipButton(SF3DTextGameObject skipLabel)
	{		
		DidTapTutorialText();
	}

	public override void PlayerMissedBall (SBBallController ballController)
	{
		// On the first miss, blocks the level end at once, before the coroutine's first wait, so a
		// miss that ends the level cannot slip through.
		if (!haveBegunMainPhase){
			levelEndShouldBePrevented = true;
		}
		PresentTutorial(1);
	}

	public override bool LevelEndShouldBeHalted ()
	{
		return levelEndShouldBePrevented;
	}
}
