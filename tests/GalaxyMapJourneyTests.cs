using System.Linq;
using Xunit;

// The galaxy map as the main menu opens it once the intro location is completed.
public class GalaxyMapJourneyTests
{
	[Fact]
	public void TheMapShowsLockedAndOpenLocationsGoesBackToTheMenuAndWarpsIntoALocationsLevels()
	{
		InOwnProcess.Run(nameof(MapFromTheMainMenu));
	}

	[Fact]
	public void ACompletedLocationOffersItsChallengeWhoseBeginWarpsIntoTheChallenge()
	{
		InOwnProcess.Run(nameof(ChallengeFromTheMap));
	}

	/// Opens the screen of the map point whose screen shows all these labels.
	static void OpenMapPoint(params string[] labels)
	{
		foreach (string point in Screen.Lines().Where(line => line.Contains("IndicatorCubePrefab(Clone)(Clone) ") && line.Contains(" tap ")).ToList()) {
			TapListedPoint(point);
			if (labels.All(Screen.Shows)) {
				return;
			}
			Screen.Tap("< Back");
			InOwnProcess.Frames(300);
		}
		Assert.Fail("No map point shows " + string.Join(", ", labels));
	}

	/// Taps a line of the scene listing at its listed tap point, as the typed `tap X Y` does.
	static void TapListedPoint(string line)
	{
		InOwnProcess.Command(line.Substring(line.LastIndexOf(" tap ") + 1) + "\nframes 300");
	}

	static void AssertLevelsOfLocationBegan(SBGalaxyLocationType location, SBLocationChallengeType challenge)
	{
		SBGameplayContext play = SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext;
		Assert.Equal(location, SBDataModelController.SharedInstance.CurrentGalaxyLocationType);
		Assert.Equal(challenge, play.ChallengeModel == null ? SBLocationChallengeType.None : play.ChallengeModel.ChallengeType);
		Assert.Null(play.MenuQuickPlayOptions);
		Assert.Contains(Screen.Lines(), line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));
	}

	static void MapFromTheMainMenu()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 0);
		SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		InOwnProcess.Frames(120);
		Screen.Tap("Galaxy Map");
		InOwnProcess.Frames(600);
		Assert.True(Screen.Shows("Welcome to the\nGalaxy Map"));
		Screen.Tap("Continue");
		InOwnProcess.Frames(300);

		OpenMapPoint("Third System");
		Assert.True(Screen.Shows("Collect 1 more Neutron Core\nto unlock this location."));
		Assert.False(Screen.Shows("Warp"));
		Screen.Tap("< Back");
		InOwnProcess.Frames(300);
		OpenMapPoint("Intro System");
		Assert.True(Screen.Shows("Completed!"));
		Assert.True(Screen.Shows("Play Location Again"));
		Screen.Tap("< Back");
		InOwnProcess.Frames(300);
		Screen.Tap("< Back");
		InOwnProcess.Frames(900);
		Assert.True(Screen.Shows("Upgrades"));

		Screen.Tap("Galaxy Map");
		InOwnProcess.Frames(600);
		Assert.False(Screen.Shows("Welcome to the\nGalaxy Map"));
		OpenMapPoint("Second System", "Difficulty: Medium");
		Screen.Tap("Warp");
		InOwnProcess.Frames(1500);
		AssertLevelsOfLocationBegan(SBGalaxyLocationType.SecondSystemCasual, SBLocationChallengeType.None);
	}

	static void ChallengeFromTheMap()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 0);
		// the medium path to the sixth system: the six cores that open the final system
		foreach (SBGalaxyLocationType location in new[] { SBGalaxyLocationType.IntroSystemV2, SBGalaxyLocationType.SecondSystemCasual, SBGalaxyLocationType.ThirdSystemCasual,
			SBGalaxyLocationType.FourthSystemCasual, SBGalaxyLocationType.FifthSystem, SBGalaxyLocationType.SixthSystem }) {
			SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(location, SBLocationChallengeType.None);
		}
		SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.GalaxyMapIntro);
		InOwnProcess.Frames(120);
		Screen.Tap("Galaxy Map");
		InOwnProcess.Frames(600);
		Assert.True(Screen.Shows("Challenges Now Available"));
		Screen.Tap("Continue");
		InOwnProcess.Frames(300);

		// the final system's point stands closer to the sixth's than a unit, and answers at its own listed point
		TapListedPoint(Screen.Lines().Single(line => line.Contains("IndicatorCubePrefabGalaxyEndPoint(Clone)(Clone) ")));
		Assert.True(Screen.Shows("Final System"));
		Screen.Tap("< Back");
		InOwnProcess.Frames(300);
		OpenMapPoint("Intro System", "Double Sphere Challenge");
		Screen.Tap("Begin");
		InOwnProcess.Frames(1500);
		AssertLevelsOfLocationBegan(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.LevelChallenge);
	}
}
