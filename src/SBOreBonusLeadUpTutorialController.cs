/// <summary>
/// When a level ends, this runs the base handling and then starts the ore-bonus transition tutorial
/// on the main camera and HUD. It does so only if the level ended without a level transition, a
/// game area controller exists, and the game is not over.
/// </summary>
public class SBOreBonusLeadUpTutorialController : SBGameAreaSpecificTutorialLogicController
{
	public SBOreBonusLeadUpTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
		: base(tutController, gameAreaControllerIn)
	{
	}

	public override void LevelWillEnd()
	{
		base.LevelWillEnd();
		if (!this.levelEndedWithoutLevelTransition && this.gameAreaController != null && !this.gameAreaController.GameplayContext.IsGameOver())
		{
			SBGameController.SharedInstance.AddTemporaryMonoBehavior<SBOreBonusTransitionTutorialController>().BeginWithMainCamera(this.gameAreaController.CameraController.CameraController, this.gameAreaController.HUDController);
		}
	}
}
