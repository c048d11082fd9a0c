/*
 * Turns gameplay and upgrade events into achievements, kept only in the save through
 * SBDataSaveController. Counting events add to running statistics in the save and unlock an
 * achievement once the total crosses its threshold. The low-health streak lives in two fields of
 * the single shared instance and is not saved. Every unlock goes through UnlockAchievement, which
 * marks and logs each achievement once, however often its threshold is met again.
 */
using UnityEngine;

public sealed class SBAchievementsManager
{
#region Singleton Instance

	private static readonly SBAchievementsManager sharedInstance = new SBAchievementsManager();

	public static SBAchievementsManager SharedInstance {
		get {
			return sharedInstance;
		}
	}
#endregion

	private const int kLightYearsPerWarp = 50000;
	private const int kLowHealthUnits = 1;
	private const int kLowHealthLevelsInARow = 3;

	/// <summary>
	/// Index of the last level beaten in the current location, or -1 after PlayerBeganNewLocation.
	/// </summary>
	private int lastLowHealthLevelIndex = -1;
	private int lowHealthLevelsInARow = 0;

#region SERVER
	// achievements are kept in the save only, there is no sign-in service

	public void BeginInitialServerAuthentication() {
		Debug.Log("Achievements are kept locally, no server authentication");
	}

	public void ShowAchievementsUI() {
		string unlocked = string.Empty;
		// Starts at 1 and stops before TotalNumPlus1, listing each value in between that the save
		// marks unlocked.
		for (int i = 1; i < (int)SBAchievementType.TotalNumPlus1; i++) {
			if (SBDataSaveController.SharedInstance.HasUnlockedAchievement((SBAchievementType)i)) {
				unlocked += " " + (SBAchievementType)i;
			}
		}
		Debug.Log("Achievements unlocked:" + unlocked);
	}
#endregion

#region GAMEPLAY EVENTS

	public void PlayerLaunchedNumberOfMissiles(int missiles) {
		int total = AddToStatistic(SBSaveDataStatisticsEnumKeys.AchievementValueMissilesLaunched, missiles);
		if (total >= 1000) {
			UnlockAchievement(SBAchievementType.Fire1000Missiles);
		}
	}

	public void PlayerDestroyedNumberOfBlocks(int blocks) {
		int total = AddToStatistic(SBSaveDataStatisticsEnumKeys.AchievementValueBlocksDestroyed, blocks);
		if (total >= 500) {
			UnlockAchievement(SBAchievementType.Destroy500Blocks);
		}
		if (total >= 5000) {
			UnlockAchievement(SBAchievementType.Destroy5000Blocks);
		}
	}

	/// <summary>
	/// A win with more than one health unit ends the streak. With one or fewer, the streak grows if
	/// this level directly follows the last one beaten, and otherwise restarts at 1. Example:
	/// low-health wins on levels 4, 5 and 6 count 1, 2 and 3, and the third unlocks the
	/// achievement.
	/// </summary>
	public void PlayerBeatLevelIndexAtHealthUnits(int levelIndex, int healthUnits) {
		if (healthUnits > kLowHealthUnits) {
			lowHealthLevelsInARow = 0;
		}
		else if (levelIndex == lastLowHealthLevelIndex + 1) {
			lowHealthLevelsInARow++;
		}
		else {
			lowHealthLevelsInARow = 1;
		}
		// This is recorded even for a healthy win, so a low-health win on the next level counts
		// from 0 to 1.
		lastLowHealthLevelIndex = levelIndex;
		if (lowHealthLevelsInARow >= kLowHealthLevelsInARow) {
			UnlockAchievement(SBAchievementType.Beat3LevelsInARowLowHealth);
		}
	}

	public void PlayerWasDestroyed(int levelIndex) {
		// Only the count is reset; the last index stays, so a low-health win on the following
		// level starts a new streak at 1.
		lowHealthLevelsInARow = 0;
	}

	public void PlayerBeganNewLocation() {
		lowHealthLevelsInARow = 0;
		lastLowHealthLevelIndex = -1;
	}

	public void PlayerCompletedGalaxyLocation(SBGalaxyLocationType locationType, SBLocationChallengeType challengeType, bool containsBoss, int levelSetBallMisses, int lastLevelBallMisses, float totalDuration) {
		if (locationType == SBGalaxyLocationType.IntroSystemV2) {
			UnlockAchievement(SBAchievementType.CompleteIntroduction);
		}
		if (challengeType != SBLocationChallengeType.None) {
			UnlockAchievement(SBAchievementType.CompleteALocationChallenge);
		}
		// This counts misses across the whole level set; the boss check below uses only the last
		// level's misses.
		if (levelSetBallMisses == 0) {
			UnlockAchievement(SBAchievementType.CompleteALocationWithoutTakingDamage);
		}
		if (containsBoss && lastLevelBallMisses == 0) {
			UnlockAchievement(SBAchievementType.DefeatABossWithoutTakingDamage);
		}
		if (containsBoss && locationType == SBGalaxyLocationType.FinalSystem) {
			UnlockAchievement(SBAchievementType.DefeatTheFinalBoss);
		}
	}

	public void PlayerCompletedWarp() {
		// Each warp adds a fixed 50000, so the tenth warp reaches 500000 and the twentieth reaches
		// 1000000.
		int total = AddToStatistic(SBSaveDataStatisticsEnumKeys.AchievementValueWarpDistanceTraveled, kLightYearsPerWarp);
		if (total >= 500000) {
			UnlockAchievement(SBAchievementType.WarpHalfMillionLightYears);
		}
		if (total >= 1000000) {
			UnlockAchievement(SBAchievementType.WarpMillionLightYears);
		}
	}

	public void PlayerCompletedAllChallenges() {
		UnlockAchievement(SBAchievementType.CompleteAllLocationChallenges);
	}
#endregion

#region UPGRADE EVENTS

	public void PlayerUnlockedUpgrade(SBUpgradeItemType upgradeType) {
		UnlockAchievement(SBAchievementType.UnlockAnUpgrade);
		if (SBUpgradeItemModel.UpgradeTypeIsLastOfSet(upgradeType)) {
			UnlockAchievement(SBAchievementType.FullyUpgradeACategory);
		}
	}

	public void PlayerFinishedTryingOutUpgrade(SBUpgradeItemType upgradeType) {
		UnlockAchievement(SBAchievementType.TryOutAnUpgrade);
	}
#endregion

	private int AddToStatistic(SBSaveDataStatisticsEnumKeys statisticsKey, int amount) {
		// Reads, adds and writes back the saved total, so the returned value includes this call's
		// amount.
		int total = SBDataSaveController.SharedInstance.StatisticsValueForKey(statisticsKey) + amount;
		SBDataSaveController.SharedInstance.SetStatisticsKeyToValue(statisticsKey, total);
		return total;
	}

	private void UnlockAchievement(SBAchievementType achievementType) {
		if (!SBDataSaveController.SharedInstance.HasUnlockedAchievement(achievementType)) {
			SBDataSaveController.SharedInstance.MarkAchievementAsUnlocked(achievementType);
			Debug.Log("Achievement unlocked: " + achievementType);
		}
	}
}
