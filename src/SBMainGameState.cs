/// <summary>
/// Top-level game states: None (0), then Intro, MainNavigation and Gameplay.
/// </summary>
public enum SBMainGameState
{
	None,
	Intro,
	MainNavigation,
	Gameplay
}
