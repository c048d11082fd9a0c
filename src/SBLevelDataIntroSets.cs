/*
 * Builds two level sets as in-memory object trees from literal values, with no file or network
 * input. IntroductoryLevelSet creates one set and appends twelve levels made of nested constructor
 * calls for blocks, clusters, sub-clusters and movement models. It then calls MakeValid and stamps
 * each level with a tutorial model holding the FirstIntro section and the level's list index.
 * MiniIntroLevelSet builds that full set again, along with the second intro set, empties a third
 * copy, and fills it by index with eight chosen levels before calling MakeValid on it. No static
 * state is kept, so every call builds and returns fresh objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds only static methods and no fields, so the two methods share no state. MiniIntroLevelSet
/// depends on IntroductoryLevelSet only through the set it returns and the position of each level
/// in that set's list.
/// </summary>
public class SBLevelDataIntroSets
{
	// The initial levels for the players to see our gameplay.
	public static SBLevelSetModel IntroductoryLevelSet()
	{
		// Every level added below passes the same leading arguments: 8.25f and 10.0f, a critical
		// object count of 1 and no initial delay. These are followed by a list of global blocks
		// and a list of clusters, and either list may be null. Only the seventh and ninth levels
		// pass global blocks: the seventh passes null for clusters, and the ninth passes both
		// lists. A cluster takes position, rotation, sub-clusters, dynamics and blocks in that
		// order, so a cluster holding only sub-clusters passes null for the last two. Dynamics may
		// sit on a cluster or on a single block.
		SBLevelSetModel first = new SBLevelSetModel();
		// The mini set also carries this id, because MiniIntroLevelSet gets its container from
		// this method and only clears the levels. The tilted clusters below use z-axis quaternions
		// of the form (0, 0, sin(θ/2), cos(θ/2)). For example, 0.3826835 and 0.9238795 are sin and
		// cos of 22.5°, which gives the 45° tilt in the second level. In the same way, 0.08715575
		// and 0.9961947 give 10° in the tenth level, and 0.2249511 and 0.9743701 give 26° in the
		// flower level. To change a tilt, recompute both components together so the quaternion
		// stays unit length, as Unity rotations expect.
		first.LevelBuilderIdString = "IntroLevelSet";
		
		// Level 1.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f, 
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				// This cluster contains the whole setup for this level.
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.2352183f), /* The correct offset distance (from previously modeled level). */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[] { // Blocks in the cluster.
						new SBBlockModel(new Vector3(-0.1612903f, -0.03030303f, -0.1491935f), // 1st block on the left.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // Half critical object.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] {
								new SBGameplayObjectTranslationModel(1.5f, // Duration.
									1f, // 1 loop.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.06060606f, 0f), // End value.
									Vector3.zero) // Start.
							})),
						new SBBlockModel(new Vector3(-0.1612903f, 0f, 0.1491935f),
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f,
							SBBonusType.None,
							0,
							SBBlockType.Normal,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] {
								new SBGameplayObjectTranslationModel(1.5f, // Duration.
									0.5f, // 0.5 loop.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.03030303f, 0f), // Going up then back down.
									(-1.0f) * new Vector3(0f, 0.03030303f, 0f))
							})),
						new SBBlockModel(new Vector3(0.1612903f, -0.02142748f, -0.1491935f),
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f,
							SBBonusType.None,
							0,
							SBBlockType.Normal,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] {
								new SBGameplayObjectTranslationModel(1.5f, // Duration.
									1.25f, // Loop.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.05173051f, 0f), // End value.
									new Vector3(0f, -0.008875551f, 0f)	// Start.
								)
							})),
						new SBBlockModel(new Vector3(0.1612903f, -0.02142748f, 0.1491935f),
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f,
							SBBonusType.None,
							0,
							SBBlockType.Normal,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] {
								new SBGameplayObjectTranslationModel(1.5f, // Duration.
									0.75f, // Loop.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.05173051f, 0f), // Same to 3rd block.
									new Vector3(0f, -0.008875551f, 0f)	// Same start too.
								)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of cluster.
			})));
		// End of level.
		
		
		// Level 2.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.175f), /* The correct offset distance (from previous level). */
					new Quaternion(0f, 0f, 0f, 1f),
					new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Sub-clusters in the cluster.
						new SBGameplayObjectClusterModel(Vector3.zero,
							new Quaternion(0f, 0f, 0f, 1f),
							null,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(6.5f,
									0f, 0f, false,
									SBLoopType.Repeat,
									SBEaseType.Linear,
									(-1.0f) * Vector3.up, Vector3.zero, // Rotate on the y-axis.
									0f, 360f)
							}),
							new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
							{
								new SBBlockModel(new Vector3(0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									0.2f, // 20%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null)
							}),
							SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}),
					null, // No dynamics.
					null, // No blocks.
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of 1st cluster.
				new SBGameplayObjectClusterModel(new Vector3(-0.323462f, 0f, 0.175f), /* 2nd of 3 clusters. */
					new Quaternion(0f, 0f, 0.3826835f, 0.9238795f), // 45 degrees around the z-axis.
					new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Sub-clusters in the cluster.
						new SBGameplayObjectClusterModel(Vector3.zero,
							new Quaternion(0f, 0f, 0f, 1f),
							null,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(6.5f,
									0f, 0f, false,
									SBLoopType.Repeat,
									SBEaseType.Linear,
									(-1.0f) * Vector3.up, Vector3.zero, // Rotate on the y-axis.
									0f, 360f)
							}),
							new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
							{
								new SBBlockModel(new Vector3(0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									0.2f, // 20%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null)
							}),
							SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}),
					null, // No dynamics.
					null, // No blocks.
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of 2nd cluster.
				new SBGameplayObjectClusterModel(new Vector3(0.3234619f, 0f, 0.175f), /* 3rd of 3 clusters. */
					new Quaternion(0f, 0f, 0.3826835f, 0.9238795f), // 45 degrees around the z-axis.
					new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Sub-clusters in the cluster.
						new SBGameplayObjectClusterModel(Vector3.zero,
							new Quaternion(0f, 0f, 0f, 1f),
							null,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(6.5f,
									0f, 0f, false,
									SBLoopType.Repeat,
									SBEaseType.Linear,
									(-1.0f) * Vector3.up, Vector3.zero, // Rotate on the y-axis.
									0f, 360f)
							}),
							new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
							{
								new SBBlockModel(new Vector3(0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.07878788f, 0f, 0f),
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									0.2f, // 20%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null)
							}),
							SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}),
					null, // No dynamics.
					null, // No blocks.
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of 3rd cluster.
			})));
		// End of level.
		
		
		// Level 3.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, -0.1155562f), /* The correct offset distance (from previous level). */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{
						new SBBlockModel(new Vector3(0f, 0f, 0f),
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									0.5f, // Half-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(-0.3636364f, 0f, 0f), // End value.
									new Vector3(0.3636364f, 0f, 0f))
							})),
						new SBBlockModel(new Vector3(0.3636364f, 0f, 0.15f), // 2nd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									1f, // Full-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(-0.7272727f, 0f, 0f), // End value.
									Vector3.zero
								)
							})),
						new SBBlockModel(new Vector3(-0.3636364f, 0f, -0.15f), // 3rd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									0f, // zero-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									Vector3.zero,
									new Vector3(0.7272727f, 0f, 0f)
								)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster.
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.3067257f), /* Load the cluster 2nd time. */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{
						new SBBlockModel(new Vector3(0f, 0f, 0f),
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									0.5f, // Half-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(-0.3636364f, 0f, 0f), // End value.
									new Vector3(0.3636364f, 0f, 0f))
							})),
						new SBBlockModel(new Vector3(0.3636364f, 0f, 0.15f), // 2nd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									1f, // Full-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(-0.7272727f, 0f, 0f), // End value.
									Vector3.zero
								)
							})),
						new SBBlockModel(new Vector3(-0.3636364f, 0f, -0.15f), // 3rd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(2f, // Duration.
									0f, // zero-time.
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									Vector3.zero,
									new Vector3(0.7272727f, 0f, 0f)
								)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of 2nd cluster.
			})));
		// End of level.
		
		// Level 4.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.2431593f), /* The correct offset distance (from previously modeled level). */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[] { // Blocks in the cluster.
						new SBBlockModel(new Vector3(-0.4666667f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.4129904f, 0f, 0f, 0.9107354f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.24f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.3333334f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.323687f, 0f, 0f, 0.9461643f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.21f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.2f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.2420995f, 0f, 0f, 0.9702514f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.18f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.06666668f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.1703714f, 0f, 0f, 0.9853799f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.15f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.06666666f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.1100833f, 0f, 0f, 0.9939224f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.12f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.2f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.06233017f, 0f, 0f, 0.9980556f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.09f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.3333333f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.02781957f, 0f, 0f, 0.999613f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.06f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.4666667f, 0f, 0f), /* Inner, high-alt rotating blocks. */
							new Quaternion(-0.006971206f, 0f, 0f, 0.9999757f), /* Tilted around the x-axis. */
							new Vector3(1f, 1f, 2f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.03f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.Repeat,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.right, // Rotate around the -x-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster. Inner, raised, side-rotators.
				new SBGameplayObjectClusterModel(new Vector3(0.1212121f, 0f, 0.0002679348f), /* The distance from center. */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] { // Global dynamics.
						new SBGameplayObjectTranslationModel(4f, 1f, 0f, false, SBLoopType.AutoReverse,
						                                     SBEaseType.EaseInOutSine, (-1.0f) * Vector3.right * 0.2424242f, Vector3.zero)
					}),
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{
						new SBBlockModel(new Vector3(-0.4666667f, 0f, 0f), /* 1st block. */
							new Quaternion(0f, 0f, 0.4129904f, 0.9107354f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.24f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 Vector3.forward, // Rotate on the z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.2f, 0f, 0f), /* 2nd block. */
							new Quaternion(0f, 0f, 0.2420995f, 0.9702514f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.18f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 Vector3.forward, // Rotate on the z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.06666666f, 0f, 0f), /* 3rd block. */
							new Quaternion(0f, 0f, 0.1100833f, 0.9939224f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.12f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 Vector3.forward, // Rotate on the z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.3333333f, 0f, 0f), /* 4th block. */
							new Quaternion(0f, 0f, 0.02781957f, 0.999613f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.06f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 Vector3.forward, // Rotate on the z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster. Inner, elevated, positive-side, rotating blocks.
				new SBGameplayObjectClusterModel(new Vector3(0f - 0.1212121f, 0f, 0.469f), /* The distance from center. */
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[] { // Global dynamics.
						new SBGameplayObjectTranslationModel(4, 0, 0f, false, SBLoopType.AutoReverse,
						                                     SBEaseType.EaseInOutSine, Vector3.zero, Vector3.right * 0.2424242f),
					}),
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{
						new SBBlockModel(new Vector3(-0.4666667f, 0f, 0f), /* 1st block. */
							new Quaternion(0f, 0f, -0.4129904f, 0.9107354f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.24f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.forward, // Rotate on the -z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.2f, 0f, 0f), /* 2nd block. */
							new Quaternion(0f, 0f, -0.2420995f, 0.9702514f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.18f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.forward, // Rotate on the -z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.06666666f, 0f, 0f), /* 3rd block. */
							new Quaternion(0f, 0f, -0.1100833f, 0.9939224f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.12f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.forward, // Rotate on the -z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.3333333f, 0f, 0f), /* 4th block. */
							new Quaternion(0f, 0f, -0.02781957f, 0.999613f), /* Tilted around the z-axis. */
							new Vector3(1f, 1f, 1f),
							0.2f, // 20%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Rotating blocks.
								new SBGameplayObjectRotationModel(4f, // Duration.
								0.06f, // Start point of the loop.
								 0f, false, // No delay, not loop forever.
								 SBLoopType.AutoReverse,
								 SBEaseType.EaseInOutSine,
								 (-1.0f) * Vector3.forward, // Rotate on the -z-axis.
								 Vector3.zero, // Reset him back to here.
								 0f, 360f)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of cluster. Inner, elevated, negative-side, rotating blocks.
			})));
		// End of level.
		
		// Level 5.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1928605f),
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
					{ // The whole square turns on the y-axis.
						new SBGameplayObjectRotationModel(9f, // Duration.
							0f, 0f, false, SBLoopType.Repeat,
							SBEaseType.Linear,
							Vector3.up, Vector3.zero, 0f, 360f)
					}),
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{
						new SBBlockModel(new Vector3(-0.1515152f, 0f, -0.1409091f), // 1st block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1f, // 100%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Each block spins the other way.
								new SBGameplayObjectRotationModel(4.5f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.down, Vector3.zero, 0f, 360f)
							})),
						new SBBlockModel(new Vector3(-0.1515152f, 0f, 0.1409091f), // 2nd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1f, // 100%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(4.5f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.down, Vector3.zero, 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.1515152f, 0f, -0.1409091f), // 3rd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1f, // 100%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(4.5f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.down, Vector3.zero, 0f, 360f)
							})),
						new SBBlockModel(new Vector3(0.1515152f, 0f, 0.1409091f), // 4th block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1f, // 100%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(4.5f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.down, Vector3.zero, 0f, 360f)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			})));
		// End of level.
		
		// Level 6.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.153668f),
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // A wave of blocks, from left to right.
						new SBBlockModel(new Vector3(-0.3787879f, -0.02809251f, 0f), // 1st block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									1.4f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1190015f, 0f), // End value.
									new Vector3(0f, -0.06281658f, 0f))
							})),
						new SBBlockModel(new Vector3(-0.2272727f, -0.06428245f, 0f), // 2nd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									1.25f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1551915f, 0f), // End value.
									new Vector3(0f, -0.02662664f, 0f))
							})),
						new SBBlockModel(new Vector3(-0.07575756f, -0.08645968f, 0f), // 3rd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							2.5f, // 250% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									1.1f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1773688f, 0f), // End value.
									new Vector3(0f, -0.004449411f, 0f))
							})),
						new SBBlockModel(new Vector3(0.07575759f, -0.08978985f, 0f), // 4th block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							2.5f, // 250% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									0.95f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1806989f, 0f), // End value.
									new Vector3(0f, -0.001119238f, 0f))
							})),
						new SBBlockModel(new Vector3(0.2272727f, -0.07354703f, 0f), // 5th block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									0.8f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1644561f, 0f), // End value.
									new Vector3(0f, -0.01736207f, 0f))
							})),
						new SBBlockModel(new Vector3(0.3787879f, -0.04127187f, 0f), // 6th block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectTranslationModel(1.32f, // Duration.
									0.65f,
									0f, false, // delay and loop forever off.
									SBLoopType.AutoReverse,
									SBEaseType.EaseInOutSine,
									new Vector3(0f, 0.1321809f, 0f), // End value.
									new Vector3(0f, -0.04963722f, 0f))
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			})));
		// End of level.
		
		// Level 7.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			new List<SBGameplayObjectModel>(new SBGameplayObjectModel[] { // Global blocks.
				new SBBlockModel(new Vector3(0f - 0.1212121f, 0f, 0f), // 1st left block.
					new Quaternion(0f, 0f, 0f, 1f),
					new Vector3(1, 1, 1f),
					1.5f, // 150% of 1 key.
					SBBonusType.None, // No bonus.
					0, // No HP.
					SBBlockType.Normal, // This block is not bomb or indestructible.
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
					{ // Global moving blocks.
						new SBGameplayObjectTranslationModel(1.75f, 0.5f,
					     0f, false, SBLoopType.AutoReverse,
					     SBEaseType.EaseInOutSine,
					     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
					})),
				new SBBlockModel(new Vector3(0.1212121f, 0f, 0f), // 2nd block.
					new Quaternion(0f, 0f, 0f, 1f),
					new Vector3(1, 1, 1f),
					1.5f, // 150% of 1 key.
					SBBonusType.None, // No bonus.
					0, // No HP.
					SBBlockType.Normal, // This block is not bomb or indestructible.
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
					{ // Global moving blocks.
						new SBGameplayObjectTranslationModel(1.75f, 1.5f,
					     0f, false, SBLoopType.AutoReverse,
					     SBEaseType.EaseInOutSine,
					     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
					})),
				new SBBlockModel(new Vector3(0f, 0f, 0.15f), // 3rd right block.
					new Quaternion(0f, 0f, 0f, 1f),
					new Vector3(1, 1, 1f),
					1.5f, // 150% of 1 key.
					SBBonusType.None, // No bonus.
					0, // No HP.
					SBBlockType.Normal, // This block is not bomb or indestructible.
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
					{ // Global moving blocks.
						new SBGameplayObjectEllipticalModel(3.5f, // Duration of 1 loop.
							0f, 0f, false, SBLoopType.Repeat,
							SBEaseType.Linear,
							0.1818182f,
							0.15f, // Distance from center on "x" axis.
							new Vector3(0f, 0f, 0f - 0.15f)) // Travel to & from center.
					}))
			}),
			null));
		// End of level.
		
		// Level 8.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Global clusters.
				new SBGameplayObjectClusterModel(new Vector3(0f - 0.2424242f, 0f, 0.4121008f), // 1st, 2nd & 3rd block.
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // Global blocks.
						new SBBlockModel(new Vector3(0.1212121f, 0f, 0f), // 1st right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 1.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f - 0.1212121f, 0f, 0f), // 2nd left block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 0.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f, 0f, 0.15f), // 3rd right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectEllipticalModel(3.5f, // Duration of 1 loop.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									0.1818182f,
									0.15f, // Distance from center on "x" axis.
									new Vector3(0f, 0f, 0f - 0.15f)) // Travel to & from center.
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster. 1st, 2nd and 3rd block.
				new SBGameplayObjectClusterModel(new Vector3(0f + 0.2424242f, 0f, 0.4121008f), // 4th, 5th & 6th block.
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // Global blocks.
						new SBBlockModel(new Vector3(0f + 0.1212121f, 0f, 0f), // 1st right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 1.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f - 0.1212121f, 0f, 0f), // 2nd left block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 0.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f, 0f, 0.15f), // 3rd right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							2.5f, // 250% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectEllipticalModel(3.5f, // Duration of 1 loop.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									0.1818182f,
									0.15f, // Distance from center on "x" axis.
									new Vector3(0f, 0f, 0f - 0.15f)) // Travel to & from center.
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster. 4th, 5th and 6th block.
				new SBGameplayObjectClusterModel(new Vector3(0f + 0.2424242f, 0f, 0.1344357f), // 7th, 8th & 9th block.
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // Global blocks.
						new SBBlockModel(new Vector3(0.1212121f, 0f, 0f), // 1st right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 1.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f - 0.1212121f, 0f, 0f), // 2nd left block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 0.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f, 0f, 0.15f), // 3rd right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							0.5f, // 50%.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectEllipticalModel(3.5f, // Duration of 1 loop.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									0.1818182f,
									0.15f, // Distance from center on "x" axis.
									new Vector3(0f, 0f, 0f - 0.15f)) // Travel to & from center.
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of cluster. 7th, 8th and 9th block.
				new SBGameplayObjectClusterModel(new Vector3(0f - 0.2424242f, 0f, 0.1344357f), // 10th, 11th & 12th block.
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // Global blocks.
						new SBBlockModel(new Vector3(0f + 0.1212121f, 0f, 0f), // 1st right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 1.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f - 0.1212121f, 0f, 0f), // 2nd left block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectTranslationModel(1.75f, 0.5f,
							     0f, false, SBLoopType.AutoReverse,
							     SBEaseType.EaseInOutSine,
							     (-1.0f) * Vector3.up * 0.1515152f, Vector3.up * 0.1515152f)
							})),
						new SBBlockModel(new Vector3(0f, 0f, 0.15f), // 3rd right block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							2.5f, // 250% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{ // Global moving blocks.
								new SBGameplayObjectEllipticalModel(3.5f, // Duration of 1 loop.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									0.1818182f,
									0.15f, // Distance from center on "x" axis.
									new Vector3(0f, 0f, 0f - 0.15f)) // Travel to & from center.
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of cluster. 10th, 11th and 12th block.
			})));
		// End of level.
		
		// Level 9.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			new List<SBGameplayObjectModel>(new SBGameplayObjectModel[] { // Global blocks.
				new SBBlockModel(new Vector3(0f, 0f, 0.2210308f), // Big spinning block in the center.
					new Quaternion(0f, 0f, 0f, 1f),
					new Vector3(2.5f, 2.5f, 2.5f),
					1.5f, // 150% of 1 key.
					SBBonusType.None, // No bonus.
					0, // No HP.
					SBBlockType.Normal, // This block is not bomb or indestructible.
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
					{
						new SBGameplayObjectRotationModel(5f, // Duration.
							0f, 0f, false, SBLoopType.Repeat,
							SBEaseType.Linear,
							Vector3.up, // Rotate on the y-axis.
							Vector3.zero, 0f, 360f)
					}))
			}),
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.2210308f),
					new Quaternion(0f, 0f, 0f, 1f),
					null,
					null,
					new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
					{ // Blocks going around the center on a square path.
						new SBBlockModel(new Vector3(-0.3030303f, 0f, -0.25f), // 1st block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectPathModel(5f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									new Vector3[] {
										new Vector3(0f, 0f, 0f),
										new Vector3(0f, 0f, 0.5f),
										new Vector3(0.6060606f, 0f, 0.5f),
										new Vector3(0.6060606f, 0f, 0f)
									},
									true, false, SBEaseType.EaseInOutSine)
							})),
						new SBBlockModel(new Vector3(-0.3030303f, 0f, 0.25f), // 2nd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectPathModel(5f, // Duration.
									0.25f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									new Vector3[] {
										new Vector3(0f, 0f, -0.5f),
										new Vector3(0f, 0f, 0f),
										new Vector3(0.6060606f, 0f, 0f),
										new Vector3(0.6060606f, 0f, -0.5f)
									},
									true, false, SBEaseType.EaseInOutSine)
							})),
						new SBBlockModel(new Vector3(0.3030303f, 0f, 0.25f), // 3rd block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectPathModel(5f, // Duration.
									0.5f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									new Vector3[] {
										new Vector3(-0.6060606f, 0f, -0.5f),
										new Vector3(-0.6060606f, 0f, 0f),
										new Vector3(0f, 0f, 0f),
										new Vector3(0f, 0f, -0.5f)
									},
									true, false, SBEaseType.EaseInOutSine)
							})),
						new SBBlockModel(new Vector3(0.3030303f, 0f, -0.25f), // 4th block.
							new Quaternion(0f, 0f, 0f, 1f),
							new Vector3(1, 1, 1f),
							1.5f, // 150% of 1 key.
							SBBonusType.None, // No bonus.
							0, // No HP.
							SBBlockType.Normal, // This block is not bomb or indestructible.
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectPathModel(5f, // Duration.
									0.75f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									new Vector3[] {
										new Vector3(-0.6060606f, 0f, 0f),
										new Vector3(-0.6060606f, 0f, 0.5f),
										new Vector3(0f, 0f, 0.5f),
										new Vector3(0f, 0f, 0f)
									},
									true, false, SBEaseType.EaseInOutSine)
							}))
					}),
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			})));
		// End of level.
		
		// Level 10.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1266206f), // Inner square.
					new Quaternion(0f, 0f, -0.08715575f, 0.9961947f), // -10 degrees around the z-axis.
					new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
						new SBGameplayObjectClusterModel(new Vector3(0f, 0f, -2.384186e-08f),
							new Quaternion(0f, 0f, 0f, 1f),
							null,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(6f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.up, // Rotate on the y-axis.
									Vector3.zero, 0f, 360f)
							}),
							new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
							{
								new SBBlockModel(new Vector3(-0.06969697f, 0f, -0.0590909f), // 1st block.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.06969697f, 0f, 0.0590909f), // 2nd block.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0.06969697f, 0f, -0.0590909f), // 3rd block.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0.06969697f, 0f, 0.0590909f), // 4th block.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1f, // 100%.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null)
							}),
							SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}),
					null, // No dynamics.
					null, // No blocks.
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				// End of inner square.
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1266206f), // Outer square.
					new Quaternion(0f, 0f, 0.08715575f, 0.9961947f), // 10 degrees around the z-axis.
					new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
						new SBGameplayObjectClusterModel(new Vector3(0f, 0f, -2.384186e-08f),
							new Quaternion(0f, 0f, 0f, 1f),
							null,
							new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
							{
								new SBGameplayObjectRotationModel(6f, // Duration.
									0f, 0f, false, SBLoopType.Repeat,
									SBEaseType.Linear,
									Vector3.down, // Rotate on the -y-axis.
									Vector3.zero, 0f, 360f)
							}),
							new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
							{
								new SBBlockModel(new Vector3(-0.1939394f, 0f, -0.1833333f), // 1st corner.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1.5f, // 150% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.1939394f, 0f, 0.1833333f), // 2nd corner.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1.5f, // 150% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0.1939394f, 0f, -0.1833333f), // 3rd corner.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1.5f, // 150% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0.1939394f, 0f, 0.1833333f), // 4th corner.
									new Quaternion(0f, 0f, 0f, 1f),
									new Vector3(1, 1, 1f),
									1.5f, // 150% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0.2424242f, 0f, 0f), // Right wall.
									new Quaternion(0f, 0f, 2.160668e-07f, 1f),
									new Vector3(1f, 2f, 2f),
									3f, // 300% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(-0.2424242f, 0f, 0f), // Left wall.
									new Quaternion(0f, 0f, 2.160668e-07f, 1f),
									new Vector3(1f, 2f, 2f),
									3f, // 300% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0f, 0f, 0.2f), // Far wall.
									new Quaternion(1.527824e-07f, 0.7071068f, 1.527823e-07f, 0.7071067f), // 90 degrees around the y-axis.
									new Vector3(1f, 2f, 2f),
									3f, // 300% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null),
								new SBBlockModel(new Vector3(0f, 0f, -0.2f), // Near wall.
									new Quaternion(4.172325e-07f, 0.7071068f, 5.811453e-07f, 0.7071069f), // 90 degrees around the y-axis.
									new Vector3(1f, 2f, 2f),
									3f, // 300% of 1 key.
									SBBonusType.None, // No bonus.
									0, // No HP.
									SBBlockType.Normal, // This block is not bomb or indestructible.
									null)
							}),
							SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}),
					null, // No dynamics.
					null, // No blocks.
					SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				// End of outer square.
			})));
		// End of level.
		
		// Level 11.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(-0.2242424f, 0f, 0.0971847f), // Top-left.
				     	new Quaternion(0f, 0f, 0f, 1f),
				     	null,
				     	new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
				     	{ // Rotating blocks.
				     		new SBGameplayObjectRotationModel(2.8f, // Duration.
				     			// Rotate 180 degrees back & forth.
				     			0f, 0f, false, SBLoopType.AutoReverse,
				     			SBEaseType.EaseInOutSine,
				     			Vector3.up, // Rotate on the y-axis.
				     			Vector3.zero, 0f, 180f)
				     	}),
				     	new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
				     	{
				     		new SBBlockModel(new Vector3(0f - 0.1454546f, 0f, 0f), // 1st block.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								2f, // 200% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null), // Tip of the propeller.
							// End of block.
							new SBBlockModel(new Vector3(0f, 0f, 0f), // 2nd block, center.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								0.3f, // 30% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null), // Propeller center.
							// End of block.
							new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f), // 3rd block.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								2f, // 200% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null) // Tip of the propeller.
				     	}),
				     	SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				     // End of top-left cluster.
				new SBGameplayObjectClusterModel(new Vector3(0f + 0.2242424f, 0f, 0.0971847f), // Top-right.
				     	new Quaternion(0f, 0f, 0f, 1f),
				     	null,
				     	new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
				     	{ // Rotating blocks.
				     		new SBGameplayObjectRotationModel(2.8f, // Duration.
				     			// Rotate 180 degrees back & forth, the other way.
				     			0f, 0f, false, SBLoopType.AutoReverse,
				     			SBEaseType.EaseInOutSine,
				     			// Rotate on the -y-axis.
				     			Vector3.down, Vector3.zero, 0f, 180f)
				     	}),
				     	new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
				     	{
				     		new SBBlockModel(new Vector3(0f - 0.1454546f, 0f, 0f), // 1st block.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								2f, // 200% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null), // Tip of the propeller.
							// End of block.
							new SBBlockModel(new Vector3(0f, 0f, 0f), // 2nd block, center.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								0.3f, // 30% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null), // Propeller center.
							// End of block.
							new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f), // 3rd block.
								new Quaternion(0f, 0f, 0f, 1f),
								new Vector3(1, 1, 1f),
								2f, // 200% of 1 key.
								SBBonusType.None, // No bonus.
								0, // No HP.
								SBBlockType.Normal, // This block is not bomb or indestructible.
								null) // Tip of the propeller.
				     	}),
				     	SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				     // End of top-right cluster.
			}))); // End of clusters.
		
		// Start of "flower" level.
		
		first.LevelModels.Add(new SBLevelModel(8.25f, 10.0f,
			1, // 1 critical object, to win the level.
			0f, // No initial delay.
			null,
			new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] {
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1973147f), // First set.
				    new Quaternion(0f, 0f, 0f, 1f), // No rotation.
				    new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Subclusters.
				    	new SBGameplayObjectClusterModel(new Vector3(0.1818182f, 0f, 0f), // 1st cluster.
				    		new Quaternion(0f, 0f, 0.2249511f, 0.9743701f), // 26 degrees around z-axis.
				    		new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Subclusters.
				    			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), // 1st flower.
				    				new Quaternion(0f, 0f, 0f, 1f),
						     		null,
						     		new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
						     		{ // Global rotating blocks.
						     			new SBGameplayObjectRotationModel(8f, // Duration.
						     				// Rotate in a circle 360 degrees, forward.
						     				0f, 0f, false, SBLoopType.Repeat,
						     				SBEaseType.Linear,
						     				Vector3.up, // Rotate on the y-axis.
						     				Vector3.zero, 0f, 360f),
						     		}),
						     		new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
						     		{
						     			new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f - 0.1242424f), // 1st block.
											new Quaternion(0f, 0f, 0f, 1f), // No rotation
											new Vector3(1, 1, 1f),
											2.5f, // 250% of the key.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f), // 2nd block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f + 0.1242424f), // 3rd block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f - 0.1242424f), // 4th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f), // 5th block, the center of the flower.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // 150% of the key.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f + 0.1242424f), // 6th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f - 0.1242424f), // 7th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f), // 8th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f + 0.1242424f), // 9th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null)
										// End of block.
						     		}),
						     		SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				    		}),
				    		null, // No dynamics.
				    		null, // No blocks.
				    		SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				    	// End of 1st cluster.
				    	new SBGameplayObjectClusterModel(new Vector3(-0.1818182f, 0f, 0f), /* 2nd cluster. */
				    		new Quaternion(0f, 0f, 0.2249511f, 0.9743701f), // 26 degrees around z-axis.
				    		new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[] { // Subclusters.
				    			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), // 2nd flower.
				    				new Quaternion(0f, 0f, 0f, 1f),
						     		null,
						     		new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
						     		{ // Global rotating blocks.
						     			new SBGameplayObjectRotationModel(8f, // Duration.
						     				// Rotate in a circle 360 degrees, forward.
						     				0f, 0f, false, SBLoopType.Repeat,
						     				SBEaseType.Linear,
						     				Vector3.up, // Rotate on the y-axis.
						     				Vector3.zero, 0f, 360f),
						     		}),
						     		new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]
						     		{
						     			new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f - 0.1242424f), // 1st block.
											new Quaternion(0f, 0f, 0f, 1f), // No rotation
											new Vector3(1, 1, 1f),
											1.5f, // 150% of the key.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f), // 2nd block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f - 0.1454545f, 0f, 0f + 0.1242424f), // 3rd block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f - 0.1242424f), // 4th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f), // 5th block, the center of the flower.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											2.5f, // 250% of the key.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(1.444961e-08f, 0f, 0f + 0.1242424f), // 6th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f - 0.1242424f), // 7th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f), // 8th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null),
										// End of block.
										new SBBlockModel(new Vector3(0f + 0.1454546f, 0f, 0f + 0.1242424f), // 9th block.
											new Quaternion(0f, 0f, 0f, 1f),
											new Vector3(1, 1, 1f),
											1.5f, // Same as 1st block.
											SBBonusType.None, // No bonus.
											0, // No HP.
											SBBlockType.Normal, // This block is not bomb or indestructible.
											null)
										// End of block.
						     		}),
						     		SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				    		}),
				    		null, // No dynamics.
				    		null, // No blocks.
				    		SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				    	// End of 2nd cluster.
				    }), // End of 2 clusters.
				    new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]
				    { // Global rotating blocks.
						new SBGameplayObjectRotationModel(8f, // Duration.
				     				// Rotate in a circle 360 degrees, opposite from 2 sub-clusters.
				     				0f, 0f, false, SBLoopType.Repeat,
				     				SBEaseType.Linear,
				     				Vector3.down, // Rotate on the -y-axis.
				     				Vector3.zero, 0f, 360f)}),
				    // No gameobjects in the cluster.
				    null,
						SBEnemyBossType.None, SBBossSubClusterType.None,
						SBLevelBuilderClusterStructureType.None) // End of 1st global cluster.
				}))); // End of level.
		
		// Finish the creation & checking process.
		first.MakeValid();
		
		// Tag each level with the necessary information about tutorials.
		for (int i = 0; i < first.LevelModels.Count; i++)
		{
			// This loop runs after MakeValid and reads Count at that point, so it tags whatever
			// list MakeValid leaves. With the twelve levels added above, i runs from 0 to 11 and
			// matches each level's position. Each pass assigns a new SBLevelTutorialInfoModel and
			// replaces any tutorial model the level already had. The index is stored on the level
			// object itself, so it travels with the level when MiniIntroLevelSet puts the same
			// object into another list.
			first.LevelModels[i].TutorialModel = new SBLevelTutorialInfoModel(SBLevelTutorialSectionInfoType.FirstIntro,
			                                                                  i);
		}
		
		// Each call constructs a new set and new level objects, with nothing cached. Because of
		// this, MiniIntroLevelSet can clear one returned set without affecting another one it
		// builds.
		return first;
	}
	
	// From this set, pull the most recognisable levels to put together a "mini", more optimal intro.
	// 8 levels: 5 from this set and 3 from the 2nd intro set.
	public static SBLevelSetModel MiniIntroLevelSet()
	{
		// This is a full build with tutorial tags. The picks below read this set's list by
		// position only. Adding, removing or reordering levels in IntroductoryLevelSet therefore
		// changes which levels the mini set receives. The largest index read is 10, so this set
		// must keep at least eleven levels, or the List indexer throws
		// ArgumentOutOfRangeException.
		SBLevelSetModel fromIntro = IntroductoryLevelSet();
		// The picks below read indices 0, 3 and 15 from this set, so it must hold at least sixteen
		// levels, or the List indexer throws ArgumentOutOfRangeException. Levels taken from it
		// keep whatever tutorial model that set gave them, because this method never changes them.
		SBLevelSetModel from2ndIntro = SBLevelDataSecondIntroSet.LevelSetData();
		
		// A third build of the intro set supplies the container, so the mini set keeps the same id
		// string and any other set-level values that IntroductoryLevelSet gives. Its twelve
		// levels, with their tutorial tags and the result of its MakeValid, are dropped by the
		// next line.
		SBLevelSetModel miniSet = IntroductoryLevelSet();
		// After Clear, the list holds only the eight levels added below, in the order they are
		// added. Mini set positions 0 to 4 come from the first set's indices 0, 2, 6, 8 and 10,
		// and positions 5 to 7 come from the second set's indices 0, 3 and 15. SBLevelModel is a
		// reference type, since its TutorialModel is assigned through the list indexer. So these
		// entries are the same objects held by fromIntro and from2ndIntro, and neither of those
		// local sets is returned.
		miniSet.LevelModels.Clear(); // Empty it.
		
		// Comfortable to play & teach from #1 intro.
		miniSet.LevelModels.Add(fromIntro.LevelModels[0]);
		// Index 2 is the third level added: two identical clusters of three sliding blocks, placed
		// at z -0.1155562 and 0.3067257. Within each cluster the blocks sit at x 0, 0.3636364 and
		// -0.3636364. Adding each block's position to its translation start and end values gives
		// the same span for all three. The middle block goes from 0.3636 to -0.3636, the right
		// block from 0.3636 + 0 to 0.3636 - 0.7273, and the left block from -0.3636 + 0.7273 to
		// -0.3636. Only the second argument differs (0.5, 1 and 0), which sets them out of step.
		miniSet.LevelModels.Add(fromIntro.LevelModels[2]);
		
		// Good to establish base familiarity when stacking the team.
		miniSet.LevelModels.Add(fromIntro.LevelModels[6]);
		// Index 8 is the ninth level: a block at scale 2.5 spinning on y every 5 s, given as a
		// global block at z 0.2210308. A cluster at the same z holds four blocks on path models.
		// The first block sits at (-0.3030303, -0.25), and its waypoints (0,0), (0,0.5),
		// (0.6060606,0.5), (0.6060606,0) add up to the corners (-0.303,-0.25), (-0.303,0.25),
		// (0.303,0.25), (0.303,-0.25). Each other block's waypoints, added to its own position,
		// give the same four corners. Their second arguments step 0, 0.25, 0.5, 0.75.
		miniSet.LevelModels.Add(fromIntro.LevelModels[8]);
		// Index 10 is the eleventh level: two three-block clusters at x -0.2242424 and +0.2242424,
		// both at z 0.0971847. Each cluster swings 0 to 180° and back over 2.8 s using
		// AutoReverse, the left one on Vector3.up and the right one on Vector3.down, so they turn
		// in opposite directions. The outer blocks sit 0.1454546 from the cluster centre with
		// value 2, and the centre block has value 0.3. Index 11, the flower level, is the last one
		// and is not picked.
		miniSet.LevelModels.Add(fromIntro.LevelModels[10]);
		
		// Try to keep the doughnut level; for mobile users; strategically placed.
		miniSet.LevelModels.Add(from2ndIntro.LevelModels[0]);
		
		// Very cheap #2.
		miniSet.LevelModels.Add(from2ndIntro.LevelModels[3]);
		
		// 2nd hardest block to beat.
		miniSet.LevelModels.Add(from2ndIntro.LevelModels[15]);
		
		// MakeValid runs again on the assembled eight levels. This method does not re-tag them, so
		// a level taken from index 8 of the first set still carries FirstIntro with index 8, even
		// though it sits at position 3 here. The same applies to indices 2, 6 and 10. Only index 0
		// keeps a tag that matches its position in the mini set.
		miniSet.MakeValid();
		
		// Returns eight levels, five from the first intro set and three from the second. Every
		// call rebuilds all source sets from scratch, so a caller that changes the returned set or
		// its levels does not affect later calls.
		return miniSet;
	}
}
