/*
 * Hard-coded builders return level sets and single levels for testing. Each level is an
 * SBLevelModel holding nested clusters, blocks and rotation or translation dynamics.
 * GenericProgressionModel drives the progression sets: it asks GenericLevelProgressionModel for
 * each level number, which picks one of the gimmick builders below (or a BonusTesterLevel for test
 * set 0), and then replaces level 1 with a hand-written circles layout.
 * LineClusterOfBlocksBetweenPoints is the shared helper that spaces cloned blocks along a line for
 * the block-type and bonus check levels. The boss methods all start from BossTestLevelSetModel,
 * and the long-path set starts from SBLevelDataIntroSetsV2.IntroductoryLevelSetV2. The class keeps
 * no fields between calls, and only TestingLevelSetForBlockType puts one level instance into
 * several slots.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds only static builders and no fields, so no call depends on an earlier call.
/// </summary>
public class SBLevelDataTestSets  {

	/// <summary>
	/// Has nothing to set up; every member is static, so callers use the class name and never need
	/// an instance.
	/// </summary>
	public SBLevelDataTestSets() {
	}//Constr

	/// <summary>
	/// Builds a 30-level set in which every slot holds the same check level for blockType. The set
	/// comes from GenericProgressionModel(30, 0) only for its level slots, path transitions and
	/// skybox, and all of its levels are replaced at the end.
	/// </summary>
	public static SBLevelSetModel TestingLevelSetForBlockType(SBBlockType blockType) {
		SBLevelSetModel setModel = GenericProgressionModel(30, 0);

		#region Level1
			SBLevelModel levelModel1 = new SBLevelModel(9.3f, 12f);

			// The float constructor takes hit points, as ColorTestSetGrid shows, so the tested
			// block starts with 0.1.
			SBBlockModel protoblock1 = new SBBlockModel(0.1f);

			// With a count of 1 the helper places a single clone at the midpoint of the two
			// points, which is (0, 0, 0).
			SBGameplayObjectClusterModel cluster1 = LineClusterOfBlocksBetweenPoints(1, new Vector3(-0.35f, 0, 0), new Vector3(0.35f, 0, 0), protoblock1);
			levelModel1.Clusters.Add(cluster1);
			// Only index 0 gets the tested type and sub-type 2; with a one-block row the loop runs
			// once, so the index check only matters if the count above is raised.
			for (int i = 0; i < cluster1.GameplayObjects.Count; i++) {
				if (i == 0) {
					((SBBlockModel)cluster1.GameplayObjects[i]).BlockType = blockType;
					((SBBlockModel)cluster1.GameplayObjects[i]).BlockSubType = 2;
				}//if index
			}//fori


			// Prototype for the two side columns, each block with 5 hit points.
			SBBlockModel protoblock5 = new SBBlockModel(5f);
					
			// Three blocks from z 0.4 to z -0.2 give a step of (0, 0, -0.3), so the left column
			// sits at x -0.4 with z 0.4, 0.1 and -0.2; the next line mirrors it at x 0.4.
			SBGameplayObjectClusterModel cluster5 = LineClusterOfBlocksBetweenPoints(3, new Vector3(-0.4f, 0, 0.4f), new Vector3(-0.4f, 0, -0.2f), protoblock5);
			levelModel1.Clusters.Add(cluster5);
			levelModel1.Clusters.Add(LineClusterOfBlocksBetweenPoints(3, new Vector3(0.4f, 0, 0.4f), new Vector3(0.4f, 0, -0.2f), protoblock5));

			// Unbreakable prototype for a back row of three blocks at z 0.5, with x -0.25, 0 and
			// 0.25.
			SBBlockModel protoblock6 = new SBBlockModel(SBBlockType.Unbreakable);
			levelModel1.Clusters.Add(LineClusterOfBlocksBetweenPoints(3, new Vector3(-0.25f, 0, 0.5f), new Vector3(0.25f, 0, 0.5f), protoblock6));
		#endregion

		// Every slot receives the same levelModel1 reference, so a change made to one level of the
		// returned set shows in all 30.
		for (int i = 0; i < setModel.LevelModels.Count; i++) {
			setModel.LevelModels[i] = levelModel1;
		}//fori

		setModel.SkyboxType = SBSkyboxType.MSS13;

		return setModel;
	}//method	

	/// <summary>
	/// Builds a one-level set with a 10 by 10 grid of blocks whose hit points step by 0.1 along a
	/// row and by 1 between rows, covering 0.01 up to 9.9 in one view.
	/// </summary>
	public static SBLevelSetModel ColorTestSetGrid() {
		SBLevelSetModel levelSetModel = new SBLevelSetModel();

		SBLevelModel levelModel = new SBLevelModel(12, 12);
		// Shifts the whole grid by +0.1 in x and +0.2 in z, so x runs from -0.4 to 0.5 and z from
		// -0.3 to 0.6.
		Vector3 offset = new Vector3(0.1f, 0f, 0.2f);

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				// Row i gives the whole part and column j gives the tenths: i 3, j 7 gives 3.7.
				float blockHP = i + j/10f;
				// Only i 0, j 0 yields exactly 0, which is raised to 0.01 so that no block is
				// built with zero hit points.
				if(blockHP == 0f) blockHP = 0.01f;

				SBBlockModel block = new SBBlockModel(blockHP);
				// For i 3, j 7 the position is (0.7 - 0.5 + 0.1, 0, 0.3 - 0.5 + 0.2) = (0.3, 0,
				// 0).
				block.RelativePosition = new Vector3 (j/10f - 0.5f, 0, i/10f - 0.5f) + offset;

				// Blocks go straight into the level's own object list rather than into a cluster,
				// so no cluster holds them.
				levelModel.GameplayObjects.Add(block);
			}//forj
		}//fori


		levelSetModel.LevelModels.Add(levelModel);

		levelSetModel.SkyboxType = SBSkyboxType.MSS13;

		return levelSetModel;
	}//func

	/// <summary>
	/// Builds a one-level set of four unbreakable blocks in two clusters, used to check how the
	/// ball bounces off them; the 1.5 hit points are passed even though the type is Unbreakable.
	/// </summary>
	public static SBLevelSetModel BallUnbreakableBlockBounceCheckTestSet() {
		SBLevelSetModel model = new SBLevelSetModel();

		// The first cluster is turned a quarter turn about y by the quaternion (0, 0.7071068, 0,
		// 0.7071067), and its two blocks have a third vector with z 6.65. The second cluster is
		// unrotated, and its pair sits mirrored at x ±0.432 with z 7.07 in that vector.
		model.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, -0.2148135f), new Quaternion(0f, 0.7071068f, 0f, 0.7071067f), null, null,
				new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
					new SBBlockModel(new Vector3(-0.2741913f, 0f, -1.236568E-08f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 6.65f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(0.3197645f, 0f, 1.689297E-08f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.4994057f, 1f, 6.65f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
				}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, -0.332486f), new Quaternion(0f, 0f, 0f, 1f), null, null,
				new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
					new SBBlockModel(new Vector3(-0.4319432f, 0f, 0.1176726f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 7.07f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(0.4319432f, 0f, 0.1176726f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 7.07f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
				}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)

		})));


		model.SkyboxType = SBSkyboxType.MSS13;

		return model;
	}//func

	#region Bosslevels
	/// <summary>
	/// Rebuilds the whole boss set on every call and returns only its first level, the joined intro
	/// boss level; the rest of the set is dropped.
	/// </summary>
	public static SBLevelModel BossTestLevelModel() {
		SBLevelSetModel setModel = BossTestLevelSetModel();
		return setModel.LevelModels[0];
	}//func

	/// <summary>
	/// Builds a one-level set. Two boss layouts are written out as nested clusters, joined into a
	/// single level by the three-argument SBLevelModel constructor, and then MakeValid runs on the
	/// finished set.
	/// </summary>
	public static SBLevelSetModel BossTestLevelSetModel() {

		SBLevelSetModel result = new SBLevelSetModel();
		result.LevelBuilderIdString = "BossSet1";
		// This set uses skybox MSS16, while every other set built here uses MSS13.
		result.SkyboxType = SBSkyboxType.MSS16;

		// First layout: one root cluster flagged IntroBoss and WaitingBossBlocks holds three
		// sub-clusters. The one at x 0.26 spins about y from 0 to 360. The two at x ±0.377 carry
		// their own rotation about -z, with start vectors (90, 90, 0) and (90, 270, 0), plus an
		// inner cluster spinning about x. Each of these side clusters holds one BossOwned block
		// whose integer argument is 2.
		SBLevelModel model = new SBLevelModel(9.3f, 12, 1, 0f, null, new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
			new SBGameplayObjectClusterModel(new Vector3(0, 0, 0), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
				new SBGameplayObjectClusterModel(new Vector3(0.2606061f, 0, -0.165f), new Quaternion(0f, 0f, 0f, 1f), null,
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
						new SBGameplayObjectRotationModel(4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear,0, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
					}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0f, 0f, 0.057f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.07272728f, 0f, -0.045f), new Quaternion(0f, 0.3826833f, 0f, -0.9238796f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.07272728f, 0f, -0.045f), new Quaternion(0f, 0.3826833f, 0f, -0.9238796f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.3769697f, 0f, 0.027f), new Quaternion(0.5f, 0.5f, -0.5000001f, 0.4999999f), new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null,
						new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear,0, SBEaseType.Linear, 0f, new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
						}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0f, 0.1212121f, 0f), new Quaternion(0f, 0f, 0.7071066f, -0.7071069f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, -0.1212121f, 0f), new Quaternion(0f, 0f, 0.7071068f, 0.7071067f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.2218182f, 0f, 0f), new Quaternion(1.490116E-08f, 0f, 0f, 1f), new Vector3(0.3999994f, 0.7999983f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
					new SBGameplayObjectRotationModel(4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, -1f), new Vector3(90f, 90f, 0f), 0f, 360f)
				}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
					new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(2.549993f, 0.3999984f, 1f), 1.13f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.1260607f, -0.1163636f, 0f), new Quaternion(2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3(0.3999991f, 0.3999984f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.1139392f, 0.110303f, 0f), new Quaternion(2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3(0.3999991f, 0.3999984f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.3769697f, 0f, 0.274f), new Quaternion(-0.5000002f, 0.4999999f, -0.4999999f, -0.5000001f), new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null,
						new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear,0, SBEaseType.Linear, 0f, new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
						}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0f, 0.1212121f, 0f), new Quaternion(0f, 0f, 0.7071066f, -0.7071069f), new Vector3(0.7000003f, 0.8999994f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, -0.1212121f, 0f), new Quaternion(0f, 0f, 0.7071068f, 0.7071067f), new Vector3(0.7000003f, 0.8999994f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.2218182f, 0f, 0f), new Quaternion(1.490116E-08f, 0f, 0f, 1f), new Vector3(0.3999997f, 0.7999977f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
					new SBGameplayObjectRotationModel(4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, -1f), new Vector3(90f, 270f, 0f), 0f, 360f)
				}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
					new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(2.549994f, 0.3999983f, 1f), 1.13f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.1260607f, -0.1163636f, 0f), new Quaternion(2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3(0.3999993f, 0.3999983f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.1139392f, 0.110303f, 0f), new Quaternion(2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3(0.3999993f, 0.3999983f, 0.4000002f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}), null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None)
		}));

		// Second layout, rooted at z 0.5 and flagged IntroBoss only. It has two arms with mirrored
		// rotations that move with AutoReverse, EaseInOutSine translations whose x offsets are
		// -0.0218 and +0.0218. A centred cluster of seven blocks spins about y. Each arm again
		// holds one BossOwned block whose integer argument is 2.
		SBLevelModel model2 = new SBLevelModel(9.3f, 12, 1, 0f, null, new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
			new SBGameplayObjectClusterModel(new Vector3(0, 0, 0.5f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
				new SBGameplayObjectClusterModel(new Vector3(0f, 0.188172f, 0f), new Quaternion(-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, 
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
						new SBGameplayObjectTranslationModel(0.65f,0f,0f,false,SBLoopType.AutoReverse,SBEaseType.EaseInOutSine,0,SBEaseType.Linear,0f,new Vector3(0f,0f,0f),new Vector3(-0.02181818f, 0.011828f, 0f))
					}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0.2801063f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(2.549991f, 0.3999978f, 1f), 1.13f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.4623656f, 0f, 0f), new Quaternion(0, 0, 0f, 1f), new Vector3(0.3999988f, 0.3999978f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.4623656f, 0f, -0.07211176f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.3999988f, 0.3999978f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
							new SBBlockModel(new Vector3(0.147401f, 0.08064486f, 0.02522055f), new Quaternion(-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3(0.3999991f, 0.7999973f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, 
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
						new SBGameplayObjectRotationModel(3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
					}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(-7.050224E-09f, 0f, 0.125f), new Quaternion(0f, 0.7071037f, 0f, -0.7071098f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1261019f, 0f, 0.07793622f), new Quaternion(0f, 0.9438823f, 0f, -0.330282f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1572464f, 0f, -0.02781514f), new Quaternion(0f, 0.9937122f, 0f, 0.1119641f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.0699812f, 0f, -0.1126211f), new Quaternion(0f, 0.8467243f, 0f, 0.532032f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.06998127f, 0f, -0.1126211f), new Quaternion(0f, 0.532032f, 0f, 0.8467243f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1572464f, 0f, -0.02781511f), new Quaternion(0f, 0.1119642f, 0f, 0.9937122f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1261019f, 0f, 0.07793622f), new Quaternion(0f, 0.3302771f, 0f, -0.943884f), new Vector3(0.6999999f, 0.9f, 0.6999999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0f, 0.188172f, 0f), new Quaternion(0f, -0.10207f, 0f, -0.9947772f), null, 
					new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
						new SBGameplayObjectTranslationModel(0.65f,0f,0f,false,SBLoopType.AutoReverse,SBEaseType.EaseInOutSine,0,SBEaseType.Linear,0f,new Vector3(0f,0f,0f),new Vector3(0.02181818f, 0.011828f, 0f))
					}), new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0.2801063f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(2.550003f, 0.4f, 1f), 1.13f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.4623656f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.4000007f, 0.4f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.4623656f, 0f, -0.07211176f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.4000007f, 0.4f, 0.4000007f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
							new SBBlockModel(new Vector3(0.1474009f, -0.0806451f, 0.02522045f), new Quaternion(0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3(0.4000005f, 0.8f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}), null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
		}));
		
		// Only the joined level is added, with model2 passed first and model second; neither
		// layout is added to the set on its own.
		result.LevelModels.Add(new SBLevelModel(model2, model, SBEnemyBossType.IntroBoss));

		// MakeValid runs after the level is added, so it sees the complete set just before it is
		// returned.
		result.MakeValid();

		return result;
	}//func

	/// <summary>
	/// Takes the boss set and, on its first level, marks both top-level clusters as IntroBoss and
	/// resizes the level to 8.25 by 10.
	/// </summary>
	public static SBLevelSetModel IntroBossTestLevelSet() {
		SBLevelSetModel bossTestLevelSet = BossTestLevelSetModel();

		// Boss types are written only when the list is non-null and holds exactly two top-level
		// clusters; a null list or any other count logs a warning and leaves them as built.
		if (bossTestLevelSet.LevelModels[0].Clusters != null && bossTestLevelSet.LevelModels[0].Clusters.Count == 2) {
			bossTestLevelSet.LevelModels[0].Clusters[0].BossType = SBEnemyBossType.IntroBoss;
			bossTestLevelSet.LevelModels[0].Clusters[1].BossType = SBEnemyBossType.IntroBoss;
		} else {
			Debug.LogWarning("Cluster count not 2");
		}


		// Width and Depth are overwritten in every case, including after the warning.
		bossTestLevelSet.LevelModels[0].Width = 8.25f;
		bossTestLevelSet.LevelModels[0].Depth = 10f;
		return bossTestLevelSet;
	}//func
	#endregion


	#region Progs
	/// <summary>
	/// With id 1, GenericLevelProgressionModel skips the bonus branch, so levels 2 to 30 follow its
	/// level-number cases and level 1 is the circles overwrite.
	/// </summary>
	public static SBLevelSetModel TestSetUno() {
		return GenericProgressionModel(30, 1);
	}//func

	/// <summary>
	/// Id 0 makes every generated level a BonusTesterLevel, but level 1 is still replaced by the
	/// circles layout inside GenericProgressionModel.
	/// </summary>
	public static SBLevelSetModel TestSetBonuses() {
		return GenericProgressionModel(30, 0);
	}//func

	#region Generic
	/// <summary>
	/// Builds numberOfLevels levels through GenericLevelProgressionModel, adds one static path
	/// transition per level, then replaces level 1 with a hand-built circles layout. numberOfLevels
	/// must be at least 1: with 0 the list stays empty and the write to index 0 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static SBLevelSetModel GenericProgressionModel(int numberOfLevels, int testSetId) {
		SBLevelSetModel setModel = new SBLevelSetModel();
		setModel.SkyboxType = SBSkyboxType.MSS13;

		// Left false, so the loop starts at 0 and level numbers run from 1 to numberOfLevels. If
		// set to true, level 1 and its transition would be skipped, and the write to index 0 below
		// would replace level 2 instead.
		bool skipStartingLevel = false;
		for (int i = skipStartingLevel ? 1 : 0; i < numberOfLevels; i++) {
			SBLevelModel model = GenericLevelProgressionModel(i + 1, testSetId);
			setModel.LevelModels.Add(model);
			// Level numbers are 1-based while transitions use the 0-based index, so level 5 is
			// paired with TransitionModelForValue(4).
			setModel.LevelPathTransitions.Add(SBLevelPathStaticTransitionModel.TransitionModelForValue(i));
		}//fori num levels

		
		#region Overwrite Level 1 with Big Circles
		// The root cluster at z 0.187 holds five cross-shaped groups: four at x ±0.244, z ±0.2 and
		// one at the centre. Each group is an outer cluster spinning about ±y around an inner
		// cluster, turned 45 degrees about y, that spins about ±x. Every inner cluster has a
		// Detonation block with 4 hit points at its centre and six blocks offset along ±x, ±y and
		// ±z.
		SBLevelModel circlesOverwrite = new SBLevelModel(9f, 11f, 1, 0f, null, new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1872727f), new Quaternion(0f, 0f, 0f, 1f), 
				new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
					new SBGameplayObjectClusterModel(new Vector3(-0.2444444f, 0f, -0.2f), new Quaternion(0f, 0f, 0f, 1f), 
						new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
							new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
								new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
									new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
								}),
								new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
									new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
									new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null)
								}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,0f,0f), 0f, 360f)
						}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2444444f, 0f, -0.2f), new Quaternion(0f, 0f, 0f, 1f), 
						new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
							new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
								new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
									new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(-1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
								}),
								new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
									new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
									new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
								}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,-1f,0f),new Vector3(0f,0f,0f), 0f, 360f)
						}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.2444444f, 0f, 0.2f), new Quaternion(0f, 0f, 0f, 1f), 
						new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
							new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
								new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
									new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
								}),
								new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
									new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
									new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
								}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,-1f,0f),new Vector3(0f,0f,0f), 0f, 360f)
						}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2444444f, 0f, 0.2f), new Quaternion(0f, 0f, 0f, 1f), 
						new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
							new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
								new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
									new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(-1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
								}),
								new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
									new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
									new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.GiantBall, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
								}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,0f,0f), 0f, 360f)
						}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f),
						new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
							new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
								new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
									new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
								}),
								new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
									new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 2, SBBlockType.Detonation, null),
									new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
								}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,45f,0f), 0f, 360f)
						}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
					new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,0f,0f), 0f, 360f)
				}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			new SBGameplayObjectClusterModel(new Vector3(-0.2811111f, 0f, -0.3118182f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), 
				new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
						new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
						}),
						new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 2, SBBlockType.Detonation, null),
							new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
					new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,45f,0f), 0f, 360f)
				}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			new SBGameplayObjectClusterModel(new Vector3(0.2811111f, 0f, -0.3118182f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f),
				new List<SBGameplayObjectClusterModel>(new SBGameplayObjectClusterModel[]{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null,
						new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
							new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(1f,0f,0f),new Vector3(0f,45f,0f), 0f, 360f)
						}),
						new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{
							new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 4f, SBBonusType.None, 2, SBBlockType.Detonation, null),
							new SBBlockModel(new Vector3(0f, 0f, -0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, 0f, 0.09999986f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1222222f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, -0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0f, 0.1222222f, 0f), new Quaternion(0f, 0f, 0f, 1f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}), SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}), new List<SBGameplayObjectDynamicModel>(new SBGameplayObjectDynamicModel[]{
					new SBGameplayObjectRotationModel(8f,0f,0f,false,SBLoopType.Repeat,SBEaseType.Linear,4,SBEaseType.EaseInOutSine,0f,new Vector3(0f,1f,0f),new Vector3(0f,45f,0f), 0f, 360f)
				}), null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
		}));
		
		// Besides the root, the level holds two more groups at x ±0.281, z -0.312. Their blocks,
		// like the centre group's, have 3 hit points, while the corner groups use 2. Only two
		// blocks carry bonuses: DestructoBall on the +y block of the first corner and GiantBall on
		// the -y block of the fourth. This replaces whatever was built for level 1, for every
		// testSetId.
		setModel.LevelModels[0] = circlesOverwrite;

		#endregion

		return setModel;
	}//func
	
	/// <summary>
	/// Picks a layout by level number and testSetId, then sets the starting ball count unless the
	/// chosen branch already did. The first matching branch wins, so testSetId 0 overrides every
	/// level-number case.
	/// </summary>
	public static SBLevelModel GenericLevelProgressionModel(int levelNum, int testSetId) {
		SBLevelModel levelModel = null;

		bool startedWithDisplayLevel = false;
		bool fromBonusSet = testSetId == 0;

		if(fromBonusSet) {
			// Casts levelNum + 1 to SBBonusType, so each level tests one bonus value: level 1 uses
			// value 2 and level 10 uses value 11. A number with no defined enum member still casts
			// without error.
			levelModel = BonusTesterLevel((SBBonusType)(levelNum + 1));

			levelModel.StartingNumberOfBalls = 1;
			startedWithDisplayLevel = true;
		}

		else if(levelNum == 1 && testSetId == 3) {
			// Test set 3 starts with an empty level built with 9.3 and 12.
			levelModel = new SBLevelModel(9.3f, 12f);
		}

		
		else if(levelNum == 1 && testSetId != 2) {
			// Level 1 for any id other than 2 or 3 (id 0 is caught above) is a one-block wave
			// grid, and that single block gets 0.1 hit points.
			levelModel = SimpleRotatingWaveGrid(levelNum);
		}

		else if(levelNum == 2) {
			levelModel = SimpleLeftRightInterchange();
		}

		else if(levelNum == 3 || (levelNum == 1 && testSetId == 2)) {
			// Level 3 for every non-bonus id, and level 1 for test set 2.
			levelModel = CircularWithMiddleBob();
		}

		else if(levelNum == 4) {
			levelModel = CirclesInCirclesEasy();
		}

		else if(levelNum == 5) {
			levelModel = SimpleLeftRightInterchange2();
		}

		else if(levelNum == 7) {
			// Level 7 uses the circles layout with the eight-block ring and fixes one starting
			// ball, skipping the formula below.
			levelModel = CirclesInCircles();
			levelModel.StartingNumberOfBalls = 1;
			startedWithDisplayLevel = true;
		}

		else {	//All the rest of the levels
			// Level 6 and levels above 7 land here, so their grids hold levelNum blocks, capped at
			// 30.
			levelModel = SimpleRotatingWaveGrid(levelNum);
		}

		// Bonus levels and level 7 keep the one ball already set.
		if (!startedWithDisplayLevel) {
			if(levelNum <= 1) {//if first level
				levelModel.StartingNumberOfBalls = 0;
			} else {
				// Integer division adds a ball every five levels: level 2 gets 1, level 5 gets 2,
				// level 14 gets 3 and level 30 gets 7.
				levelModel.StartingNumberOfBalls = 1 + levelNum/5;
			}//starting balls
		}//if not started with display level

		return levelModel;
	}//func	
	#endregion Generic
	#endregion

	#region Current Test Level
	/// <summary>
	/// Returns an empty level built with 9.3 and 12, with no clusters or blocks added.
	/// </summary>
	public static SBLevelModel CurrentTestLevelModel() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		return levelModel;
	}//func
	#endregion
	#region Timer test
	/// <summary>
	/// Builds five blocks in a column inside one cluster at the origin, each with its own
	/// translation whose repeat delay grows by 0.167 per row.
	/// </summary>
	public static SBLevelModel SimpleTimeTest() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		SBGameplayObjectClusterModel cluster = new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f));
		levelModel.Clusters.Add(cluster);

		for (int i = 0; i < 5; i++) {
			
			// Rows sit at z 0.25, 0.125, 0, -0.125 and -0.25.
			SBBlockModel block = new SBBlockModel(0f, 0f, 0.25f - 0.125f*i);
			block.Hitpoints = 0.1f;

			// Even rows use +0.25 and odd rows -0.25 as the first vector's x, so neighbouring rows
			// get mirrored offsets.
			int direction = i % 2 == 0 ? 1 : -1;

			SBGameplayObjectTranslationModel translationModel = new SBGameplayObjectTranslationModel(new Vector3(0.25f*direction, 0f, 0f), new Vector3(0f, 0f, 0f), 1.5f);
			// Delays are staggered: row 0 waits 0 and row 4 waits 0.668.
			translationModel.RepeatDelay = 0.167f*i;
			translationModel.EaseType = SBEaseType.Linear;
			block.Dynamics.Add(translationModel);

			cluster.GameplayObjects.Add(block);
		}//fori

		return levelModel;
	}//func
	#endregion
	#region Block Functions
	/// <summary>
	/// Spreads blocksNum clones of baseBlockModel evenly from startRelPos to endRelPos, both ends
	/// included, inside a new cluster at the origin. A count of 0 logs a warning and returns null,
	/// which the caller has to handle. A negative count skips the loop and returns an empty
	/// cluster.
	/// </summary>
	public static SBGameplayObjectClusterModel LineClusterOfBlocksBetweenPoints(int blocksNum, Vector3 startRelPos, Vector3 endRelPos, SBBlockModel baseBlockModel) {
		if (blocksNum == 0) {
			SFDebug.LogWarning("blockNum = 0");
			return null;
		}//if null

		SBGameplayObjectClusterModel retVal = new SBGameplayObjectClusterModel(Vector3.zero);

		if (blocksNum == 1) {
			// Each block is a clone, so baseBlockModel itself is never placed in the cluster and
			// can be reused for further rows.
			SBBlockModel block = baseBlockModel.Clone();
			// A single block goes to the midpoint; this branch also avoids dividing by blocksNum -
			// 1, which would be 0.
			block.RelativePosition = (startRelPos + endRelPos)/2f;
			retVal.GameplayObjects.Add(block);
		}//if 1 block

		else {
			// For 3 blocks from (-0.4, 0, 0.4) to (-0.4, 0, -0.2), the step is (0, 0, -0.6)/2 =
			// (0, 0, -0.3).
			Vector3 stepVector = (endRelPos - startRelPos)/(blocksNum - 1);

			for (int i = 0; i < blocksNum; i++) {
				SBBlockModel block = baseBlockModel.Clone();
				block.RelativePosition = startRelPos + i*stepVector;

				retVal.GameplayObjects.Add(block);
			}//fori
		}//if more than one block

		return retVal;
	}//func
	#endregion

	#region "Gimmick" Level Functions
	/// <summary>
	/// Lays out one row of blocks with 0.1 hit points, one block per bonus type, framed by the same
	/// side columns and unbreakable back row as the block-type check level. At least one bonus type
	/// is needed: with none, the row helper returns null, null is added to Clusters, and reading
	/// its GameplayObjects throws NullReferenceException.
	/// </summary>
	public static SBLevelModel BonusTesterLevel(params SBBonusType[] bonusTypes) {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		SBBlockModel protoblock1 = new SBBlockModel(0.1f);
		SBGameplayObjectClusterModel cluster1 = LineClusterOfBlocksBetweenPoints(bonusTypes.Length, new Vector3(-0.35f, 0, 0), new Vector3(0.35f, 0, 0), protoblock1);
		levelModel.Clusters.Add(cluster1);
		// The row holds exactly bonusTypes.Length blocks, so index i is always valid in
		// bonusTypes; with two types, the blocks at x -0.35 and 0.35 get them in argument order.
		for (int i = 0; i < cluster1.GameplayObjects.Count; i++) {
			((SBBlockModel)cluster1.GameplayObjects[i]).BonusType = bonusTypes[i];
		}//fori


		SBBlockModel protoblock2 = new SBBlockModel(5f);

		SBGameplayObjectClusterModel cluster2 = LineClusterOfBlocksBetweenPoints(3, new Vector3(-0.4f, 0, 0.4f), new Vector3(-0.4f, 0, -0.2f), protoblock2);
		levelModel.Clusters.Add(cluster2);
		levelModel.Clusters.Add(LineClusterOfBlocksBetweenPoints(3, new Vector3(0.4f, 0, 0.4f), new Vector3(0.4f, 0, -0.2f), protoblock2));

		SBBlockModel protoblock3 = new SBBlockModel(SBBlockType.Unbreakable);
		levelModel.Clusters.Add(LineClusterOfBlocksBetweenPoints(3, new Vector3(-0.25f, 0, 0.5f), new Vector3(0.25f, 0, 0.5f), protoblock3));



		return levelModel;
	}//func

	/// <summary>
	/// Places numBlocks blocks 0.3 apart in x, starting at x -0.3 and z -0.1, directly in the
	/// level's object list.
	/// </summary>
	public static SBLevelModel SimpleLineOfBlocks(int numBlocks, params float[] hitpoints) {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		for (int i = 0; i < numBlocks; i++) {
			SBBlockModel block = new SBBlockModel(-0.3f + i*0.3f, 0f, -0.1f);

			// Missing entries fall back to the first value: 4 blocks with hitpoints {1, 2} get 1,
			// 2, 1, 1. Any call with numBlocks above 0 needs at least one value, or hitpoints[0]
			// throws IndexOutOfRangeException.
			block.Hitpoints = (i < hitpoints.Length) ? hitpoints[i] : hitpoints[0];

			levelModel.GameplayObjects.Add(block);
		}//fori

		return levelModel;
	}//func

	/// <summary>
	/// Places three blocks at x -0.3, 0 and 0.3: the first has 8 hit points, the second is
	/// unbreakable, and the third carries BallBarrier with 0.1 hit points.
	/// </summary>
	public static SBLevelModel SimpleBlockTest() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);
		
		for (int i = 0; i < 3; i++) {
			SBBlockModel block = new SBBlockModel(-0.3f + i*0.3f, 0f, -0.1f);
			if(i == 2) {
				block.BonusType = SBBonusType.BallBarrier;
				block.Hitpoints = 0.1f;
			} else if(i == 1) {
				block.BlockType = SBBlockType.Unbreakable;
			} else {
				block.Hitpoints = 8f;
			}
			
			levelModel.GameplayObjects.Add(block);
		}//fori
		
		return levelModel;
	}//func

	/// <summary>
	/// Builds four concentric rings through AddEllipseClusterOfBlocks, each spinning opposite to
	/// its neighbour, then moves them all under one parent cluster.
	/// </summary>
	public static SBLevelModel CirclesInCircles() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 13f);

		// Ring sizes are multiples of this unit's x and z, so they scale with the level's block
		// spacing instead of fixed distances.
		Vector3 blockSpacingUnit = levelModel.BlockSpacingUnit();

		Vector3 offset = new Vector3(0f, 0f, 0.1f);
		SBBlockModel prototypeBlock = null;
		SBGameplayObjectClusterModel ellipse = null;

		prototypeBlock = new SBBlockModel(SBBlockType.Unbreakable);
		// Outer ring: 4 unbreakable blocks at 4.5 units.
		ellipse = levelModel.AddEllipseClusterOfBlocks(4, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*4.5f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(45f, Vector3.up));

		prototypeBlock = new SBBlockModel(2f);
		// Second ring: 8 blocks with 2 hit points at 3.3 units, spinning at -45 against the outer
		// ring's 45.
		ellipse = levelModel.AddEllipseClusterOfBlocks(8, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*3.3f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(-45f, Vector3.up));

		prototypeBlock = new SBBlockModel(3f);
		// Third ring: 4 blocks with 3 hit points at 2 units.
		ellipse = levelModel.AddEllipseClusterOfBlocks(4, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*2f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(45f, Vector3.up));

		prototypeBlock = new SBBlockModel(1f);
		prototypeBlock.BonusType = SBBonusType.DestructoBall;

		// Inner ring: 2 DestructoBall blocks with 1 hit point at 0.7 units.
		ellipse = levelModel.AddEllipseClusterOfBlocks(2, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*0.7f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(-45f, Vector3.up));

		// mainCluster carries the offset itself, so each ring's RelativePosition is zeroed as it
		// is moved under mainCluster.
		SBGameplayObjectClusterModel mainCluster = new SBGameplayObjectClusterModel(offset);
		// The loop only reads levelModel.Clusters. Clear runs after it, because changing a List
		// during a foreach over it throws InvalidOperationException.
		foreach (SBGameplayObjectClusterModel cluster in levelModel.Clusters) {
			cluster.RelativePosition = Vector3.zero;
			mainCluster.SubClusters.Add(cluster);
		}//foreach


		// On top of each ring's spin about up, mainCluster gets its own rotation about
		// Vector3.forward, bounded by -15 and 15.
		mainCluster.Dynamics.Add(new SBGameplayObjectRotationModel(2f, Vector3.forward, -15f, 15f));

		// After Clear, mainCluster is the level's only top-level cluster, and the rings exist only
		// as its sub-clusters.
		levelModel.Clusters.Clear();
		levelModel.Clusters.Add(mainCluster);


		return levelModel;
	}//func

	/// <summary>
	/// Builds the same structure as CirclesInCircles with fewer blocks per ring: 2, 4, 2 and 1.
	/// </summary>
	public static SBLevelModel CirclesInCirclesEasy() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 13f);
		
		Vector3 blockSpacingUnit = levelModel.BlockSpacingUnit();
		
		Vector3 offset = new Vector3(0f, 0f, 0.1f);
		SBBlockModel prototypeBlock = null;
		SBGameplayObjectClusterModel ellipse = null;
		
		//Ring1

		prototypeBlock = new SBBlockModel(SBBlockType.Unbreakable);
		ellipse = levelModel.AddEllipseClusterOfBlocks(2, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*4.5f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(45f, Vector3.up));

		//Ring2

		prototypeBlock = new SBBlockModel(2f);
		ellipse = levelModel.AddEllipseClusterOfBlocks(4, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*3.3f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(-45f, Vector3.up));

		//Ring3
		
		prototypeBlock = new SBBlockModel(1f);

		// Ring3 passes 90 where the other rings pass 0 as the first of the two trailing floats.
		ellipse = levelModel.AddEllipseClusterOfBlocks(2, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*2f, true, 90f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(45f, Vector3.up));

		//Ring4

		prototypeBlock = new SBBlockModel(2f);
		// The single inner block has 2 hit points and DestructoBall, and it spins at -180 instead
		// of ±45.
		prototypeBlock.BonusType = SBBonusType.DestructoBall;
		
		ellipse = levelModel.AddEllipseClusterOfBlocks(1, prototypeBlock, offset, new Vector2(blockSpacingUnit.x, blockSpacingUnit.z)*0.7f, true, 0f, 0f);
		ellipse.Dynamics.Add(new SBGameplayObjectRotationModel(-180f, Vector3.up));
		
		SBGameplayObjectClusterModel mainCluster = new SBGameplayObjectClusterModel(offset);
		// The rings are moved under mainCluster with zeroed positions, and the level's list is
		// cleared after the loop for the same reason as in CirclesInCircles.
		foreach (SBGameplayObjectClusterModel cluster in levelModel.Clusters) {
			cluster.RelativePosition = Vector3.zero;
			mainCluster.SubClusters.Add(cluster);
		}//foreach
		
		
		mainCluster.Dynamics.Add(new SBGameplayObjectRotationModel(2f, Vector3.forward, -15f, 15f));
		
		levelModel.Clusters.Clear();
		levelModel.Clusters.Add(mainCluster);
		
		
		return levelModel;
	}//func
		
		
	/// <summary>
	/// Builds five blocks in a column from z 0.25 to -0.25, each translating between x -0.25 and
	/// 0.25 with 2 as the third argument.
	/// </summary>
	public static SBLevelModel SimpleLeftRightInterchange() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		SBGameplayObjectClusterModel mainCluster = new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f));
		levelModel.Clusters.Add(mainCluster);
		
		for (int i = 0; i < 5; i++) {
			
			SBBlockModel block = new SBBlockModel(0f, 0f, 0.25f - 0.125f*i);
			SBGameplayObjectTranslationModel translationModel = new SBGameplayObjectTranslationModel(new Vector3(0.25f *-1, 0f, 0f), new Vector3(0.25f *1, 0f, 0f), 2f);
			
			// Even rows start at PeriodPercentageStart 1 with 2 hit points, while odd rows keep
			// the model's default start and get 1 hit point.
			if(i % 2 == 0) {
				translationModel.PeriodPercentageStart = 1f;
				block.Hitpoints = 2f;
			} else {
				block.Hitpoints = 1f;
			}

			block.Dynamics.Add(translationModel);

			// Row 4, an even row, adds DestructoBall on top of its 2 hit points.
			if(i == 4) {
				block.BonusType = SBBonusType.DestructoBall;
			}//if last index

			mainCluster.GameplayObjects.Add(block);
		}//fori


		return levelModel;
	}//func

	/// <summary>
	/// Builds seven rows from z 0.45 down to -0.3 with the same sideways translation as
	/// SimpleLeftRightInterchange, but here odd rows are unbreakable and start at
	/// PeriodPercentageStart 1.
	/// </summary>
	public static SBLevelModel SimpleLeftRightInterchange2() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 13f);
		
		SBGameplayObjectClusterModel mainCluster = new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f));
		levelModel.Clusters.Add(mainCluster);
		
		for (int i = 0; i < 7; i++) {
			
			SBBlockModel block = new SBBlockModel(0f, 0f, 0.45f - 0.125f*i);
			SBGameplayObjectTranslationModel translationModel = new SBGameplayObjectTranslationModel(new Vector3(0.25f *-1, 0f, 0f), new Vector3(0.25f *1, 0f, 0f), 2f);
			
			if(i % 2 == 1) {
				translationModel.PeriodPercentageStart = 1f;
				block.BlockType = SBBlockType.Unbreakable;
			} else {
				// Even rows get (i + 1)/2 hit points: 0.5, 1.5, 2.5 and 3.5 for rows 0, 2, 4 and
				// 6.
				block.Hitpoints = (i + 1f)/2f;
			}
			
			block.Dynamics.Add(translationModel);
			
			// Row 2 carries DestructoBall along with its 1.5 hit points.
			if(i == 2) {
				block.BonusType = SBBonusType.DestructoBall;
			}//if index
			
			mainCluster.GameplayObjects.Add(block);
		}//fori
		
		
		return levelModel;
	}//func

	/// <summary>
	/// Builds four plain blocks on a cross inside a cluster that rotates at 45 about up, plus one
	/// DestructoBall block outside that cluster with a translation of 0.2 along y.
	/// </summary>
	public static SBLevelModel CircularWithMiddleBob() {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);
		
		SBGameplayObjectClusterModel mainCluster = new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f));
		levelModel.Clusters.Add(mainCluster);

		mainCluster.Dynamics.Add(new SBGameplayObjectRotationModel(45f, Vector3.up));
		
		Vector3 blockSpacingUnit = levelModel.BlockSpacingUnit();
		// Two block-spacing units: indices 0 to 3 place blocks at -x, +x, +z and -z, each 2 units
		// of the spacing's matching axis from the centre.
		float radius = 2f;
		for (int i = 0; i < 4; i++) {

			Vector3 offset;
			if(i == 0) {
				offset = new Vector3(-radius*blockSpacingUnit.x, 0f, 0f);
			} else if(i == 1) {
				offset = new Vector3(radius*blockSpacingUnit.x, 0f, 0f);
			} else if(i == 2) {
				offset = new Vector3(0f, 0f, radius*blockSpacingUnit.z);
			} else {
				offset = new Vector3(0f, 0f, -radius*blockSpacingUnit.z);
			}//i index

			SBBlockModel block = new SBBlockModel(offset);

			mainCluster.GameplayObjects.Add(block);
		}//fori


		SBBlockModel bob = new SBBlockModel(SBBonusType.DestructoBall);
		bob.Dynamics.Add(new SBGameplayObjectTranslationModel(new Vector3(0f, 0.2f, 0f), 2f));
		// The bob goes into the level's own list rather than into mainCluster, so mainCluster's
		// rotation dynamic is not attached to it.
		levelModel.GameplayObjects.Add(bob);

		return levelModel;
	}//func

	/// <summary>
	/// Fills a grid of up to 5 rows by 6 columns, row by row, stopping after numBlocksToCreate
	/// blocks, inside one cluster that rotates at 15 about up. Each block bobs by 0.05 along y,
	/// with a phase set by its column and row.
	/// </summary>
	public static SBLevelModel SimpleRotatingWaveGrid(int numBlocksToCreate) {
		SBLevelModel levelModel = new SBLevelModel(9.3f, 12f);

		SBGameplayObjectClusterModel cluster = new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.07f));
		cluster.Dynamics.Add(new SBGameplayObjectRotationModel(15f, Vector3.up));
		levelModel.Clusters.Add(cluster);

		int blocksNum = 0;
		for (int ii = 0; ii < 5; ii++) {
			for (int jj = 0; jj < 6; jj++) {
				// break leaves only the inner loop; each remaining row then breaks at once, and
				// counts above 30 still yield 30 blocks.
				if(blocksNum >= numBlocksToCreate) break;

				// Columns run from x -0.375 to 0.375 in steps of 0.15, and rows from z -0.3 to
				// 0.18 in steps of 0.12.
				SBBlockModel block = new SBBlockModel(-0.375f + 0.15f*jj, 0f, -0.3f + ii*0.12f);
				// 2 + blocksNum/5 grows with each block and is clamped between 2 and 5; block 10,
				// for example, gets 4 hit points.
				block.Hitpoints = Mathf.Clamp(2f + 1f*blocksNum/5f, 2f, 5f);
				// A one-block grid gets 0.1 hit points instead, as used for level 1 in
				// GenericLevelProgressionModel.
				if(numBlocksToCreate == 1) block.Hitpoints = 0.1f;
				cluster.GameplayObjects.Add(block);

				// Odd-numbered blocks (the 2nd, 4th and so on) carry DestructoBall.
				if(blocksNum % 2 == 1) {
					block.BonusType = SBBonusType.DestructoBall;
				}//if index

				SBGameplayObjectTranslationModel translationModel = new SBGameplayObjectTranslationModel(Vector3.up*0.05f, 1);
				// The phase moves 1/6 per column and 0.2 per row: column 3, row 2 gives 0.5 + 0.4
				// = 0.9, and the largest value is about 1.63 at column 5, row 4.
				translationModel.PeriodPercentageStart = 0.16666667f*jj + 0.2f*ii;
				block.Dynamics.Add(translationModel);

				blocksNum++;
			}//forj
		}//fori
	
		return levelModel;
	}//func
	#endregion

	#region Level Set Specific Cases

	/// <summary>
	/// Takes the introductory set and merges the section models of all its path transitions into
	/// one copy of the first transition. It then puts that one copy in every transition slot and
	/// clears each level's tutorial.
	/// </summary>
	public static SBLevelSetModel SuperLongPathLevelSetModel() {
		SBLevelSetModel ls = SBLevelDataIntroSetsV2.IntroductoryLevelSetV2();

		// The cast needs every transition to be an SBLevelPathStaticTransitionModel, or it throws
		// InvalidCastException, and the set needs at least one transition for index 0.
		SBLevelPathStaticTransitionModel pathModel = (SBLevelPathStaticTransitionModel)ls.LevelPathTransitions[0];
		pathModel = pathModel.ShallowCopyWithNewArrays();

		float totalLength = 0f;
		for (int i = 0; i < ls.LevelPathTransitions.Count; i++) {
			SBLevelPathStaticTransitionModel transitionModel = (SBLevelPathStaticTransitionModel)ls.LevelPathTransitions[i];
			totalLength += transitionModel.TotalLength();
		}//fori

		// Transition 0 is the one pathModel was copied from, so appending starts at index 1;
		// sections are added in transition order, 1 then 2 and so on.
		for (int i = 1; i < ls.LevelPathTransitions.Count; i++) {  //We want to start at 1 here, because we dont wrap
			SBLevelPathStaticTransitionModel transitionModel = (SBLevelPathStaticTransitionModel)ls.LevelPathTransitions[i];

			foreach (SBPathTransitionSectionModel sectionModel in transitionModel.SectionModels) {
				// Section models are added by reference, so the merged path holds the same section
				// objects as the original transitions.
				pathModel.SectionModels.Add(sectionModel);
			}//foreach section model
		}//fori

		// The slot count is kept: a set with five transitions ends with five references to the one
		// merged pathModel.
		int prevCount = ls.LevelPathTransitions.Count;
		ls.LevelPathTransitions.Clear();
		for (int i = 0; i < prevCount; i++) {
			ls.LevelPathTransitions.Add(pathModel);
		}//fori

		for (int i = 0; i < ls.LevelModels.Count; i++) {
			ls.LevelModels[i].TutorialModel = null;
		}//fori

		return ls;
	}//func

	#endregion
}//class
