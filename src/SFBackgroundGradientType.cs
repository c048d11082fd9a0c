/// <summary>
/// Background gradient kinds, valued from Clear (0, the default) through ForegroundPromptDark (8).
/// </summary>
public enum SFBackgroundGradientType
{
	Clear,
	Paused,
	GalaxyMapPointView,
	GalaxyMapTutorial,
	FlatDark67Percent,
	FlatDarkHalf,
	FlatDarkQuater,
	LevelSetCompletePrompt,
	ForegroundPromptDark
}
