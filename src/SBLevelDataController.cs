/*
 * Maps a galaxy location to its level set and prepares that set for play.
 * LevelSetForGalaxyLocation picks the data class for the location, then fills in an ore count on
 * every level that has none. The gameplay-direct methods take the location, starting level and
 * bonus override from the debug controller, and the object keeps no state between calls.
 */
using UnityEngine;

public class SBLevelDataController
{
	public SBLevelDataController ()
	{
	}
	
	#region Level sets
	public SBLevelSetModel LevelSetForGalaxyLocation(SBGalaxyLocationType locationType)
	{
		return LevelSetForGalaxyLocation(locationType, false);
	}
	
	public SBLevelSetModel LevelSetForGalaxyLocation(SBGalaxyLocationType locationType, bool isChallenge)
	{
		// A location with no case comes back as null. Ore is added only to a real set, and null
		// passes through to the caller.
		SBLevelSetModel levelSetModel = LevelSetDataForGalaxyLocation(locationType, isChallenge);
		if (levelSetModel != null)
		{
			AddOreToLevels(levelSetModel);
		}
		return levelSetModel;
	}
	
	// The level data holds no ore: each level carries a chunk for each block that can be destroyed
	void AddOreToLevels(SBLevelSetModel levelSetModel)
	{
		foreach (SBLevelModel levelModel in levelSetModel.LevelModels)
		{
			// A level whose data already sets OreChunks keeps that count. Otherwise the count is
			// the number of blocks that are not Unbreakable, so a level with ten blocks, three of
			// them Unbreakable, gets seven chunks.
			if (levelModel.OreChunks == 0)
			{
				levelModel.OreChunks = levelModel.AllBlockModels().FindAll(block => block.BlockType != SBBlockType.Unbreakable).Count;
			}
		}
	}
	
	// The set's own boss level is an older one-phase layout that the three-phase second boss can't play: it ends with the
	// second boss's fight instead
	static SBLevelSetModel WithSecondBossFight(SBLevelSetModel levelSetModel)
	{
		// Writes the last level of a newly fetched second-boss set over the final slot. The set
		// must hold at least one level, and its level count does not change.
		levelSetModel.LevelModels[levelSetModel.NumberOfLevels - 1] = SBLevelDataSecondBossSet.LevelSetData().LastLevel;
		return levelSetModel;
	}
	
	SBLevelSetModel LevelSetDataForGalaxyLocation(SBGalaxyLocationType locationType, bool isChallenge)
	{
		// Only IntroBoss and ThirdBoss receive the challenge flag, and every other case ignores
		// it. ThirdSystemCasual and UnbreakbleSystem share one set.
		switch (locationType)
		{
		case SBGalaxyLocationType.IntroSystemV2:
			return SBLevelDataIntroSetsV2.IntroductoryLevelSetV2WithStory();
		case SBGalaxyLocationType.SecondSystemCasual:
			return SBLevelDataDetonationV2Casual.LevelSetData();
		case SBGalaxyLocationType.SecondSystemMidcore:
			return SBLevelDataDetonationV2MidCore.LevelSetData();
		case SBGalaxyLocationType.ThirdSystemCasual:
		case SBGalaxyLocationType.UnbreakbleSystem:
			return WithSecondBossFight(SBLevelDataSecondSetV2.LevelSetData());
		case SBGalaxyLocationType.ThirdSystemMidcore:
			return SBLevelDataThirdMidcoreSet.LevelSetData();
		case SBGalaxyLocationType.FourthSystemCasual:
			return SBLevelDataFourthCasualSet.LevelSetData();
		case SBGalaxyLocationType.FourthSystemMidcore:
			return SBLevelDataFourthMidcoreSet.LevelSetData();
		case SBGalaxyLocationType.FifthSystem:
			return SBLevelDataFifthSet.LevelSetData();
		case SBGalaxyLocationType.SixthSystem:
			return SBLevelDataSixthSet.LevelSetData();
		case SBGalaxyLocationType.FinalSystem:
			return SBLevelDataFinalSet.LevelSetData();
		case SBGalaxyLocationType.EndGameCredits:
			return SBLevelDataEndGameCreditsSet.LevelSetData();
		case SBGalaxyLocationType.IntroBoss:
			return SBLevelDataIntroBossSet.LevelSetData(isChallenge);
		case SBGalaxyLocationType.SecondBoss:
			return SBLevelDataSecondBossSet.LevelSetData();
		case SBGalaxyLocationType.ThirdBoss:
			return SBLevelDataThirdBossSet.LevelSetData(isChallenge);
		case SBGalaxyLocationType.CurrentLevelBuilderData:
			return SBLevelBuilderInfoProxy.LevelBuilderLevelSet();
		case SBGalaxyLocationType.IntroSystem:
			return SBLevelDataIntroSets.IntroductoryLevelSet();
		case SBGalaxyLocationType.MiniTutorial:
			return SBLevelDataIntroSets.MiniIntroLevelSet();
		case SBGalaxyLocationType.TestSystemAlpha:
			return SBLevelDataTestSets.TestSetUno();
		case SBGalaxyLocationType.TestSystemBonuses:
			return SBLevelDataTestSets.TestSetBonuses();
		case SBGalaxyLocationType.TestSystemBoss:
			return SBLevelDataTestSets.IntroBossTestLevelSet();
		case SBGalaxyLocationType.RedirectSystem:
			return SBLevelDataRedirectIntroSet.LevelSetData();
		case SBGalaxyLocationType.GravityWellTests:
			return SBLevelDataGravityIntroSet.LevelSetData();
		}
		
		// None and MainMenu are no places to play
		Debug.LogWarning("No level set for galaxy location " + locationType);
		return null;
	}
	#endregion
	
	#region Gameplay direct
	// the debug start straight into gameplay, at SBDebugController's location and level
	public SBLevelSetModel LevelSetForGameplayDirect(SBGalaxyLocationChallengeModel challengeModel)
	{
		// The challenge flag is true only when a challenge model exists and its type is not None,
		// so a null model starts the normal set.
		SBLevelSetModel levelSetModel = LevelSetForGalaxyLocation(SBDebugController.SharedInstance.gameplayStartLocation,
			challengeModel != null && challengeModel.ChallengeType != SBLocationChallengeType.None);
		
		if (SBDebugController.SharedInstance.printStartLocationLevelDetails)
		{
			// Assumes the debug location has a level set; with printing on, a location that
			// returns null would fail here. Levels are numbered from 1 in the log.
			for (int i = 0; i < levelSetModel.NumberOfLevels; i++)
			{
				Debug.Log("Level " + (i + 1) + ": " + levelSetModel.LevelModels[i].GenerateLevelInfoDescription());
			}
		}
		
		return levelSetModel;
	}
	
	public SBLevelSetGameplayStartupState StartupStateForGameplayDirect()
	{
		return new SBLevelSetGameplayStartupState(SBDebugController.SharedInstance.gameplayStartLevelValue);
	}
	#endregion
	
	#region Bonuses
	// a block's bonus from the level data stands, unless the debug override replaces every bonus
	public static SBBonusType PostModificationLevelBonusType(SBBonusType bonusType, int levelIndex, int blockIdNum)
	{
		// A block with no bonus keeps none, so the override only replaces bonuses that already
		// exist. With an ElectroBall override, a TimeWarpBall block becomes ElectroBall and a None
		// block stays None. An override of None leaves every bonus as the level data sets it.
		if (bonusType != SBBonusType.None && SBDebugController.SharedInstance.bonusTypeOverride != SBBonusType.None)
		{
			return SBDebugController.SharedInstance.bonusTypeOverride;
		}
		return bonusType;
	}
	#endregion
}
