/*
 * Shows the given texts one per phase, each with a continue button, and each press advances the
 * phase. Once the phase passes the last text, it hides the text and button, creates a new ball and
 * marks the tutorial completed.
 */
using UnityEngine;
using System.Collections;

public class SBGameAreaGeneralInformationTutorialLogicController : SBGameAreaSpecificTutorialLogicController {
	string[]	tutorialTextsArray = null;

	public SBGameAreaGeneralInformationTutorialLogicController( SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn, params string[] tutorialTexts ) : base( tutController, gameAreaControllerIn ) {
		tutorialTextsArray = tutorialTexts;
	}

    override protected IEnumerator _PresentTutorial( int phaseNum ) {
    
		if( phaseNum < tutorialTextsArray.Length ) {
			HideContinueButton();
			PresentTutorialText( tutorialTextsArray[ phaseNum ], 0.9f, null );
			ShowContinueButton( 0.3f );
		} else {
			HideContinueButton();
			HideCurrentTutorialText();
			gameAreaController.CreateNewBall();

			MarkTutorialAsCompleted();

			yield return SFTimeController.WaitForEndOfFrame();
		}
    }

	public override void DidPressContinueButton() {
		PresentNextTutorial();
	}
}
