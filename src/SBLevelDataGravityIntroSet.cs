/*
 * Builds, entirely from constructor calls, a fixed set of four gravity-themed levels and hands it
 * back as one SBLevelSetModel. A single static method creates the set, fills its set-wide fields,
 * appends four SBLevelModel instances in order, and returns the set. Each level is a tree of
 * nested constructor calls: loose gameplay objects, clusters that may hold child clusters, their
 * own dynamic models and their own objects, and blocks that can carry dynamics individually.
 * SBGravityPointAnomalyModel objects appear in the first three levels only. The fourth level is
 * the only one whose clusters carry a boss type other than None.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no fields and no instance state, so callers reach the data through the class name. Every
/// position literal in this class lies within ±0.5 on each axis. Rotations are passed as raw
/// Quaternion components in Unity's (x, y, z, w) order, where (0, 0, 0, 1) is the identity
/// rotation. Across the whole set, every SBBonusType is None, every
/// SBLevelBuilderClusterStructureType is None, and every dynamic model's first bool argument is
/// false. The integer argument of SBBlockModel is nonzero only on a few small blocks in the fourth
/// level.
/// </summary>
public class SBLevelDataGravityIntroSet
{
	/// <summary>
	/// Empty constructor. LevelSetData is static and never touches an instance, so creating an
	/// object of this class changes nothing about the data it returns.
	/// </summary>
	public SBLevelDataGravityIntroSet()
	{
	}

	/// <summary>
	/// Returns a newly allocated set on every call, because it starts from new SBLevelSetModel()
	/// and builds every nested List inline. A caller that edits the result cannot affect what the
	/// next call returns. The method takes no input and has no branches or loops, so each call runs
	/// the same sequence of constructors with the same literals. The levels land in LevelModels in
	/// the order of the four Add calls below. Reordering those calls reorders the levels; inserting
	/// one shifts every later entry by one.
	/// </summary>
	public static SBLevelSetModel LevelSetData()
	{
		// The method never assigns LevelModels itself. It relies on SBLevelSetModel to leave that
		// collection ready for Add, otherwise the first Add call below throws a
		// NullReferenceException. The object is only a local until the final return, so nothing
		// outside sees a partly filled set while the levels are being added.
		SBLevelSetModel levelSetModel = new SBLevelSetModel();
		// One skybox value is set for the whole set. None of the SBLevelModel constructors below
		// takes a skybox argument, so all four levels share this choice.
		levelSetModel.SkyboxType = SBSkyboxType.MSS13Green;
		// An identifier string stored as-is on the set. This method never reads it back, so
		// changing the text only affects whatever else compares against it.
		levelSetModel.LevelBuilderIdString = "GravityWellTests";
		// Quaternion.Euler takes angles in degrees and, in Unity, applies the Z rotation first,
		// then X, then Y. The integer literal 45 converts implicitly to float, so this equals
		// Quaternion.Euler(45f, 45f, 45f). It is the only rotation in the file built from Euler
		// angles; every other rotation is given as raw components.
		levelSetModel.EntryRotation = Quaternion.Euler(45, 45f, 45f);
		// First level, with the loose-object list first and the cluster list second. One
		// SBGravityPointAnomalyModel (3.5f, 1f) sits at z 0.188274248, which is within about 1e-7
		// of the cluster's own z of 0.188274145, so both are effectively centred on the same
		// point. The cluster carries one repeating rotation model, with first argument 13f and the
		// vector (0, 1, 0). Its six Normal blocks all share scale (1, 1, 1) and 2.5f. Their
		// positions come in opposite pairs through the origin: (0, 0, ±0.25) and (±0.279363, 0,
		// ∓0.125), plus (±0.279363, 0, ±0.125).
		levelSetModel.LevelModels.Add(new SBLevelModel(9.3f, 12f, 1, 0f, new List<SBGameplayObjectModel>()
		{
			new SBGravityPointAnomalyModel(new Vector3(0f, 0f, 0.188274248f), new Quaternion(0f, 0f, 0f, 1f), null, 3.5f, 1f)
		}, new List<SBGameplayObjectClusterModel>()
		{
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.188274145f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectRotationModel(13f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), Vector3.zero, 0f, 360f)
			}, new List<SBGameplayObjectModel>()
			{
				new SBBlockModel(new Vector3(-1.41004531E-08f, 0f, 0.25f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(-0.279363f, 0f, 0.125f), new Quaternion(0f, -0.965925872f, 0f, 0.258819073f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(-0.279363f, 0f, -0.125f), new Quaternion(0f, -0.965925872f, 0f, -0.258819222f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(3.846735E-09f, 0f, -0.25f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.279363126f, 0f, -0.124999915f), new Quaternion(0f, -0.258818865f, 0f, -0.9659259f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.279363f, 0f, 0.125f), new Quaternion(0f, 0.2588191f, 0f, -0.9659258f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
		}));
		// Second level. It passes null instead of a cluster list, so all six objects are loose.
		// Five Normal blocks are stacked along z at 0, 0.125, 0.25, 0.375 and -0.125, the last one
		// being listed out of order. Each block has an AutoReverse translation whose two vectors
		// are x = -0.3225806 and x = +0.3225806, in one order or the other. Sorted by z, the order
		// alternates: -0.125 (+ to -), 0 (- to +), 0.125 (+ to -), 0.25 (- to +), 0.375 (+ to -).
		// Neighbouring blocks therefore start on opposite sides. The anomaly (5f, 0.5f) shares z
		// 0.125 with one of the blocks.
		levelSetModel.LevelModels.Add(new SBLevelModel(9.3f, 12f, 1, 0f, new List<SBGameplayObjectModel>()
		{
			new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(-0.3225806f, 0f, 0f), new Vector3(0.3225806f, 0f, 0f))
			}),
			new SBBlockModel(new Vector3(0f, 0f, 0.125f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0.3225806f, 0f, 0f), new Vector3(-0.3225806f, 0f, 0f))
			}),
			new SBBlockModel(new Vector3(0f, 0f, 0.25f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(-0.3225806f, 0f, 0f), new Vector3(0.3225806f, 0f, 0f))
			}),
			new SBBlockModel(new Vector3(0f, 0f, 0.375f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0.3225806f, 0f, 0f), new Vector3(-0.3225806f, 0f, 0f))
			}),
			new SBBlockModel(new Vector3(0f, 0f, -0.125f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0.3225806f, 0f, 0f), new Vector3(-0.3225806f, 0f, 0f))
			}),
			new SBGravityPointAnomalyModel(new Vector3(0f, 0f, 0.125f), new Quaternion(0f, 0f, 0f, 1f), null, 5f, 0.5f)
		}, null));
		// Third level. It passes null for the loose-object list and uses two clusters at the same
		// position (0, 0, 0.1954791). Both have a repeating rotation with first argument 8f, but
		// with different vectors: (0, 1, 0) for the first and (-1, 0, 0) for the second. The first
		// cluster fills the four corners (±0.268817246, 0, ±0.2083333). The two anomalies (2.5f,
		// 0.5f) take one diagonal, and two Unbreakable 1.5f blocks take the other diagonal. The
		// second cluster places eight Normal 1.5f blocks at every sign combination of
		// (±0.06451613, ±0.06451613, ±0.05241935), the eight corners of a small box.
		levelSetModel.LevelModels.Add(new SBLevelModel(9.3f, 12f, 1, 0f, null, new List<SBGameplayObjectClusterModel>()
		{
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1954791f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), Vector3.zero, 0f, 360f)
			}, new List<SBGameplayObjectModel>()
			{
				new SBGravityPointAnomalyModel(new Vector3(0.268817246f, 0f, 0.2083333f), new Quaternion(0f, 0f, 0f, 1f), null, 2.5f, 0.5f),
				new SBGravityPointAnomalyModel(new Vector3(-0.268817246f, 0f, -0.2083333f), new Quaternion(0f, 0f, 0f, 1f), null, 2.5f, 0.5f),
				new SBBlockModel(new Vector3(-0.268817246f, 0f, 0.2083333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
				new SBBlockModel(new Vector3(0.268817246f, 0f, -0.2083333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null)
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1954791f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
			{
				new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
			}, new List<SBGameplayObjectModel>()
			{
				new SBBlockModel(new Vector3(-0.06451613f, -0.06451613f, -0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(-0.06451613f, -0.06451613f, 0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(-0.06451613f, 0.06451613f, -0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(-0.06451613f, 0.06451613f, 0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.06451613f, -0.06451613f, -0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.06451613f, -0.06451613f, 0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.06451613f, 0.06451613f, -0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel(new Vector3(0.06451613f, 0.06451613f, 0.05241935f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
		}));
		// Fourth level. Its first two arguments are 8.25f and 10f, where the other levels use 9.3f
		// and 12f. It has two top-level clusters, tagged BaseBossEnemy with MainBossBlocks and
		// WaitingBossBlocks. Each keeps its children in the third argument, passes null for its
		// own dynamics, and holds two direct blocks. The main cluster at (0, 0, 0.5) holds two
		// clusters that differ only in the sign of their Z rotation component, so they tilt
		// opposite ways around Z. Each of those wraps a spinning child, giving three levels of
		// nesting. Alongside them are mirrored side clusters at x = ±0.2909091 and a cluster at y
		// = 0.2109091.
		levelSetModel.LevelModels.Add(new SBLevelModel(8.25f, 10f, 1, 0f, null, new List<SBGameplayObjectClusterModel>()
		{
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.5f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
			{
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0.382683516f, 0.9238795f), new List<SBGameplayObjectClusterModel>()
				{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.EaseInOutCubic, 0f, new Vector3(0f, 1f, 0f), Vector3.zero, 0f, 360f)
					}, new List<SBGameplayObjectModel>()
					{
						new SBBlockModel(new Vector3(0f, 0f, 0.190000147f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(0.799999833f, 0.7999999f, 0.7999998f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(-0.2303027f, 0f, 0f), new Quaternion(0.07429375f, -0.9972364f, 2.73341743E-08f, -9.075229E-08f), new Vector3(0.799999833f, 0.7999999f, 0.7999998f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0f, 0f, -0.190000147f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(0.799999833f, 0.7999999f, 0.7999998f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.230303f, 0f, 0f), new Quaternion(0f, 8.742278E-08f, 0f, -1f), new Vector3(0.799999833f, 0.7999999f, 0.7999998f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, -0.382683516f, 0.9238795f), new List<SBGameplayObjectClusterModel>()
				{
					new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0.382683516f, 0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.EaseInOutCubic, 0f, new Vector3(0f, -1f, 0f), new Vector3(0f, 45f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel>()
					{
						new SBBlockModel(new Vector3(-5.12961242E-07f, -2.88992184E-08f, 0.19f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(0.7999999f, 0.8000004f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.2303031f, -7.22480552E-09f, 3.397465E-07f), new Quaternion(0.07429375f, -0.9972364f, 2.73341743E-08f, -9.075229E-08f), new Vector3(0.7999999f, 0.8000004f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(5.12961242E-07f, 2.88992184E-08f, -0.19f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(0.7999999f, 0.8000004f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.2303032f, 1.444961E-08f, -2.563E-07f), new Quaternion(0f, 8.742278E-08f, 0f, -1f), new Vector3(0.7999999f, 0.8000004f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.2909091f, 0.05939394f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectTranslationModel(1f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(-0.0230303127f, -0.0145454649f, 0f))
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(0.004727273f, 0.0196363628f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(0.111515163f, 0.05454545f, 0f), new Quaternion(3.258414E-07f, 0f, 0f, -1f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.6f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.95f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(0.218181819f, 0.0909090936f, 0f), new Quaternion(-0.002289444f, 0f, 0f, -0.9999974f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.9f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(0.332121223f, 0.127272725f, 0f), new Quaternion(-0.06178486f, 0f, 0f, -0.9980895f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.85f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(0.44f, 0.127272725f, 0f), new Quaternion(0f, 0f, -0.2823324f, -0.9593167f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.8f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(0f, 0f, -1f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(0.44f, 0.127272725f, -0.086f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.470138729f, 0.4520871f, 0.5040366f), 1.6f, SBBonusType.None, 2, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.156363636f, 0.175757575f, 0f), new Quaternion(3.21548E-07f, -5.272225E-08f, -0.1618033f, -0.9868231f), new Vector3(2.704487f, 0.3592997f, 0.843681f), 2.43f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.2909091f, 0.05939394f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectTranslationModel(1f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0.02303031f, -0.0145454649f, 0f))
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(-0.004727273f, 0.0196363628f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(-0.111515163f, 0.05454545f, 0f), new Quaternion(3.258414E-07f, 0f, 0f, -1f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.6f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.95f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(-0.218181819f, 0.0909090936f, 0f), new Quaternion(-0.002289444f, 0f, 0f, -0.9999974f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.9f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(-0.332121223f, 0.127272725f, 0f), new Quaternion(-0.06178486f, 0f, 0f, -0.9980895f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.85f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(-0.44f, 0.127272725f, 0f), new Quaternion(0f, 0f, -0.2823324f, -0.9593167f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
					{
						new SBGameplayObjectRotationModel(6f, 1.8f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayFIXED, SBEaseType.EaseInOutCubic, 0.3f, new Vector3(0f, 0f, -1f), Vector3.zero, 0f, 360f)
					}),
					new SBBlockModel(new Vector3(-0.44f, 0.127272725f, -0.086f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.470138729f, 0.4520871f, 0.5040366f), 1.6f, SBBonusType.None, 2, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.156363636f, 0.175757575f, 0f), new Quaternion(-3.215479E-07f, -5.27223E-08f, -0.1618036f, 0.986823f), new Vector3(2.704487f, 0.3592997f, 0.843681f), 2.43f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0f, 0.2109091f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectTranslationModel(1f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0f, -0.0169697f, 0f))
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(0f, -0.03018182f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.8f, 0.4320618f, 0.8f), 1.75f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.06557576f, 0.03418183f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.400000066f, 0.400000036f, 0.9203292f), 2.18f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0f, 0.0288484879f, -0.0483f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.3920969f, 0.392096966f, 0.392096966f), 1.6f, SBBonusType.None, 3, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.06557576f, 0.03418182f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.400000066f, 0.400000036f, 0.9203292f), 2.18f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}, null, new List<SBGameplayObjectModel>()
			{
				new SBBlockModel(new Vector3(0.1515152f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.8f, 1.2f, 1.2f), 2.52f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(-1f, 0f, 0f), Vector3.zero, 0f, 360f)
				}),
				new SBBlockModel(new Vector3(-0.1515152f, 0f, 0f), new Quaternion(0.382683516f, 0f, 0f, 0.9238795f), new Vector3(0.8f, 1.2f, 1.2f), 2.52f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(-1f, 0f, 0f), new Vector3(45f, 0f, 0f), 0f, 360f)
				})
			}, SBEnemyBossType.BaseBossEnemy, SBBossSubClusterType.MainBossBlocks, SBLevelBuilderClusterStructureType.None),
			new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
			{
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(18f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, -1f, 0f), Vector3.zero, 0f, 360f)
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(-1.589506E-08f, 0f, 0.300001532f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(0.799999833f, 0.7999997f, 0.7999997f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(-0.257129788f, 0f, 0.212133396f), new Quaternion(0f, -0.9238796f, 0f, 0.3826834f), new Vector3(0.7999999f, 0.7999998f, 0.799999833f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.3636365f, 0f, 0f), new Quaternion(0f, -1f, 0f, -4.371139E-08f), new Vector3(0.799999833f, 0.7999997f, 0.7999997f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable, null),
					new SBBlockModel(new Vector3(-0.257129788f, 0f, -0.212133396f), new Quaternion(0f, -0.9238795f, 0f, -0.3826835f), new Vector3(0.799999833f, 0.7999999f, 0.799999833f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(4.336323E-09f, 0f, -0.300001532f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(0.799999833f, 0.800000429f, 0.8f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.2571299f, 0f, -0.212133396f), new Quaternion(0f, -0.3826833f, 0f, -0.9238796f), new Vector3(0.8f, 0.800000429f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.3636365f, 0f, 0f), new Quaternion(0f, 8.742278E-08f, 0f, -1f), new Vector3(0.799999833f, 0.800000429f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.257129788f, 0f, 0.212133396f), new Quaternion(0f, 0.3826834f, 0f, -0.9238796f), new Vector3(0.799999833f, 0.8000003f, 0.7999999f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(12f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), Vector3.zero, 0f, 360f)
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(-1.00668718E-08f, 0f, 0.190000922f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(0.640000045f, 0.600000143f, 0.843681f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.135368708f, 0f, 0.153712752f), new Quaternion(0f, -0.8910065f, 0f, 0.4539905f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.2190312f, 0f, 0.05871239f), new Quaternion(0f, -0.9876884f, 0f, 0.1564344f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.6f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.2190312f, 0f, -0.05871239f), new Quaternion(0f, -0.9876884f, 0f, -0.1564344f), new Vector3(0.640000045f, 0.600000024f, 0.843681f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.135368612f, 0f, -0.1537128f), new Quaternion(0f, -0.8910065f, 0f, -0.4539906f), new Vector3(0.640000045f, 0.600000143f, 0.843681f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(2.746338E-09f, 0f, -0.190000922f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(0.640000045f, 0.6f, 0.843681f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.135368705f, 0f, -0.153712752f), new Quaternion(0f, -0.4539904f, 0f, -0.8910066f), new Vector3(0.640000045f, 0.6f, 0.843681f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.2190312f, 0f, -0.05871239f), new Quaternion(0f, -0.1564344f, 0f, -0.9876884f), new Vector3(0.640000045f, 0.6f, 0.843681f), 2.1f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.2190312f, 0f, 0.05871277f), new Quaternion(0f, 0.1564346f, 0f, -0.9876883f), new Vector3(0.640000045f, 0.6f, 0.843681f), 2.6f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.135368705f, 0f, 0.153712752f), new Quaternion(0f, 0.4539905f, 0f, -0.8910065f), new Vector3(0.640000045f, 0.6f, 0.843681f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(0.361212134f, 0.00969697f, 0.359f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, -1f, 0f), Vector3.zero, 0f, 360f)
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(0f, 0f, -3.576279E-07f), new Quaternion(0f, 0f, 0.7071068f, 0.7071067f), new Vector3(0.8f, 1.2f, 1.2f), 2.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.0339394f, 0.08848485f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.400000066f, 0.400000036f, 0.9203292f), 2.18f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.03515152f, 0.08727273f, 0.024f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.470138729f, 0.4520871f, 0.5040366f), 1.6f, SBBonusType.None, 2, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.03454546f, 0.0860606059f, -0.027f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.3920969f, 0.392096966f, 0.392096966f), 1.6f, SBBonusType.None, 3, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				new SBGameplayObjectClusterModel(new Vector3(-0.3648485f, 0.00969697f, 0.359f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, 1f, 0f), Vector3.zero, 0f, 360f)
				}, new List<SBGameplayObjectModel>()
				{
					new SBBlockModel(new Vector3(0f, 0f, -3.576279E-07f), new Quaternion(0f, 0f, 0.7071068f, 0.7071067f), new Vector3(0.8f, 1.2f, 1.2f), 2.52f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.0288484879f, 0.108969697f, -0.0241f), new Quaternion(-0.6970714f, 0f, 0f, 0.7170017f), new Vector3(0.400000066f, 0.400000036f, 0.9203292f), 2.18f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(0.03793939f, 0.08278788f, -0.0332f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.470138729f, 0.4520871f, 0.5040366f), 1.6f, SBBonusType.None, 2, SBBlockType.Normal, null),
					new SBBlockModel(new Vector3(-0.00327272713f, 0.100969696f, 0.0382f), new Quaternion(0.7167934f, 0f, 0f, 0.6972857f), new Vector3(0.8f, 0.4320618f, 0.8f), 1.75f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			}, null, new List<SBGameplayObjectModel>()
			{
				new SBBlockModel(new Vector3(-0.449697f, 0f, 0f), new Quaternion(0.5f, 0.5f, -0.5000001f, 0.4999999f), new Vector3(2.704487f, 0.3592997f, 0.843681f), 2.43f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, -0.04242424f, 0f), new Vector3(0f, 0.04242424f, 0f))
				}),
				new SBBlockModel(new Vector3(0.449697f, 0f, 0f), new Quaternion(0.5f, 0.5f, -0.5000001f, 0.4999999f), new Vector3(2.704487f, 0.3592997f, 0.843681f), 2.43f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>()
				{
					new SBGameplayObjectTranslationModel(2f, 1.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, SBGameplayObjectLoopDelayType.DelayNONE, SBEaseType.Linear, 0f, new Vector3(0f, -0.04242424f, 0f), new Vector3(0f, 0.04242424f, 0f))
				})
			}, SBEnemyBossType.BaseBossEnemy, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None)
		}));
		// Hands back the set with exactly four levels. Any new level must be added above this
		// line, because code after the return never runs. Since nothing is cached, every call pays
		// the full cost of allocating all the lists and models again. In the waiting cluster
		// above, the ring rotations (18f about (0, -1, 0) and 12f about (0, 1, 0)) and the side
		// clusters spinning 4.5f in opposite directions are given as literals, so editing one does
		// not update its counterpart. The two long direct blocks at x = ±0.449697 differ only in
		// their translation's second argument, 0.5f against 1.5f.
		return levelSetModel;
	}
}
