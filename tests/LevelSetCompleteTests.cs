using UnityEngine;
using Xunit;

public class LevelSetCompleteTests
{
	[Fact]
	public void AfterTheLastLevelTheResultsShowAndMainMenuLeadsBackToTheMenu()
	{
		InOwnProcess.Run(nameof(LastLevelOfTheIntroLocation));
	}

	// Continue from a save at the intro location's last level, skip it as the developer menu's Skip
	// does: the location is completed, the results show, and Main Menu leads back to the menu.
	static void LastLevelOfTheIntroLocation()
	{
		InOwnProcess.ContinueFrom(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None, 14, 1f, 0, 0f);
		InOwnProcess.Frames(1500);
		SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");
		InOwnProcess.Frames(900);
		Assert.True(Screen.Shows("Location Complete!"));
		Assert.True(SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None));
		Screen.Tap("Main Menu");
		InOwnProcess.Frames(1200);
		Assert.True(Screen.Shows("Galaxy Map"));
	}
}
