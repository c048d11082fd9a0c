/// <summary>
/// Callbacks for a paddle's level transition: a near-end query that returns a bool and a will-end
/// notice, each given the SBPaddleController.
/// </summary>
public interface SBGameplayLevelTransitionDelegate
{
	bool LevelTransitionIsNearingEndForPaddle(SBPaddleController paddleController);

	void LevelTransitionWillEndForPaddle(SBPaddleController paddleController);
}
