/*
 * Checks the level sets the data model serves: that every location and challenge yields a set that
 * validates with one transition per level, that each level starts where the transitions before it
 * end, how validation pads and trims transitions, and that boss levels appear just where the
 * location and challenge call for them. Tests that read the universe map first build the start
 * scene, whose objects the level data is served with. ServedSet is their common path from a
 * location and challenge to a set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, which matters because the game's
/// singletons are static and shared.
/// </summary>
[Collection("Game")]
public class LevelSetTests
{
	/// <summary>
	/// A null challenge gives the location's plain set; a challenge model gives that challenge's
	/// set, taken from the gameplay state built for a warp to the location.
	/// </summary>
	static SBLevelSetModel ServedSet(SBGalaxyLocationType location, SBGalaxyLocationChallengeModel challenge)
	{
		SBGalaxyMapSystemModel system = SBDataModelController.SharedInstance.UniverseMapModel().GalaxyMapSystemForType(location);
		return SBDataModelController.SharedInstance.LevelSetGameplayStateForWarpToInfo(new SBWarpToGalaxySystemInfoModel(system, challenge), false).LevelSetModel;
	}

	[Fact]
	public void EveryGalaxyLocationAndChallengeServesALevelSetThatValidates()
	{
		GameTestSetup.BuildScene();
		var faults = new List<string>();
		foreach (SBGalaxyLocationType location in Enum.GetValues(typeof(SBGalaxyLocationType))) {
			if (location == SBGalaxyLocationType.None || location == SBGalaxyLocationType.MainMenu) {
				continue;
			}
			// The null entry puts the plain set first, ahead of each available challenge.
			var challenges = new List<SBGalaxyLocationChallengeModel> { null };
			challenges.AddRange(SBDataModelController.SharedInstance.UniverseMapModel().GalaxyMapSystemForType(location).AvailableChallenges);
			foreach (SBGalaxyLocationChallengeModel challenge in challenges) {
				string name = location + (challenge == null ? "" : " " + challenge.ChallengeType);
				// Exceptions are recorded rather than thrown, so one bad location does not hide
				// the others; all faults are reported together at the end.
				try {
					SBLevelSetModel set = ServedSet(location, challenge);
					// Validate can pad the transitions, so the count is checked after it: a set of
					// three levels must end with three transitions.
					if (!set.Validate() || set.LevelPathTransitions.Count != set.NumberOfLevels) {
						faults.Add(name);
					}
				} catch (Exception e) {
					faults.Add(name + ": " + e.GetType().Name);
				}
			}
		}
		Assert.True(faults.Count == 0, string.Join("; ", faults));
	}

	[Fact]
	public void EachLevelStartsWhereTheTransitionsBeforeItEnd()
	{
		GameTestSetup.BuildScene();
		SBLevelSetModel set = SBLevelDataSecondSetV2.LevelSetData();
		// An entry away from the origin and turned on all three axes means a start that ignored
		// the entry position or rotation would fail.
		set.EntryPosition = new Vector3(40f, -12f, 300f);
		set.EntryRotation = Quaternion.Euler(20f, 135f, -10f);
		for (int level = 0; level < set.NumberOfLevels; level++) {
			SFPositionRotation start = SBGameplayLevelStaticTransitionController.StartingPositionRotationForLevel(set, level);
			// Level 0 starts at the entry; level n starts where level n - 1's transitions end.
			Vector3 position = level == 0 ? set.EntryPosition : set.PositionForLevelAtIndex(level - 1);
			Quaternion rotation = level == 0 ? set.EntryRotation : set.RotationForLevelAtIndex(level - 1);
			Assert.True(Vector3.Distance(position, start.Position) < 0.05f, "level " + level + " starts at " + start.Position + ", its transitions end at " + position);
			Assert.True(Quaternion.Angle(rotation, start.Rotation) < 0.1f, "level " + level + " starts turned " + Quaternion.Angle(rotation, start.Rotation) + " degrees off");
		}
		// The first two levels end over 100 units apart, so the per-level checks cannot pass with
		// every level at one point.
		Assert.True(Vector3.Distance(set.PositionForLevelAtIndex(0), set.PositionForLevelAtIndex(1)) > 100f);
	}

	[Fact]
	public void MakeValidPadsMissingTransitionsKeepsTheSetsOwnAndDropsExtras()
	{
		var set = new SBLevelSetModel();
		SBLevelPathTransitionModel own = SBLevelPathStaticTransitionModel.StraightSimple();
		set.LevelPathTransitions.Add(own);
		for (int i = 0; i < 3; i++) {
			set.LevelModels.Add(new SBLevelModel(9f, 12f));
		}
		// One transition and three levels: Validate keeps the set's own transition first and adds
		// two more, each with a positive length.
		Assert.True(set.Validate());
		Assert.Equal(3, set.LevelPathTransitions.Count);
		Assert.Same(own, set.LevelPathTransitions[0]);
		Assert.All(set.LevelPathTransitions, t => Assert.True(((SBLevelPathStaticTransitionModel)t).TotalLength() > 0f));

		// One level is left with three transitions, so MakeValid must drop the two extras.
		set.LevelModels.RemoveRange(1, 2);
		set.MakeValid();
		Assert.Same(own, Assert.Single(set.LevelPathTransitions));

		// A set with no levels does not validate.
		Assert.False(new SBLevelSetModel().Validate());
	}

	// A boss challenge plays only the set's boss level; a level challenge plays the set without it.
	[Fact]
	public void BossChallengesAndBossLocationsMatchTheBossLevelsOfTheirSets()
	{
		GameTestSetup.BuildScene();
		var faults = new List<string>();
		var locations = new List<SBGalaxyLocationType>(SBDataSaveController.SharedInstance.AllMainGameGalaxyLocationTypesExcludingFinalSystem());
		locations.Add(SBGalaxyLocationType.FinalSystem);
		foreach (SBGalaxyLocationType location in locations) {
			bool setHasBoss = ServedSet(location, null).ContainsBossLevel();
			if (setHasBoss != SBGalaxyMapSystemModel.LocationTypeHasABoss(location)) {
				// The check fired only because the two disagree, so the location's answer is the
				// negation of the set's.
				faults.Add(location + ": set has boss " + setHasBoss + ", LocationTypeHasABoss says " + !setHasBoss);
			}
			foreach (SBGalaxyLocationChallengeModel challenge in SBDataModelController.SharedInstance.UniverseMapModel().GalaxyMapSystemForType(location).AvailableChallenges) {
				SBLevelSetModel set = ServedSet(location, challenge);
				bool bossChallenge = challenge.ChallengeType == SBLocationChallengeType.BossChallenge;
				// A boss challenge needs exactly one level and it must be a boss; any other
				// challenge must contain no boss level.
				if (bossChallenge ? set.NumberOfLevels != 1 || !set.LastLevel.IsBossLevel : set.ContainsBossLevel()) {
					faults.Add(location + " " + challenge.ChallengeType + ": " + set.NumberOfLevels + " levels, boss " + set.ContainsBossLevel());
				}
			}
		}
		Assert.True(faults.Count == 0, string.Join("; ", faults));
	}
}
