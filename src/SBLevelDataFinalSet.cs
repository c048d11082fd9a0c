using UnityEngine;
using System.Collections.Generic;

// Placeholder: the final system's galaxy boss has no level data. Its three parts are fought in turn,
// each in the second boss's layout: a phase of that layout for each of the part's phases, its last
// phase again where the part has more.
public class SBLevelDataFinalSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = new SBLevelSetModel();
		levelSetModel.LevelBuilderIdString = "FinalSet";
		levelSetModel.LevelModels.Add(GalaxyBossPartLevel(SBEnemyBossType.AlphaGalaxyBossPart1));
		levelSetModel.LevelModels.Add(GalaxyBossPartLevel(SBEnemyBossType.AlphaGalaxyBossPart2));
		levelSetModel.LevelModels.Add(GalaxyBossPartLevel(SBEnemyBossType.AlphaGalaxyBossPart3));
		return levelSetModel;
	}

	static SBLevelModel GalaxyBossPartLevel(SBEnemyBossType bossType)
	{
		SBLevelModel levelModel = SBLevelDataSecondBossSet.LevelSetData().LevelModels[0];
		int phases = SBEnemyBossModel.BossModelForType(bossType, false).NumberOfAttackingPhases;
		for (int phase = 3; phase < phases; phase++) {
			SBGameplayObjectClusterModel lastPhase = SBLevelDataSecondBossSet.LevelSetData().LevelModels[0].Clusters.Find(c => c.BossSubClusterType == SBBossSubClusterType.MainBossBlocks3);
			lastPhase.BossSubClusterType = SBBossSubClusterType.MainBossBlocks2 + (phase - 1);
			levelModel.Clusters.Add(lastPhase);
		}
		SetBossType(levelModel.Clusters, bossType);
		return levelModel;
	}

	static void SetBossType(List<SBGameplayObjectClusterModel> clusters, SBEnemyBossType bossType)
	{
		if (clusters == null) {
			return;
		}
		foreach (SBGameplayObjectClusterModel cluster in clusters) {
			if (cluster.BossType != SBEnemyBossType.None) {
				cluster.BossType = bossType;
			}
			SetBossType(cluster.SubClusters, bossType);
		}
	}
}
