/*
 * Teaches bonus cubes. Ball misses are prevented only while a bonus is active, with a message
 * saying the bonus would be lost. Every frame, any falling collectable that reaches the paddle's
 * depth is stopped there. The first time that happens, an arrow and a message point it out.
 * Collecting a cube after that message clears the hints and completes the tutorial.
 */
using UnityEngine;

public class SBGameAreaBonusTutorialControllerV2 : SBGameAreaSpecificTutorialLogicController
{		
	bool haveShownDontMissCollectableMessage = false;

	public SBGameAreaBonusTutorialControllerV2(SBGameAreaTutorialController tutController,
												SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn){}

	public override void Update ()
	{
		UpdateBallMissPreventionLogic();
		UpdateCollectableMissPreventionLogic();
	}

	public override bool BallMissesShouldBePrevented ()
	{
		// With no active bonus there is nothing to lose, so normal misses are allowed.
		return gameAreaController.BonusesLogicController.NumberOfActiveBonuses > 0;
	}

	public override bool OnlyPresentBallMissMessageIfNoCurrentTutorialText ()
	{
		return true;
	}

	protected override string BallMissWasPreventedTutorialString ()
	{
		return "If you miss the sphere\nyou'll lose the bonus!";
	}

	void UpdateCollectableMissPreventionLogic()
	{
		if (gameAreaController.CollectableItemControllers.Count > 0){
			var paddleAverageZ = gameAreaController.PlayerPaddleController.GameAreaPosition().z;
			foreach (var collectableItem in gameAreaController.CollectableItemControllers){
				var collectableAverageZ = collectableItem.GameAreaPosition().z;
				// Stops a cube at or below the paddle's z, so it can never fall past the player
				// while this tutorial runs.
				if (collectableAverageZ <= paddleAverageZ){
					collectableItem.StopDownwardMovement();
			        // The arrow and text appear only for the first cube that is stopped; later
			        // cubes are stopped without any hint.
			        if (!haveShownDontMissCollectableMessage){
						haveShownDontMissCollectableMessage = true;					
				        BeginArrowTrackingForGameplayObject(collectableItem);
						PresentTutorialText("Grab the bonus cube\nto get a powerup!", 1f);
					}
				}
			}
		}
	}

	public override void PaddleCollectedCollectable (SBPaddleController paddleController, SBBlockCollectableItemController collectableItem)
	{
		// Only completes if the hint was shown, so a cube caught before reaching the paddle leaves
		// the tutorial running.
		if (haveShownDontMissCollectableMessage){			
			HideAllArrows();
			HideCurrentTutorialText();
			MarkTutorialAsCompleted();
		}
	}
}
