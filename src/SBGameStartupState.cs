/// <summary>
/// Startup modes; FullGame is 0 and the default, while None comes last at 5.
/// </summary>
public enum SBGameStartupState
{
	FullGame,
	GameplayDirect,
	NavigationDirect,
	GalaxyMapDirect,
	LevelBuilder,
	None
}
