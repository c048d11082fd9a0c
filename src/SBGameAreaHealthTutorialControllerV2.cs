/*
 * Runs a short health-gauge tutorial in phase 0. It shows a caption, flashes the health bar fill
 * emitters, then wraps up by marking the tutorial complete and spawning a ball. Tapping the text
 * stops the flashing and wraps up at once. The completedMainPhase flag keeps the wrap-up from
 * running twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This tutorial controller is for the health gauge flashing only tutorial.

public class SBGameAreaHealthTutorialControllerV2 : SBGameAreaSpecificTutorialLogicController
{		
	bool completedMainPhase = false;

	public SBGameAreaHealthTutorialControllerV2(SBGameAreaTutorialController tutController,
													SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn){}

	protected override IEnumerator _PresentTutorial(int phaseNum)
	{
		if (phaseNum == 0){
						
			PresentTutorialText("This is your ship's\nhealth gauge.", 0.8f);						
			yield return SFTimeController.WaitForSeconds(1f);
			
			var emittersOn = true;
			// Ten toggles at 0.15 s take 1.5 s. The first toggle turns the emitters off and the
			// even count ends with them on.
			for (int i=0; i<10; i++){
				emittersOn = !emittersOn;
				gameAreaController.UIController.SetHealthBarFillEmittersEnabled(emittersOn);
				yield return SFTimeController.WaitForSeconds(0.15f);
			}
			yield return SFTimeController.WaitForSeconds(0.8f);

			if (!completedMainPhase){
				StartCoroutine(WrapUpMainTutorial());
			}
		}
		else{
			yield return SFTimeController.WaitForEndOfFrame();			
		}
	}

	IEnumerator WrapUpMainTutorial()
	{
		completedMainPhase = true;
		// Forces the emitters back on, because a tap can interrupt the loop while they are off.
		gameAreaController.UIController.SetHealthBarFillEmittersEnabled(true);
		MarkTutorialAsCompleted();
		HideCurrentTutorialText();		
		yield return SFTimeController.WaitForSeconds(0.35f);
		// The ball is created only after the text has faded, so play resumes once the tutorial is
		// done.
		gameAreaController.CreateNewBall();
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
}
