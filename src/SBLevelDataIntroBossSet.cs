/*
 * Builds a complete boss-fight description on each call, as a nested tree of plain model objects,
 * and hands it back without keeping any reference to it. LevelSetData either delegates wholly to
 * LevelSetDataDoublePhases or builds its own tree, and the two trees never share instances. Each
 * tree holds one level. Its top-level clusters are a WaitingBossBlocks group followed by
 * MainBossBlocks stages. Each stage nests two sliding arms, a spinning ring, an empty
 * FieldBossBlocks slot and, in later stages, an outer ring, all around a single central BossOwned
 * block. There are no fields or static state, so calls may come in any order and as often as
 * needed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no state. Both members are static, and every value they return is built from literals with
/// new, so nothing can carry over between calls or between the normal and challenge sets. A layout
/// is changed by editing constructor arguments in place. The two methods repeat many identical
/// sub-trees, so an edit meant for both sets has to be made in both places.
/// </summary>
public class SBLevelDataIntroBossSet
{
	/// <summary>
	/// Where a cluster is both pre-rotated and spun, the rotation model's start vector repeats the
	/// cluster's own rotation as Euler angles in Unity's convention. The left side arm's quaternion
	/// (0.5, 0.5, -0.5, 0.5) is Euler (90, 90, 0), and its spin starts at (90, 90, 0). The right
	/// arm's (-0.5, 0.5, -0.5, -0.5) is (90, 270, 0). The outer ring's (0, 0.2164, 0, 0.9763) is 25
	/// degrees about Y, and its spin starts at (0, 25, 0). Editing only one value of such a pair
	/// makes the two disagree.
	/// </summary>
	public static SBLevelSetModel LevelSetData (bool challengeMode)
	{
		// Checked before anything is allocated. In challenge mode none of the normal tree below is
		// built, and the result is exactly what LevelSetDataDoublePhases returns.
		if (challengeMode) {
			// LevelSetDataDoublePhases is public and static, so calling it directly gives the same
			// result as passing true here.
			return LevelSetDataDoublePhases ();
		}
		// A fresh set is created per call. Its LevelModels list must already exist after
		// construction, because Add is called on it directly and the code never assigns a list.
		SBLevelSetModel returnValue = new SBLevelSetModel ();
		// This identifier differs from the one the challenge set uses, so the two results can be
		// told apart by this value alone.
		returnValue.LevelBuilderIdString = "FirstBossV3";
		// Set to 0, which is the index of the only SBLevelModel added below. If more levels are
		// appended, this value and the position of the last entry no longer line up.
		returnValue.LevelBuilderLastLevel = 0;
		// Adds the single level, whose last argument is the cluster list. Each
		// SBGameplayObjectClusterModel takes, in order, a local position, a rotation, child
		// clusters, movement models and blocks, then a boss type, a sub-cluster tag and a
		// structure type. Any of the three lists may be null, as in the WaitingBossBlocks root and
		// the FieldBossBlocks slots, which carry only their tags. The top-level order is
		// WaitingBossBlocks, then MainBossBlocks through MainBossBlocks3. Every main stage sits at
		// (0, 0, 0.5), while the waiting group stays at the origin.
		returnValue.LevelModels.Add (new SBLevelModel (8.25f, 10.0f, new Vector3 (0f, 0f, 0f), 1, 0f, null, new List<SBGameplayObjectClusterModel> {

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0.2606061f, 0f, -0.165f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0.057f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.7f, 1.17f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.07272728f, 0f, -0.045f), new Quaternion (0f, 0.3826833f, 0f, -0.9238796f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.07272728f, 0f, -0.045f), new Quaternion (0f, 0.3826833f, 0f, -0.9238796f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (-0.3769697f, 0f, 0.027f), new Quaternion (0.5f, 0.5f, -0.5000001f, 0.4999999f), new List<SBGameplayObjectClusterModel> {
					new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (1f, 0f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0f, 0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071066f, -0.7071069f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0f, -0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071068f, 0.7071067f), new Vector3 (0.7f, 1.17f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.2218182f, 0f, 0f), new Quaternion (1.490116E-08f, 0f, 0f, 1f), new Vector3 (0.3999994f, 0.7999983f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					})
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, -1f), new Vector3 (90f, 90f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549993f, 0.3999984f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1260607f, -0.1163636f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999991f, 0.3999984f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1139392f, 0.110303f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999991f, 0.3999984f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0.3769697f, 0f, 0.274f), new Quaternion (-0.5000002f, 0.4999999f, -0.4999999f, -0.5000001f), new List<SBGameplayObjectClusterModel> {
					new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (1f, 0f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0f, 0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071066f, -0.7071069f), new Vector3 (0.7000018f, 1.169998f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0f, -0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071068f, 0.7071067f), new Vector3 (0.7000018f, 1.169998f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.2218182f, 0f, 0f), new Quaternion (1.490116E-08f, 0f, 0f, 1f), new Vector3 (0.4000028f, 0.7999917f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					})
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, -1f), new Vector3 (90f, 270f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549995f, 0.3999958f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1260607f, -0.1163636f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999999f, 0.3999958f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1139392f, 0.110303f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999999f, 0.3999958f, 0.400001f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				})
			}, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549958f, 0.3999895f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999945f, 0.3999895f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999945f, 0.3999895f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999948f, 0.7999809f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000031f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000031f, 0.4f, 0.4000031f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.400003f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None)
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549957f, 0.3999895f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999944f, 0.3999895f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999944f, 0.3999895f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999947f, 0.7999806f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000032f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000032f, 0.4f, 0.4000032f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.400003f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166747f, 0f, 0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000001f, 1.17f, 0.9100003f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks2, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549956f, 0.3999891f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999943f, 0.3999891f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999943f, 0.3999891f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999946f, 0.7999802f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000033f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000033f, 0.4f, 0.4000033f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000031f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-1.190078E-08f, 0f, 0.211f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2500739f, 0f, -0.0442353f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1166747f, 0f, -0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks3, SBLevelBuilderClusterStructureType.None)
		}));
		// Hands back the new set. Across the three main stages the geometry repeats and the float
		// after each block's scale vector rises. The arm bars go 2.1, 2.25, 2.5. The seven-block
		// ring goes 0.9/1.47, then 1.4/2.25, then 2.25/3. The outer ring appears only from
		// MainBossBlocks2, first as three blocks at 1 and then as seven blocks at 1.4/2.25. The
		// centre block keeps 10 with an int of 12, and each arm's small BossOwned block keeps 0.52
		// with an int of 2.
		return returnValue;
	}

	// For challenge mode
	public static SBLevelSetModel LevelSetDataDoublePhases () {
		// Built independently of the normal set, so none of its objects are shared with what
		// LevelSetData builds when challengeMode is false.
		SBLevelSetModel returnValue = new SBLevelSetModel ();
		// Differs from the normal set's identifier. Of the two fields set directly here, this is
		// the only one whose value differs between the sets.
		returnValue.LevelBuilderIdString = "Copy of IntroBoss";
		// Again 0, the index of the single level added next, even though this level holds twice as
		// many main stages as the normal one.
		returnValue.LevelBuilderLastLevel = 0;
		// Uses the same waiting group as the normal set, followed by six main stages. Stage 1 has
		// the same strength values as normal stage 1, and stage 3 matches normal stage 2. Stage 5
		// matches normal stage 3 except that its arm bars are 3.08 instead of 2.5. The new stages
		// are these: stage 2 has 1.67 arm bars and a nine-block ring at 0.9/2.21 with no outer
		// ring. Stage 4 has 2.44 arm bars and a six-block outer ring at 1. Stage 6 has 4.79 arm
		// bars and a fourteen-block outer ring, six of whose added blocks are at 0.48.
		returnValue.LevelModels.Add (new SBLevelModel (8.25f, 10.0f, new Vector3 (0f, 0f, 0f), 1, 0f, null, new List<SBGameplayObjectClusterModel> {

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0.2606061f, 0f, -0.165f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0.057f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.7f, 1.17f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.07272728f, 0f, -0.045f), new Quaternion (0f, 0.3826833f, 0f, -0.9238796f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.07272728f, 0f, -0.045f), new Quaternion (0f, 0.3826833f, 0f, -0.9238796f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (-0.3769697f, 0f, 0.027f), new Quaternion (0.5f, 0.5f, -0.5000001f, 0.4999999f), new List<SBGameplayObjectClusterModel> {
					new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (1f, 0f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0f, 0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071066f, -0.7071069f), new Vector3 (0.7f, 1.17f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0f, -0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071068f, 0.7071067f), new Vector3 (0.7f, 1.17f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.2218182f, 0f, 0f), new Quaternion (1.490116E-08f, 0f, 0f, 1f), new Vector3 (0.3999994f, 0.7999983f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					})
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, -1f), new Vector3 (90f, 90f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549993f, 0.3999984f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1260607f, -0.1163636f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999991f, 0.3999984f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1139392f, 0.110303f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999991f, 0.3999984f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0.3769697f, 0f, 0.274f), new Quaternion (-0.5000002f, 0.4999999f, -0.4999999f, -0.5000001f), new List<SBGameplayObjectClusterModel> {
					new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (1f, 0f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0f, 0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071066f, -0.7071069f), new Vector3 (0.7000024f, 1.169998f, 0.91f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0f, -0.1212121f, 0f), new Quaternion (0f, 0f, 0.7071068f, 0.7071067f), new Vector3 (0.7000024f, 1.169998f, 0.91f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.2218182f, 0f, 0f), new Quaternion (1.490116E-08f, 0f, 0f, 1f), new Vector3 (0.4000032f, 0.7999911f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
					})
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, -1f), new Vector3 (90f, 270f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549995f, 0.3999954f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1260607f, -0.1163636f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999999f, 0.3999954f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1139392f, 0.110303f, 0f), new Quaternion (2.980232E-08f, 0f, 1.490116E-08f, 1f), new Vector3 (0.3999999f, 0.3999954f, 0.400001f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null)
				})
			}, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549956f, 0.3999887f, 1f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999941f, 0.3999887f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999941f, 0.3999887f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999944f, 0.7999795f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.47f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000033f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000033f, 0.4f, 0.4000033f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000032f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None)
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549955f, 0.3999885f, 1f), 1.67f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.399994f, 0.3999885f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.399994f, 0.3999885f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999943f, 0.7999791f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.21f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.21f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.21f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.21f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2521212f, 0f, -0.046f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.249697f, 0f, -0.045f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 0.9f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550015f, 0.4f, 1.000002f), 1.67f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000034f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000034f, 0.4f, 0.4000034f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000033f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None)
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks2, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549955f, 0.3999887f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.399994f, 0.3999887f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.399994f, 0.3999887f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999943f, 0.7999792f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000034f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000034f, 0.4f, 0.4000034f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000032f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166747f, 0f, 0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000001f, 1.17f, 0.9100003f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks3, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549953f, 0.3999885f, 1f), 2.44f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999939f, 0.3999885f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999939f, 0.3999885f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999942f, 0.7999788f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550015f, 0.4f, 1.000002f), 2.44f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000035f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000035f, 0.4f, 0.4000035f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000033f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166747f, 0f, 0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000001f, 1.17f, 0.9100003f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.3431515f, 0f, -0.0618f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1578182f, 0f, -0.2583f), new Quaternion (0f, 0.8467242f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1624243f, 0f, 0.266f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000001f, 1.17f, 0.9100003f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks4, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549953f, 0.3999884f, 1f), 3.08f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999939f, 0.3999884f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999939f, 0.3999884f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999942f, 0.7999788f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550014f, 0.4f, 1.000002f), 3.08f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000035f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000035f, 0.4f, 0.4000035f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000033f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-1.190078E-08f, 0f, 0.211f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2500739f, 0f, -0.0442353f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1166747f, 0f, -0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks5, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> {
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (-0.1020704f, 8.963585E-08f, 0.9947772f, -8.735904E-07f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.549953f, 0.3999882f, 1f), 4.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999938f, 0.3999882f, 1f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.3999938f, 0.3999882f, 0.4f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.147401f, 0.08064486f, 0.02522055f), new Quaternion (-0.09430089f, -0.03906033f, 0.9190549f, 0.3806832f), new Vector3 (0.3999941f, 0.7999785f, 1f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-7.050224E-09f, 0f, 0.125f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1572464f, 0f, -0.02781514f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.0699812f, 0f, -0.1126211f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.06998127f, 0f, -0.1126211f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1572464f, 0f, -0.02781511f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1261019f, 0f, 0.07793622f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.6999999f, 1.17f, 0.9099999f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0.188172f, 0f), new Quaternion (0f, -0.10207f, 0f, -0.9947772f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.02181818f, 0.011828f, 0f))
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.2801063f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (2.550015f, 0.4f, 1.000002f), 4.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000036f, 0.4f, 1.000002f), 0.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.4623656f, 0f, -0.07211176f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (0.4000036f, 0.4f, 0.4000036f), 0.52f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
					new SBBlockModel (new Vector3 (0.1474009f, -0.0806451f, 0.02522045f), new Quaternion (0.03906051f, 0.09430038f, -0.3806848f, -0.9190543f), new Vector3 (0.4000034f, 0.8f, 1.000002f), 1.57f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.IntroBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.2164396f, 0f, 0.976296f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (3f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 1f, 0f), new Vector3 (0f, 25f, 0f), 0f, 360f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-1.190078E-08f, 0f, 0.211f), new Quaternion (0f, 0.7071037f, 0f, -0.7071098f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2500739f, 0f, -0.0442353f), new Quaternion (0f, 0.9937122f, 0f, 0.1119641f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1166746f, 0f, -0.187765f), new Quaternion (0f, 0.8467243f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1166747f, 0f, -0.1877649f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2500739f, 0f, -0.04423525f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2046904f, 0f, 0.1265072f), new Quaternion (0f, 0.3302771f, 0f, -0.943884f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.3406061f, 0f, -0.062f), new Quaternion (0f, 0.1119642f, 0f, 0.9937122f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0f, 0f, 0.289f), new Quaternion (0f, 0.7071037f, 0f, -0.7071099f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 1.4f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1551515f, 0f, -0.254f), new Quaternion (0f, 0.8467242f, 0f, 0.532032f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1563636f, 0f, -0.255f), new Quaternion (0f, 0.532032f, 0f, 0.8467243f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.28f, 0f, 0.176f), new Quaternion (0f, 0.3302771f, 0f, -0.9438841f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.3418182f, 0f, -0.062f), new Quaternion (0f, 0.9937123f, 0f, 0.1119641f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2787879f, 0f, 0.175f), new Quaternion (0f, 0.9438823f, 0f, -0.330282f), new Vector3 (0.7000002f, 1.17f, 0.9100004f), 0.48f, SBBonusType.None, 0, SBBlockType.Normal, null)
				})
			}, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new Vector3 (1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.IntroBoss, SBBossSubClusterType.MainBossBlocks6, SBLevelBuilderClusterStructureType.None)
		}));
		// Returns the six-stage set. Every main stage keeps the same centre block, with 10, an int
		// of 12 and scale 1.25, so only the surrounding clusters change from stage to stage.
		// Across the stages, the arm bar float runs 2.1, 1.67, 2.25, 2.44, 3.08, 4.79.
		return returnValue;
	}
}
