/// <summary>
/// Navigation screen kinds, valued from None (0) through Developer (13), one for each view
/// controller.
/// </summary>
public enum SBNavigationViewControllerType
{
	None,
	MainMenu,
	Multiplayer,
	Upgrades,
	Options,
	Credits,
	PauseMenu,
	LevelSetComplete,
	GameOver,
	GalaxyMapPointInfo,
	GalaxyMapTutorial,
	MarketingTitleScrene,
	PreReleaseNote,
	Developer
}
