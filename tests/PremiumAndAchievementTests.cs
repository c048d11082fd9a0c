/*
 * Each test starts from GameTestSetup.FreshSave, drives the save controller or the achievements
 * manager directly, and mostly uses GameTestSetup.ReloadSave to check that what was recorded is
 * read back from the save. The Game collection keeps these tests from running in parallel with
 * other classes in that collection, since all of them share the SharedInstance singletons.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PremiumAndAchievementTests
{
	// what the success callback of a purchase writes must be read back at the next start
	[Fact]
	public void AnUnlockedPremiumIsReadBackFromTheSave()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		save.SetPremiumModeToUnlocked();
		GameTestSetup.ReloadSave();
		Assert.True(save.HasUnlockedPremium());
	}

	[Fact]
	public void AnUnlockedAchievementIsKeptInTheSave()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		SBAchievementsManager.SharedInstance.PlayerCompletedGalaxyLocation(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None, false, 2, 0, 240f);
		GameTestSetup.ReloadSave();
		Assert.True(save.HasUnlockedAchievement(SBAchievementType.CompleteIntroduction));
		Assert.False(save.HasUnlockedAchievement(SBAchievementType.CompleteALocationWithoutTakingDamage));
	}

	[Fact]
	public void CountedAchievementsAddUpAcrossRestarts()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		// 499 blocks leave the counter one short; the single block added after the reload only
		// reaches 500 if the 499 were kept across it.
		SBAchievementsManager.SharedInstance.PlayerDestroyedNumberOfBlocks(499);
		SBAchievementsManager.SharedInstance.PlayerCompletedWarp();
		GameTestSetup.ReloadSave();
		Assert.False(save.HasUnlockedAchievement(SBAchievementType.Destroy500Blocks));
		SBAchievementsManager.SharedInstance.PlayerDestroyedNumberOfBlocks(1);
		Assert.True(save.HasUnlockedAchievement(SBAchievementType.Destroy500Blocks));
		// One completed warp is recorded as 50000 in the warp distance statistic, and that value
		// is still there after the reload.
		Assert.Equal(50000, save.StatisticsValueForKey(SBSaveDataStatisticsEnumKeys.AchievementValueWarpDistanceTraveled));
	}

	[Fact]
	public void ThreeLowHealthLevelsMustFollowEachOther()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		SBAchievementsManager manager = SBAchievementsManager.SharedInstance;
		manager.PlayerBeganNewLocation();
		manager.PlayerBeatLevelIndexAtHealthUnits(0, 1);
		manager.PlayerBeatLevelIndexAtHealthUnits(1, 1);
		// Three health units breaks the streak: if it counted as low, levels 0 to 4 would already
		// make five in a row and unlock.
		manager.PlayerBeatLevelIndexAtHealthUnits(2, 3);
		manager.PlayerBeatLevelIndexAtHealthUnits(3, 1);
		manager.PlayerBeatLevelIndexAtHealthUnits(4, 1);
		// A destruction resets the streak too, or levels 3, 4 and 5 would make three in a row;
		// levels 5, 6 and 7 then do, and zero health still counts as low.
		manager.PlayerWasDestroyed(5);
		manager.PlayerBeatLevelIndexAtHealthUnits(5, 1);
		Assert.False(save.HasUnlockedAchievement(SBAchievementType.Beat3LevelsInARowLowHealth));
		manager.PlayerBeatLevelIndexAtHealthUnits(6, 1);
		manager.PlayerBeatLevelIndexAtHealthUnits(7, 0);
		Assert.True(save.HasUnlockedAchievement(SBAchievementType.Beat3LevelsInARowLowHealth));
	}

	[Fact]
	public void CompletingEveryLocationsChallengeUnlocksItsAchievementOnTheLast()
	{
		SBDataSaveController save = GameTestSetup.FreshSave();
		SBGalaxyLocationType[] locations = save.AllMainGameGalaxyLocationTypesExcludingFinalSystem();
		foreach (SBGalaxyLocationType location in locations) {
			// This is asserted before each marking, so the achievement has to wait for the last
			// location. Boss locations are completed with the boss challenge and the others with
			// the level challenge.
			Assert.False(save.HasUnlockedAchievement(SBAchievementType.CompleteAllLocationChallenges));
			save.MarkGalaxyLocationAsCompleted(location, SBGalaxyMapSystemModel.LocationTypeHasABoss(location) ? SBLocationChallengeType.BossChallenge : SBLocationChallengeType.LevelChallenge);
		}
		Assert.True(save.HasUnlockedAchievement(SBAchievementType.CompleteAllLocationChallenges));
	}
}
