/*
 * Builds one level set entirely in code: a single static method creates a set model, stamps it
 * with a builder identifier and appends fifteen level models, each assembled inline from nested
 * constructor calls. Data flows strictly downward. A level holds an optional list of loose blocks
 * and a list of block groups, a group may hold child groups, its own motion list and its own
 * blocks, and any block or group may carry motion entries. Nothing is shared between levels: every
 * vector, quaternion and list is built afresh. The only ordering the code depends on is that
 * levels are appended in the order written.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SBLevelDataSecondSetV2
{
	/// <summary>
	/// Returns a freshly built set on every call, because every model object is constructed inside
	/// the method and no field caches the result. A caller that edits the returned models therefore
	/// never changes what the next call produces. Level position in the set is decided only by the
	/// order of the Add calls below, so inserting or moving a level block shifts every level after
	/// it. The method is private, so the rest of this partial class is where the result leaves this
	/// type.
	/// </summary>
	private static SBLevelSetModel RawLeveSetData()
	{
		// A new instance per call; the levels below are appended to its LevelModels collection one
		// by one.
		SBLevelSetModel levelSetModel = new SBLevelSetModel();
		// Identifier string stored on the set. It is the only set-level value assigned besides the
		// levels.
		levelSetModel.LevelBuilderIdString = "UnbreakableIntroSetV2";
		// Level 1. Every level in this method passes the same four leading arguments, 8.25f, 10, 1
		// and 0.0f, before its object lists, so changing them here changes only this level. Here
		// the loose-block list is filled: three blocks, two with their own rotation entry and a
		// strength-2.0 one in the middle with none (null). Each of the two x positions ±0.259394
		// at z 0.182 then also gets a group with two Unbreakable blocks at local x ±0.1793939. At
		// x -0.259394 the loose block uses the raw quaternion and second rotation argument 0.25,
		// while the group there uses Euler(0,-45,0) and 0.0. At x +0.259394 the pairing is
		// reversed.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, new List<SBGameplayObjectModel>
			{
				new SBBlockModel(new Vector3(-0.259394f, 0.0f, 0.182f), new Quaternion(-0.2705981f, -0.2705981f, 0.6532816f, 0.6532815f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.Linear, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, -45.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel(new Vector3(0.259394f, 0.0f, 0.182f), Quaternion.Euler(new Vector3(0.0f, -45.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.Linear, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, -45.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel(new Vector3(0.006060606f, 0.0f, 0.176f), Quaternion.Euler(new Vector3(0.0f, -45.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
			}, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(-0.259394f, 0.0f, 0.182f), Quaternion.Euler(new Vector3(0.0f, -45.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.Linear, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, -45.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(0.1793939f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(-0.1793939f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.259394f, 0.0f, 0.182f), new Quaternion(-0.2705981f, -0.2705981f, 0.6532816f, 0.6532815f), null, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.Linear, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, -45.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(0.1793939f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999802f, 0.9999802f, 0.9999918f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(-0.1793939f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999802f, 0.9999802f, 0.9999918f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 2. The loose-block list is null, so everything sits in one group at z 0.1829135.
		// Its child group spins about +Y (first rotation argument 10.0, eighth argument 0) and
		// holds four Normal blocks in a diamond, strengths 1.75 on the ±0.2 x ends and 1.0 on the
		// ±0.1666667 z ends. Components such as -8.742278E-09 are float rounding around zero. The
		// parent group has no motion of its own (null). Its four Unbreakable blocks sit farther
		// out, at 0.2857143 on z and 0.3428572 on x. Each has its own rotation about -Y with
		// second argument 0.025 and EaseInOutSine instead of Linear.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.1829135f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-8.742278E-09f, 0.0f, 0.1666667f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.2f, 0.0f, -1.457046E-08f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.75f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(2.384976E-09f, 0.0f, -0.1666667f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.2f, 0.0f, 2.914092E-08f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.75f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-1.498676E-08f, 0.0f, 0.2857143f), new Quaternion(0.0f, -0.01921887f, 0.0f, 0.9998153f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.025f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(-0.3428572f, 0.0f, -2.497794E-08f), new Quaternion(0.0f, -0.01921887f, 0.0f, 0.9998153f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.025f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(4.08853E-09f, 0.0f, -0.2857143f), new Quaternion(0.0f, -0.01921887f, 0.0f, 0.9998153f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.025f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(0.3428572f, 0.0f, 4.995588E-08f), new Quaternion(0.0f, -0.01921887f, 0.0f, 0.9998153f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.025f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 3. The outer group's quaternion (0, 1, 0, about -1.6E-07) is a half turn about Y.
		// The group carries no blocks of its own (null in the block slot) but has a rotation about
		// +Y with second argument 0.5. Its child carries all seven blocks and a rotation about +Z,
		// and both entries share 12.0, 4, EaseInOutQuad and 0.333. The blocks form two rows at z
		// -0.105 and z 0.118 with x at -0.1333333, 0 and 0.1333333, plus one centre block at z
		// 0.007. Both x = 0 row blocks are Unbreakable. The DestructoBall power-up sits on the
		// block at x -0.1333333, z -0.105.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.038f), new Quaternion(0.0f, 1.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.333f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.105f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.105f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.007f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.105f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.118f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.118f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.118f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(12.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.333f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 4. One parent group at z 0.1783479, turned a quarter turn about Y, with no motion
		// and no blocks of its own; both slots after the child list are null. Its four children
		// sit at x ±0.2514407, z ±0.0620449, and each holds one Unbreakable and one Normal block
		// at local x ±0.1612903. The two children placed with the quaternion (0, 0.7071068, 0,
		// 0.7071067) pass (0, 90, 0) as their rotation entry's second vector. The two placed with
		// Euler(0,0,0) pass (0, 0, 0), so the vector matches each child's starting yaw.
		// BallBarrier is on the Normal block of the child at x -0.2514407, z 0.0620449.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.1783479f), new Quaternion(0.0f, 0.7071066f, 0.0f, -0.7071069f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(-0.2514407f, 0.0f, -0.0620449f), new Quaternion(0.0f, 0.7071068f, 0.0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.000003f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.000003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2514407f, 0.0f, 0.0620449f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.2514407f, 0.0f, 0.0620449f), new Quaternion(0.0f, 0.7071068f, 0.0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.000003f), 2.5f, SBBonusType.BallBarrier, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.000003f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2514407f, 0.0f, -0.06204486f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1612903f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 5. Two mirrored groups at x ±0.2484848, but not at the same depth: z 0.041 on the
		// left and 0.208 on the right. Each is turned a half turn about Y, with opposite
		// quaternion signs, and spins about Y in the opposite direction to the other: (0,1,0)
		// against (0,-1,0). Each child holds six blocks, including a stretched Unbreakable bar at
		// local z about 0.056 with its own +Z rotation. The bar is scaled 3.121175 on x on the
		// left and 3.2 on the right. Only the left group's block at local (0, 0, -0.0560606)
		// carries TimeWarpBall.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(-0.2484848f, 0.0f, 0.041f), new Quaternion(0.0f, 1.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(6.757333E-09f, 0.0f, 0.056061f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(3.121175f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.169f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.169f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.2484848f, 0.0f, 0.208f), new Quaternion(0.0f, -1.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(3.2f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.17f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.173f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 6. All four top-level groups share the position (0, 0, 0.145). The first holds six
		// Normal blocks around the centre, each yawed to face outward, spinning about +Y with
		// argument 16.0 and eighth argument 6. DestructoBall sits on the block at x -0.2099456, z
		// 0.1. The other three are identical satellites: a parent spinning about -Y (8.0) and a
		// child at local z -0.2 spinning about -X (4.0), carrying one Unbreakable block at z
		// 0.147. Their second arguments step 0, 0.33 and 0.66 on both levels of nesting. The child
		// quaternion repeats on X the components its parent uses on Y.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.145f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(16.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 6, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-1.05967E-08f, 0.0f, 0.2f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.2099456f, 0.0f, 0.1f), new Quaternion(0.0f, -0.9659258f, 0.0f, 0.2588191f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.2099455f, 0.0f, -0.1f), new Quaternion(0.0f, -0.9659258f, 0.0f, -0.2588192f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(2.89088E-09f, 0.0f, -0.2f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.2099456f, 0.0f, -0.09999996f), new Quaternion(0.0f, -0.2588189f, 0.0f, -0.9659259f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.2099456f, 0.0f, 0.1f), new Quaternion(0.0f, 0.2588191f, 0.0f, -0.9659258f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.145f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.2f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.147f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.145f), new Quaternion(0.0f, -0.8607421f, 0.0f, 0.5090412f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.2f), new Quaternion(-0.8607421f, 0.0f, 0.0f, 0.5090412f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.33f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.147f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.33f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.145f), new Quaternion(0.0f, -0.8763065f, 0.0f, -0.481754f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.2f), new Quaternion(-0.8763065f, 0.0f, 0.0f, -0.481754f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.66f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.147f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 0.9999959f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.66f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 7. One parent group turned a quarter turn about Y holds two children at local z
		// ±0.1720001. Each child has a pair of Unbreakable blocks at z ±0.1277 and spins about X,
		// one about -X and one about +X, both with 6.0 and 0.275. The parent's own six Normal
		// blocks use elliptical motion entries sharing 6.0, 0.4060606 and 0.168. Their last vector
		// is always the negated block position: the block at (-0.2871281, 0, 0.118794) passes
		// (0.2871281, 0, -0.118794). The second argument goes in eighths: 0, 0.125, 0.375, 0.5,
		// 0.625 and 0.875. The three blocks at negative z have strength 2.3, and one of them, at z
		// -0.168, carries WidePaddle.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.179f), new Quaternion(0.0f, 0.7071066f, 0.0f, -0.7071069f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.1720001f), new Quaternion(-0.8563192f, 0.0f, 0.0f, 0.5164469f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(6.0f, 0.275f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1277f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999983f, 0.9999971f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1276999f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999983f, 0.9999971f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.1720001f), new Quaternion(0.9706922f, 0.0f, 0.0f, -0.2403261f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(6.0f, 0.275f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3(90.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1277f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999965f, 0.9999931f, 0.9999965f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1276999f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.9999965f, 0.9999931f, 0.9999965f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(0.0f, 0.0f, 0.168f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(0.0f, 0.0f, -0.168f))
					}),
					new SBBlockModel(new Vector3(-0.2871281f, 0.0f, 0.118794f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(0.2871281f, 0.0f, -0.118794f))
					}),
					new SBBlockModel(new Vector3(0.2871282f, 0.0f, 0.1187939f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(-0.2871282f, 0.0f, -0.1187939f))
					}),
					new SBBlockModel(new Vector3(0.2871282f, 0.0f, -0.1187939f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 2.3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.375f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(-0.2871282f, 0.0f, 0.1187939f))
					}),
					new SBBlockModel(new Vector3(-3.549895E-08f, 0.0f, -0.168f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 2.3f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(3.549895E-08f, 0.0f, 0.168f))
					}),
					new SBBlockModel(new Vector3(-0.2871282f, 0.0f, -0.1187939f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 1.000001f), 2.3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectEllipticalModel(6.0f, 0.625f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.4060606f, 0.168f, new Vector3(0.2871282f, 0.0f, 0.1187939f))
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 8. The parent group is turned a half turn about Y and spins about -Y with 24.0 and
		// 0.5. Its first child has no motion (null) and eight Normal blocks on columns x -0.2,
		// -0.0666, 0.0666 and 0.2; ElectroBall is at (0.06666666, 0, -0.0560606). The second child
		// slides with an AutoReverse translation whose second vector is (0, 0.1515152, 0). Its own
		// child spins about +Y (12.0) with eight Unbreakable blocks on the same columns. In each
		// column the Unbreakable blocks take the two z positions the Normal blocks leave free; for
		// example x -0.2 has Normal at z -0.056 and 0.168 and Unbreakable at z -0.168 and 0.056.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.142f), new Quaternion(0.0f, -1.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, null, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.2f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.2f, 0.0f, 0.1681818f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666668f, 0.0f, -0.1681818f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666668f, 0.0f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666666f, 0.0f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.ElectroBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666666f, 0.0f, 0.1681818f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.2f, 0.0f, -0.1681818f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.2f, 0.0f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.2f, 0.0f, -0.168182f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(-0.2f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(-0.06666668f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(-0.06666668f, 0.0f, 0.168182f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.06666666f, 0.0f, -0.168182f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.06666666f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.2f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.2f, 0.0f, 0.168182f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectTranslationModel(3.0f, 0.0f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.1515152f, 0.0f))
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(24.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.75f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 9. All six top-level groups share (0, 0, 0.183). Four are copies of one spinner: a
		// parent spinning about -Y (8.0) and a child at local z -0.1737 spinning about -X (4.0),
		// with Unbreakable blocks at z ±0.1084. Their starting yaws step by a quarter turn and
		// their second arguments step 0, 0.25, 0.5 and 0.75 on both parent and child. The
		// remaining group is a ring of eight Normal blocks, each with its own rotation entry.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.183f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.1737f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.183f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, null, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-9.272113E-09f, 0.0f, 0.175f), new Quaternion(0.0f, 0.7071066f, 0.0f, -0.7071069f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 1.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 270.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(-0.1499923f, 0.0f, 0.1237437f), new Quaternion(-0.6532815f, 0.6532814f, 0.2705982f, -0.2705982f), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 1.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 225.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(-0.2121212f, 0.0f, -1.529899E-08f), new Quaternion(-1.0f, -1.629207E-07f, 1.629207E-07f, 2.654315E-14f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 1.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 180.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(-0.1499923f, 0.0f, -0.1237437f), new Quaternion(-0.6532814f, -0.6532817f, -0.2705979f, -0.2705981f), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 1.75f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 135.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(2.52952E-09f, 0.0f, -0.175f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(0.1499924f, 0.0f, -0.1237436f), new Quaternion(-0.270598f, 0.2705979f, -0.6532816f, 0.6532815f), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 44.99998f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(0.2121212f, 0.0f, 3.059797E-08f), new Quaternion(8.742277E-08f, 1.424298E-14f, -1.0f, -1.629207E-07f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, -1.001791E-05f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel(new Vector3(0.1499923f, 0.0f, 0.1237437f), new Quaternion(-0.2705979f, -0.270598f, 0.6532814f, 0.6532817f), new Vector3(1.0f, 1.0f, 1.0f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.75f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 315.0f, 0.0f), 0.0f, 360.0f)
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.183f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071067f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.1737f), new Quaternion(-0.7071068f, 0.0f, 0.0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000005f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000005f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.183f), new Quaternion(0.0f, -1.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.1737f), new Quaternion(-1.0f, 0.0f, 0.0f, -1.629207E-07f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.183f), new Quaternion(0.0f, -0.7071066f, 0.0f, -0.7071069f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.1737f), new Quaternion(-0.7071066f, 0.0f, 0.0f, -0.7071069f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(4.0f, 0.75f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1084f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(8.0f, 0.75f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 10. The parent group spins about +Y with 32.0 and 0.0625. Two arms at (∓0.1333333,
		// 0, ±0.1099999) use the quaternion (0.5, 0.5, -0.5, 0.5) and spin about +Y with 0.1875.
		// Each arm has two layers at local y ±0.0666: the top has two blocks stretched to 2.0 on x
		// spinning about -Y with argument 0, and the bottom is turned 45 degrees about Y with
		// blocks stretched on z and argument 0.125. Two single pairs at (±0.2, 0, ±0.165) spin
		// about -X with 16.0 and ninth argument 0.375, not 0.75. WidePaddle is on the lower block
		// of the second pair.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.126f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(-0.1333333f, 0.0f, 0.1099999f), new Quaternion(0.5f, 0.5f, -0.5000001f, 0.4999999f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(0.0f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(2.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(2.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.0f, -0.06666666f, 0.0f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.000003f, 2.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.000003f, 2.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32.0f, 0.1875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(90.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.1333333f, 0.0f, -0.1099999f), new Quaternion(0.5f, 0.5f, -0.5000001f, 0.4999999f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(0.0f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(2.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(2.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.0f, -0.06666666f, 0.0f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.000003f, 2.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.000003f, 2.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32.0f, 0.1875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(90.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2f, 0.0f, 0.1650002f), new Quaternion(0.3826835f, 0.0f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(16.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.375f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(90.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, -0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.2f, 0.0f, -0.1650002f), new Quaternion(0.3826835f, 0.0f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(16.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.375f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(90.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, -0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(32.0f, 0.0625f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 11. Both lists are filled. The loose list holds three Unbreakable bars scaled
		// 4.208285 on x: two at x ±0.4327273 spinning in opposite Z directions, and one at z 0.394
		// turned a quarter turn about Y. Each of the two groups at x ±0.2848485, z 0.33 wraps a
		// 2×2×2 cube of blocks at ±0.0666, ±0.0666, ±0.056. The cube spins about Y, in opposite
		// directions in the two groups, inside a parent spinning about -Z. In the left cube,
		// blocks whose x and z signs match have strength 2.0 and the rest 1.5; the right cube
		// swaps these. Its 1.5 block at (-, +, -) carries TimeWarpBall.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, new List<SBGameplayObjectModel>
			{
				new SBBlockModel(new Vector3(-0.4327273f, 0.0f, 0.089f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(4.208285f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel(new Vector3(0.4327273f, 0.0f, 0.08899994f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(4.208285f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel(new Vector3(0.0f, 0.0f, 0.3940002f), new Quaternion(0.0f, 0.7071068f, 0.0f, 0.7071067f), new Vector3(4.208285f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
				})
			}, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(-0.2848485f, 0.0f, 0.33f), new Quaternion(-0.2705981f, 0.6532816f, -0.2705981f, 0.6532815f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 3.33786E-07f), new Quaternion(0.0f, 0.9238796f, 0.0f, 0.3826833f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.06666667f, -0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, -0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, 0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, 0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, -0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, -0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, 0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, 0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000004f, 1.000003f, 0.9999971f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.2848485f, 0.0f, 0.3300003f), new Quaternion(-0.2705981f, 0.6532816f, -0.2705981f, 0.6532815f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 3.33786E-07f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.06666667f, -0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, -0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, 0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06666667f, 0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, -0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, -0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, 0.06666667f, -0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06666667f, 0.06666667f, 0.0560606f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.0f, 0.9999962f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 90.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 12. The parent sits at z 0.115, starts 45 degrees about Y and spins about +Y with
		// 32.0 and 0.125. Two arms at (0.1333333, 0, 0.11) and (-0.1333333, 0, -0.113) start a
		// quarter turn apart in opposite directions and spin with 0.1875 about -Y and +Y
		// respectively. Each arm nests a wrapper spinning about X with 0.0625, whose two layers of
		// four blocks at y ±0.0666 turn about Y with arguments 0 and 0.125. In every layer the two
		// Unbreakable blocks sit on one diagonal. The second arm's top layer gives its (+, +)
		// corner ElectroBall.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.115f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.1333333f, 0.0f, 0.11f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071067f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(32.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
							new SBGameplayObjectClusterModel(new Vector3(0.0f, -0.06666667f, 0.0f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(32.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.0625f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32.0f, 0.1875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.1333333f, 0.0f, -0.113f), new Quaternion(0.0f, 0.7071068f, 0.0f, 0.7071067f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.06666667f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(32.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.ElectroBall, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
							new SBGameplayObjectClusterModel(new Vector3(0.0f, -0.06666667f, 0.0f), new Quaternion(0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(32.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
								new SBBlockModel(new Vector3(-0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, -0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.06666667f, 0.0f, 0.05606079f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(32.0f, 0.0625f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32.0f, 0.1875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(32.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutCubic, 0.75f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 13. Three 3×3 grids with 0.1333333 x spacing and 0.1121212 z spacing sit at x 0
		// and ±0.3248485, z 0.176. Each parent is tilted by the same quaternion (0, 0, 0.2079117,
		// 0.9781476) about Z and has no motion and no blocks (null, null). Each child spins about
		// -Y with 16.0. The second arguments are 0.025 for the middle grid, 0.0 for the right and
		// 0.05 for the left. The middle grid has Unbreakable corners and BallBarrier at its
		// centre. The right grid has GiantBall at (0, 0, 0.1121212), and the left has
		// DestructoBall at (0, 0, -0.1121212).
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.176f), new Quaternion(0.0f, 0.0f, 0.2079117f, 0.9781476f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(16.0f, 0.025f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.36f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.BallBarrier, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 2.36f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.3248485f, 0.0f, 0.176f), new Quaternion(0.0f, 0.0f, 0.2079117f, 0.9781476f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(16.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.GiantBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.3248485f, 0.0f, 0.176f), new Quaternion(0.0f, 0.0f, 0.2079117f, 0.9781476f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(16.0f, 0.05f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, -0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.1121212f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.0f), 1.84f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 14. Five groups of four blocks each: three at z 0.003 on x -0.1333, 0 and 0.1333,
		// and one at z 0.116. They are placed at the centre, at x ±0.4121212 and at (±0.2121212,
		// 0, 0.4). Each child starts a quarter turn about Z and spins about Z with 10.0 and 0.25.
		// Each parent spins about Y with 20.0, and the Z sign always equals the parent's Y sign:
		// negative for both groups at positive x. Only the centre parent uses second argument
		// 0.25; the rest use 0. In the first three groups the outer blocks are Unbreakable and the
		// centre block is Normal at 1.79. The last two invert this.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.069f), new Quaternion(0.0f, 0.7071068f, 0.0f, 0.7071067f), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.000001f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.0f, 1.0f, 1.000001f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(20.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.4121212f, 0.0f, 0.069f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(20.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.4121212f, 0.0f, 0.069f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, -0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000001f, 1.000001f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(20.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.2121212f, 0.0f, 0.4f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, -0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(20.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.2121212f, 0.0f, 0.4f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(10.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.1333333f, 0.0f, 0.003f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.000003f, 1.000003f, 1.0f), 1.79f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(20.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}));
		// Level 15, the only level whose groups pass a boss type other than None. Both top-level
		// groups pass SecondBoss: the first, at z 0.5, passes MainBossBlocks and the second, at
		// the origin, passes WaitingBossBlocks. Neither passes motion or loose blocks at top
		// level. The main group nests a core of two tilted four-block rings spinning about -Y plus
		// a centre group of four 0.8-scaled blocks spinning about +Y. Two side parts at x
		// ±0.2121212 slide with AutoReverse translations whose x offset, ±0.04363637, has the
		// opposite sign to their own x, so both move toward the middle. A top part at y 0.1939394
		// slides by -0.05333334 on y.
		levelSetModel.LevelModels.Add (
			new SBLevelModel(8.25f, 10, 1, 0.0f, null, new List<SBGameplayObjectClusterModel>
			{
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.5f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.04484849f, 0.001999664f), new Quaternion(-0.07288296f, 0.0f, 0.0f, 0.9973405f), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-0.2536151f, 0.0f, -0.06798477f), new Quaternion(0.0f, -0.9876884f, 0.0f, -0.1564344f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.1567427f, 0.0f, -0.1779839f), new Quaternion(0.0f, -0.8910065f, 0.0f, -0.4539906f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(3.179969E-09f, 0.0f, -0.2200005f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.1567428f, 0.0f, -0.1779839f), new Quaternion(0.0f, -0.4539904f, 0.0f, -0.8910066f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.0f, -0.04484849f, 0.001999664f), new Quaternion(-0.07288273f, 0.0f, 0.0f, -0.9973405f), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-1.165637E-08f, 0.0f, 0.2200005f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(1.0f, 0.9999946f, 0.9999946f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.1567427f, 0.0f, 0.1779839f), new Quaternion(0.0f, -0.8910065f, 0.0f, 0.4539905f), new Vector3(1.0f, 0.9999946f, 0.9999946f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.253615f, 0.0f, 0.06798477f), new Quaternion(0.0f, 0.1564346f, 0.0f, -0.9876884f), new Vector3(1.0f, 0.9999946f, 0.9999946f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.1567427f, 0.0f, 0.1779839f), new Quaternion(0.0f, 0.4539905f, 0.0f, -0.8910065f), new Vector3(1.0f, 0.9999946f, 0.9999946f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.1406061f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.1406061f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, -0.116f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, 0.1160004f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.2121212f, 0.2557576f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(-0.24f, 0.008484855f, -0.005999756f), new Quaternion(-0.8401733f, -0.0001551439f, 0.0003088638f, 0.5423179f), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(-3.657212E-09f, -3.570061E-08f, 0.07f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.07348121f, 5.95006E-08f, 0.035f), new Quaternion(0.0f, -0.9659258f, 0.0f, 0.2588191f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.07348121f, 9.557818E-07f, -0.035f), new Quaternion(0.0f, -0.9659258f, 0.0f, -0.2588192f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(9.343394E-10f, 5.355031E-08f, -0.07f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.07348121f, -4.760121E-08f, -0.035f), new Quaternion(0.0f, -0.2588189f, 0.0f, -0.9659259f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.07348121f, -9.379274E-07f, 0.035f), new Quaternion(0.0f, 0.2588191f, 0.0f, -0.9659258f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(-0.002060606f, -0.06981818f, 0.0f), new Quaternion(0.0f, 0.0f, 0.1315113f, -0.9913147f), null, null, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(4.96703E-09f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.738652f, 0.5100001f, 0.5100001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							})
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(-0.002424242f, 0.03515152f, 0.0f), new Quaternion(0.0f, 0.0f, -0.1315113f, -0.9913147f), null, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectTranslationModel(1.0f, 0.0f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.04363637f, -0.03878787f, 0.0f))
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.24f, 0.008484855f, -0.005999756f), new Quaternion(-1.490116E-08f, 0.0f, 0.0f, 1.0f), new Vector3(0.4f, 0.3999996f, 0.3999993f), 1.5f, SBBonusType.None, 2, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2121212f, 0.2557576f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.24f, 0.008484855f, -0.005999756f), new Quaternion(-0.8401733f, -0.0001551439f, 0.0003088638f, 0.5423179f), new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							}, new List<SBGameplayObjectModel>
							{
								new SBBlockModel(new Vector3(3.708845E-09f, 0.0f, 0.07f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.07348094f, 0.0f, 0.035f), new Quaternion(0.0f, -0.9659258f, 0.0f, 0.2588191f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.07348093f, 0.0f, -0.03500001f), new Quaternion(0.0f, -0.9659258f, 0.0f, -0.2588192f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-1.011808E-09f, 0.0f, -0.07f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.07348096f, 0.0f, -0.03499999f), new Quaternion(0.0f, -0.2588189f, 0.0f, -0.9659259f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.07348094f, 0.0f, 0.035f), new Quaternion(0.0f, 0.2588191f, 0.0f, -0.9659258f), new Vector3(0.35f, 1.250001f, 0.3500002f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.002060606f, -0.06981818f, 0.0f), new Quaternion(0.0f, 0.0f, -0.1315113f, -0.9913147f), null, null, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-4.967054E-09f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.738652f, 0.5100001f, 0.5100001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>
							{
								new SBGameplayObjectRotationModel(4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
							})
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
						new SBGameplayObjectClusterModel(new Vector3(0.002424242f, 0.03515152f, 0.0f), new Quaternion(0.0f, 0.0f, -0.1315113f, 0.9913147f), null, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectTranslationModel(1.0f, 0.0f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-0.04363637f, -0.03878787f, 0.0f))
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.24f, 0.008484855f, -0.005999756f), new Quaternion(-1.490116E-08f, 0.0f, 0.0f, 1.0f), new Vector3(0.4f, 0.3999996f, 0.3999993f), 1.5f, SBBonusType.None, 2, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.1939394f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectTranslationModel(1.0f, 0.0f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -0.05333334f, 0.0f))
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(-0.7071069f, 5.675794E-07f, 5.675794E-07f, 0.7071066f), new Vector3(0.5718334f, 1.0f, 0.5943234f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.08199997f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.4f, 0.3999999f, 0.3999999f), 1.5f, SBBonusType.None, 3, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.MainBossBlocks, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, -0.223f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.1163636f, 0.0f, -1.374632E-07f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.1163636f, 0.0f, -1.374632E-07f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, -0.09600043f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.09600015f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.8f, 0.8f, 0.8f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.4f, 0.3999999f, 0.3999999f), 1.5f, SBBonusType.None, 3, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.353f), new Quaternion(0.0f, 0.0f, 0.7071068f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 90.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel>
					{
						new SBBlockModel(new Vector3(-0.03333334f, 0.1757576f, 0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.03333334f, -0.1757576f, 0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.3499999f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.03333334f, -0.1757576f, 0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.03333334f, 0.1757576f, 0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.03333334f, 0.1757576f, -0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.3499999f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06060606f, 0.0f, 0.05f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06060606f, 0.0f, -0.05f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.03333334f, -0.1757576f, -0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.3499999f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.06060606f, 0.0f, 0.05f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.03333334f, 0.1757576f, -0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.06060606f, 0.0f, -0.05f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.3499999f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.03333334f, -0.1757576f, -0.0275f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.3500001f, 1.25f, 0.35f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.5718335f, 1.0f, 0.5943234f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, -0.3115152f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.738652f, 0.5100003f, 0.5100001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.0f, 0.3115152f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(1.738652f, 0.5100003f, 0.5100001f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.1939394f, 0.333f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.3733333f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.3007054f, -0.9537171f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-5.29835E-09f, 0.0f, 0.1f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.9999999f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1212121f, 0.0f, -8.742278E-09f), new Quaternion(0.0f, -1.0f, 0.0f, -4.371139E-08f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(1.44544E-09f, 0.0f, -0.1f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1212121f, 0.0f, 1.748456E-08f), new Quaternion(0.0f, 8.742278E-08f, 0.0f, -1.0f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.4f, 0.3999996f, 0.3999993f), 1.5f, SBBonusType.None, 2, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.3733333f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, -0.3007054f, -0.9537171f), new List<SBGameplayObjectClusterModel>
					{
						new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), null, new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
						}, new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-5.29835E-09f, 0.0f, 0.1f), new Quaternion(0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.9999999f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.1212121f, 0.0f, -8.742278E-09f), new Quaternion(0.0f, -1.0f, 0.0f, -4.371139E-08f), new Vector3(1.0f, 1.0f, 1.0f), 2.0f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(1.44544E-09f, 0.0f, -0.1f), new Quaternion(0.0f, -0.7071068f, 0.0f, -0.7071068f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.1212121f, 0.0f, 1.748456E-08f), new Quaternion(0.0f, 8.742278E-08f, 0.0f, -1.0f), new Vector3(1.0f, 1.0f, 1.0f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), new Vector3(0.4f, 0.3999996f, 0.3999993f), 1.5f, SBBonusType.None, 2, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None)
			}));
		// Returns the filled set. Levels are in append order, and the boss level is last.
		return levelSetModel;
	}
}
