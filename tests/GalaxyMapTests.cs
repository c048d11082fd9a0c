/*
 * Checks how the save controller reports each main-game location as completed, available or
 * locked. Each test starts from GameTestSetup.FreshSave, marks locations completed, with or
 * without a challenge type, and asserts the outcome. MapStates renders all ten main locations as
 * one space-separated string, so a whole map can be checked with a single assertion. The class is
 * in the "Game" xUnit collection, so it never runs in parallel with other tests in that
 * collection.
 */
using System.Collections.Generic;
using Xunit;
using L = SBGalaxyLocationType;

[Collection("Game")]
public class GalaxyMapTests
{
	/// <summary>
	/// This order sets the order of entries in the MapStates string, so the expected strings in the
	/// tests depend on it.
	/// </summary>
	static readonly L[] MainLocations = {
		L.IntroSystemV2, L.SecondSystemCasual, L.SecondSystemMidcore, L.ThirdSystemCasual, L.ThirdSystemMidcore,
		L.FourthSystemCasual, L.FourthSystemMidcore, L.FifthSystem, L.SixthSystem, L.FinalSystem
	};

	// completed, or the map's availability condition, for each location of the main game
	static string MapStates()
	{
		SBDataSaveController save = SBDataSaveController.SharedInstance;
		SBUniverseMapModel universe = SBDataModelController.SharedInstance.UniverseMapModel();
		var states = new List<string>();
		foreach (L location in MainLocations) {
			// A completed location reports "Completed" without asking for its availability
			// condition. Any other location reports that condition's enum name through ToString,
			// for example "UnavailableDueToLackOfCores".
			states.Add(location + "=" + (save.PlayerHasCompletedSystem(location) ? "Completed" : save.AvailibilityConditionOfGalaxyMapSystem(universe.GalaxyMapSystemForType(location)).ToString()));
		}
		return string.Join(" ", states);
	}

	[Fact]
	public void EachLocationIsLockedAvailableOrCompletedAsTheSaveSays()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		Assert.Equal("IntroSystemV2=Available SecondSystemCasual=UnavailableDueToLackOfCores SecondSystemMidcore=UnavailableDueToLackOfCores " +
			"ThirdSystemCasual=UnavailableDueToLackOfCores ThirdSystemMidcore=UnavailableDueToLackOfCores FourthSystemCasual=UnavailableDueToLackOfCores " +
			"FourthSystemMidcore=UnavailableDueToLackOfCores FifthSystem=UnavailableDueToLackOfCores SixthSystem=UnavailableDueToLackOfCores FinalSystem=UnavailableDueToLackOfCores", MapStates());

		// The second assertion runs after ReloadSave, so it also checks that these two completions
		// were kept across the reload.
		save.MarkGalaxyLocationAsCompleted(L.IntroSystemV2, SBLocationChallengeType.None);
		save.MarkGalaxyLocationAsCompleted(L.SecondSystemMidcore, SBLocationChallengeType.None);
		GameTestSetup.ReloadSave();

		// After IntroSystemV2 and SecondSystemMidcore are completed, ThirdSystemMidcore must be
		// Available while ThirdSystemCasual must be UnavailableDueNoPriorCompleteLocations. The
		// other second-system variant, SecondSystemCasual, must also turn Available.
		Assert.Equal("IntroSystemV2=Completed SecondSystemCasual=Available SecondSystemMidcore=Completed " +
			"ThirdSystemCasual=UnavailableDueNoPriorCompleteLocations ThirdSystemMidcore=Available FourthSystemCasual=UnavailableDueToLackOfCores " +
			"FourthSystemMidcore=UnavailableDueToLackOfCores FifthSystem=UnavailableDueToLackOfCores SixthSystem=UnavailableDueToLackOfCores FinalSystem=UnavailableDueToLackOfCores", MapStates());
	}

	[Fact]
	public void AChallengeCompletionCountsAsACoreButDoesNotCompleteItsLocation()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		Assert.Equal(SBChallengeAvailibilityType.Hidden, save.AvailibilityOfChallengeType(L.IntroSystemV2, SBLocationChallengeType.LevelChallenge));

		// Completing only a challenge leaves the location itself not completed, as the next lines
		// assert. It still adds a core: two challenge completions give NeutrinoCoresUnlocked() ==
		// 2.
		save.MarkGalaxyLocationAsCompleted(L.IntroSystemV2, SBLocationChallengeType.LevelChallenge);
		save.MarkGalaxyLocationAsCompleted(L.SixthSystem, SBLocationChallengeType.BossChallenge);
		Assert.False(save.HasGalaxyLocationBeenCompleted(L.IntroSystemV2));
		Assert.True(save.HasGalaxyLocationBeenCompleted(L.IntroSystemV2, SBLocationChallengeType.LevelChallenge));
		Assert.False(save.HasGalaxyLocationBeenCompleted(L.IntroSystemV2, SBLocationChallengeType.BossChallenge));
		Assert.True(save.HasGalaxyLocationBeenCompleted(L.SixthSystem, SBLocationChallengeType.BossChallenge));
		Assert.False(save.HasGalaxyLocationBeenCompleted(L.SixthSystem, SBLocationChallengeType.LevelChallenge));
		Assert.Equal(2, SBDataModelController.SharedInstance.NeutrinoCoresUnlocked());
		Assert.Equal(SBChallengeAvailibilityType.Completed, save.AvailibilityOfChallengeType(L.IntroSystemV2, SBLocationChallengeType.LevelChallenge));
		Assert.Equal(SBChallengeAvailibilityType.Available, save.AvailibilityOfChallengeType(L.SecondSystemMidcore, SBLocationChallengeType.LevelChallenge));
		// SecondSystemCasual stays locked even though IntroSystemV2 has a completed challenge,
		// because a challenge completion does not count as completing the location.
		Assert.Equal(SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueNoPriorCompleteLocations,
			save.AvailibilityConditionOfGalaxyMapSystem(SBDataModelController.SharedInstance.UniverseMapModel().GalaxyMapSystemForType(L.SecondSystemCasual)));
	}

	[Fact]
	public void TheCoresLockHoldsPastACompletedNeighbourUntilTheFinalSystemIsCompleted()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		save.MarkGalaxyLocationAsCompleted(L.SecondSystemCasual, SBLocationChallengeType.None);
		SBGalaxyMapSystemModel third = SBDataModelController.SharedInstance.UniverseMapModel().GalaxyMapSystemForType(L.ThirdSystemCasual);
		// Even with its neighbour SecondSystemCasual completed, the third system stays locked for
		// lack of cores.
		Assert.Equal(SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueToLackOfCores, save.AvailibilityConditionOfGalaxyMapSystem(third));

		// Completing FinalSystem alone removes every "Unavailable" state from the map, including
		// the cores lock on ThirdSystemCasual.
		save.MarkGalaxyLocationAsCompleted(L.FinalSystem, SBLocationChallengeType.None);
		Assert.DoesNotContain("Unavailable", MapStates());
	}
}
