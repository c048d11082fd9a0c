/// <summary>
/// Paddle states, valued from None (0) through MainMenuWaiting (8); each Transitioning member sits
/// just before the state it names.
/// </summary>
public enum SBPaddleState
{
	None,
	TransitioningToGameArea,
	GameAreaActive,
	TransitioningToMovingBetweenLevels,
	MovingBetweenLevelsActive,
	MovingBetweenGameStatesActive,
	Destroyed,
	TransitioningToMainMenuWaiting,
	MainMenuWaiting
}
