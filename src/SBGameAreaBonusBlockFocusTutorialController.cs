/*
 * Runs the bonus block tutorial. The camera focuses on the bonus block nearest the front-centre of
 * the field, and the base class shows the intro texts. Collecting the item then leads to a bonus
 * meter explanation, shown with an arrow while time fades to zero. Finishing that phase reveals
 * bonus names and completes the tutorial. On each Update, falling collectables are stopped at the
 * paddle, and a grab prompt appears the first time. Ball misses are prevented only while at least
 * one bonus is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SBGameAreaBonusBlockFocusTutorialController : SBGameAreaFocusCameraOnObjectTutorialController {
    /// <summary>
    /// Set once, by the first collectable that reaches the paddle; the meter phase only clears the
    /// prompt, arrows and tracking when this is set.
    /// </summary>
    private	bool haveShownDontMissCollectableMessage = false;
	
	public SBGameAreaBonusBlockFocusTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
		: base(tutController, gameAreaControllerIn, new string[] {	"This bonus block\n" +
																	"contains a powerup.",
																	"Destroy and collect it\n" +
																	"to gain the powerup.",
																	"You will encounter many\n" +
																	"unique blocks in your journey.",
			}
		) {
	}
	
	protected override Vector3 PositionShiftForFocusOn() {
		// Frames the camera half a unit lower than the base framing would.
		return base.PositionShiftForFocusOn() + new Vector3(0.0f, -0.5f, 0.0f);
	}

    protected override Vector3 PositionToFocusOn() {
        if (SFDebug.Assert(gameAreaController.BlockControllers.Count != 0,
						   "this.gameAreaController.BlockControllers.Count == 0")) {
			// The search point sits at mid depth on the negative z side, e.g. FieldDepth 10 gives
			// z = -5.
			Vector3 origin = new Vector3(0.0f, 0.0f, -gameAreaController.FieldDepth/2.0f);
			SBBlockController blockController = gameAreaController.BlockControllerWithBonusClosestToPosition(origin);

			if (blockController != null) {
				return blockController.GameAreaPosition();
			}
			else {
				SFDebug.LogWarning("Couldn't find block for tutorial " + this.ToString());
				// Without a bonus block, the camera falls back to the origin.
				return Vector3.zero;
			}		
		}
		else {
			// Reached when the field has no blocks at all; it also returns the origin.
			return Vector3.zero;
		}
	}

    protected override IEnumerator _PresentTutorial(int phaseNum) {
		if (phaseNum < PhaseNumberForPostIntroText()) {
			// Intro phases are delegated to the base coroutine, which is started separately rather
			// than yielded.
			base.StartCoroutine(base._PresentTutorial(phaseNum));
		}
		else if (phaseNum == PhaseNumberForPostIntroText()) {
			if (haveShownDontMissCollectableMessage) {
				HideCurrentTutorialText();
				HideAllArrows();
				EndGameplayObjectTracking();
			}

			// The 0.4 s wait passes the `true` flag, which is not explained in the code shown.
			yield return SFTimeController.WaitForSeconds(0.4f, true);

			PresentTutorialText("This meter indicates how\n" +
		                   		"long the bonus will last.");
	
			// When flipped, the multiplier gives arrow x = -4.6; otherwise it gives x = 4.6, so
			// the arrow lands on the meter's side.
			float flipMultiplier = gameAreaController.UIShouldBeFlipped ? 1 : -1;
			AddNewArrow(0.2f, new Vector3(-4.6f*flipMultiplier, 1.85f, -2.67f), new Vector3(-4.6f*flipMultiplier, 0.5f, -2.67f), Vector3.up);
			
			// Time fades to zero over 0.1 s. The continue button uses real time, so it still
			// appears 0.25 s later while gameplay is frozen.
			SFTimeController.SharedInstance.AddFadeToZeroTimeScalar(0.1f);	
		    SFTimeController.SharedInstance.AddTimerEventCallback(ShowContinueButton, gameAreaController, 0.25f, SFTimeType.Real);
		}
		else if (phaseNum == PhaseNumberForPostIntroText() + 1) {
			// Restores the time scale that the meter phase faded to zero.
			SFTimeController.SharedInstance.ReturnFromFadeToZero(0.6f, 0.0f);

			HideContinueButton();
			HideCurrentTutorialText();
			HideAllArrows();

			// Safe here because CanShowBonusNames turns true from this phase onward.
			gameAreaController.ShowAllActiveBonusNames();

			MarkTutorialAsCompleted();
		}

		if (phaseNum == -1) {
			yield return new WaitForEndOfFrame();
		}
	}

	public override void Update() {
		UpdateBallMissPreventionLogic();
		UpdateCollectableMissPreventionLogic();
	}
	
	public override bool BallMissesShouldBePrevented() {
		return gameAreaController.BonusesLogicController.NumberOfActiveBonuses > 0;	
	}
	
	public override bool OnlyPresentBallMissMessageIfNoCurrentTutorialText() {
		return true;
	}
	
	protected override string BallMissWasPreventedTutorialString() {
		return "If you miss the sphere\n" +
			   "you'll lose the bonus!";
	}

	
	/// <summary>
	/// Any collectable at or behind the paddle's z is held in place, so it can't be missed. Only
	/// the first one triggers the arrow and the text.
	/// </summary>
	private void UpdateCollectableMissPreventionLogic() {
		if (gameAreaController.CollectableItemControllers.Count > 0) {
			float paddleZPos = gameAreaController.PlayerPaddleController.GameAreaPosition().z;
			foreach (SBBlockCollectableItemController collectableItem in gameAreaController.CollectableItemControllers) {
				if (collectableItem.GameAreaPosition().z <= paddleZPos) {
					collectableItem.StopDownwardMovement();
					
					if (!haveShownDontMissCollectableMessage) {
						haveShownDontMissCollectableMessage = true;
						
						BeginArrowTrackingForGameplayObject(collectableItem);
		
						PresentTutorialText("Grab the bonus cube\n" + 
									   		"to get the powerup!");
					}
				}
			}
		}
	}
	
	public override bool CanShowBonusNames() {
		// Bonus names stay hidden until the meter explanation has been dismissed.
		return currentTutorialPhaseNumber >= PhaseNumberForPostIntroText() + 1;
	}
	
	public override void PaddleCollectedCollectable(SBPaddleController paddleController, SBBlockCollectableItemController collectableItem) {
		// Collecting only advances from the phase just before the meter explanation; collections
		// in other phases are ignored.
		if (currentTutorialPhaseNumber == PhaseNumberForPostIntroText() - 1) {
			PresentNextTutorial();
		}
	}	
	
	protected override void FocusTutorialDidFinish() {
		// A fresh ball is spawned once the camera focus sequence ends.
		gameAreaController.CreateNewBall();
	}
}
