/*
 * Builds a fixed set of fifteen level descriptions in plain code and hands them out as one level
 * set model. LevelSetData is the entry point. It calls RawLevelSetData, which creates the set,
 * names it and appends each level as a tree of cluster models holding block models and looping
 * motion models. LevelSetData then writes the sky type onto the finished set. No state is kept
 * between calls: each call allocates a fresh tree with new, so a caller can change what it gets
 * back without affecting later calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no fields and no instance members. All data lives in the static methods below, so nothing
/// needs to be constructed or initialised before LevelSetData is called.
/// </summary>
public class SBLevelDataDetonationV2Casual 
{
	/// <summary>
	/// Public entry point that gets its result in two steps. First RawLevelSetData builds the
	/// identifier and every level. Then the sky type is written onto that same object. Because the
	/// raw builder allocates the set and all its level trees with new on each call, two calls hand
	/// back separate objects rather than one shared instance.
	/// </summary>
	public static SBLevelSetModel LevelSetData()
	{
		// The raw set is built first and the sky type is set only afterwards. RawLevelSetData
		// never touches SkyboxType, so the backdrop choice stays separate from the level content.
		SBLevelSetModel levelSetModel = RawLevelSetData ();
		// Overwrites whatever SkyboxType held after the raw set was constructed. Within this code
		// only this line picks the backdrop, so editing it changes the sky chosen for the set as a
		// whole.
		levelSetModel.SkyboxType = SBSkyboxType.MSS15Yellow;
		// Returns the same object that RawLevelSetData created, now carrying the sky type. Nothing
		// is copied on the way out.
		return levelSetModel;
	}
	
	#region Intro Set

	/// <summary>
	/// Builds the set without a sky type. Each SBLevelModel takes two leading floats, then a zero
	/// vector, 1, 0, a list of loose object models and a list of top-level clusters. The float
	/// pairs are 8.25/10 for Levels 0 to 5 and 7, 8.75/10.5 for Levels 6, 8, 9, 10 and 14, and 9/11
	/// for Levels 11 to 13. A cluster takes a position, a rotation, child clusters, motion models
	/// and its own objects, in that order, with null filling any slot it does not use. Clusters
	/// nest several deep, as in Level 2, which is four clusters deep above its blocks.
	/// </summary>
	static SBLevelSetModel RawLevelSetData ()
	{
		// A new set on every call. Levels are appended with Add in the order written, so each "//
		// Level N" label matches the Nth Add counting from zero. Inserting or deleting a level
		// shifts every later position. Rotations are Unity quaternions in (x, y, z, w) order. For
		// example, (0, 0, 0.7071068, 0.7071067) is a 90° turn about z, since 2·asin(0.7071068) ≈
		// 90°. Likewise (0.3826835, 0, 0, 0.9238795) is 45° about x, and (-1, 0, 0, -1.629207E-07)
		// is a half turn about x.
		SBLevelSetModel levelSetModel = new SBLevelSetModel ();
		// Assigned before any level is added. It is the only textual identifier this code gives
		// the set, and it is a fixed literal, not derived from the levels. Level 9 is the one
		// level that fills the loose object list instead of passing null: its single Detonation
		// block sits at z 0.1438095, the same position as both of that level's top clusters. Level
		// 0 and Level 7 each include a cluster whose child, motion and object slots are all null.
		levelSetModel.LevelBuilderIdString = "DetonationSetV2Casual";
		
		// Level 0
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (-0.3333333f, 0.0f, -0.102f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, new List<SBGameplayObjectModel> { 
				new SBBlockModel(new Vector3 (0.0f, -0.08729943f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 0.8f, SBBonusType.None, 0, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel(2.0f, 1.91f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.EaseInOutSine, 0.447f, new Vector3(0.0f, -0.003609665f, 0.0f), new Vector3 (0.0f, 0.1782085f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1093f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1092999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null)
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		// Level 1
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.097f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {

				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.333f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {	
					new SBBlockModel (new Vector3 (-0.2315152f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 0.85f, SBBonusType.None, 4, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				new SBGameplayObjectClusterModel (new Vector3 (-0.2315152f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {	
					new SBBlockModel (new Vector3 (-0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1093f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1092999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)

				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.2315152f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {	
					new SBBlockModel (new Vector3 (-0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1324849f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1093f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1092999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		// Level 2
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.2f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.1301801f, 0.9914904f), new List<SBGameplayObjectClusterModel> {
				
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {	
						new SBBlockModel (new Vector3 (-0.1272727f, 0.0f, -0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1272727f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1272727f, 0.0f, 0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 0.85f, SBBonusType.None, 0, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1272727f, 0.0f, -0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1272727f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1272727f, 0.0f, 0.1060606f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
						
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectEllipticalModel(8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, -0.1212121f, 0.1f, new Vector3(0.0f, 0.0f, -0.1f))
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		}));
		
		// Level 3
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.113f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {

				new SBGameplayObjectClusterModel (new Vector3 (-0.4f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel> {

					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.AttractorBall, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					
					new SBGameplayObjectClusterModel (new Vector3 (0.2666667f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					
					new SBGameplayObjectClusterModel (new Vector3 (0.1333333f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.625f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.4f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), new List<SBGameplayObjectClusterModel> {

					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					
					new SBGameplayObjectClusterModel (new Vector3 (-0.2666667f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
					
					new SBGameplayObjectClusterModel (new Vector3 (-0.1333333f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, null,  new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.375f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (2.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3 (0.0f, 0.0f, 0.0f), 7.5f, -7.5f)
			}, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.105f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1049999f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 5, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel(2.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.2666667f, 0.0f, 0f), new Vector3 (0.2666667f, 0.0f, 0f))
				})
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		
		// Level 4
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {

			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.05f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {

				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-6.358021E-09f, 0.0f, 0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1454546f, 0.0f, -1.049073E-08f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (1.734528E-09f, 0.0f, -0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1454546f, 0.0f, 2.098147E-08f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {
				
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 1.444961E-08f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectTranslationModel(2.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0.0f, -0.2424242f, 0f), new Vector3 (0.0f, 0.2424242f, 0f))
					}, new List<SBGameplayObjectModel> {	
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 0.85f, SBBonusType.None, 0, SBBlockType.Detonation, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel(4.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.25f, new Vector3(-0.4363636f, 0.0f, 0f), new Vector3 (0.4363636f, 0.0f, 0f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.4315152f, 0.0f, 0.0f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.75f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-6.358021E-09f, 0.0f, 0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1454546f, 0.0f, -1.049073E-08f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (1.734528E-09f, 0.0f, -0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.4315152f, 0.0f, 0.0f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.75f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-6.358021E-09f, 0.0f, 0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (1.734528E-09f, 0.0f, -0.12f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1454546f, 0.0f, 2.098147E-08f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		
		// Level 5
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.165f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.1987879f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.1964596f, 0.9805119f), new List<SBGameplayObjectClusterModel> {

					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {	
						new SBBlockModel (new Vector3 (-6.358021E-09f, 0.0f, 0.12f), new Quaternion (0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.9999971f, 0.9999971f, 2.22f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1259673f, 0.0f, -0.06000002f), new Quaternion (0.0f, -0.9659258f, 0.0f, -0.2588192f), new Vector3(0.9999971f, 0.9999971f, 2.22f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1259674f, 0.0f, -0.05999997f), new Quaternion (0.0f, -0.2588189f, 0.0f, -0.9659259f), new Vector3(0.9999971f, 0.9999971f, 2.22f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 0.8f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
								
				new SBGameplayObjectClusterModel (new Vector3 (0.1987879f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.1964596f, 0.9805119f), new List<SBGameplayObjectClusterModel> {

					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {	
						new SBBlockModel (new Vector3 (-6.358021E-09f, 0.0f, 0.12f), new Quaternion (0.0f, -0.7071068f, 0.0f, 0.7071068f), new Vector3(0.9999971f, 0.9999971f, 2.220001f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1259673f, 0.0f, -0.06000002f), new Quaternion (0.0f, -0.9659258f, 0.0f, -0.2588192f), new Vector3(0.9999971f, 0.9999971f, 2.220001f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1259674f, 0.0f, -0.05999997f), new Quaternion (0.0f, -0.2588189f, 0.0f, -0.9659259f), new Vector3(0.9999971f, 0.9999971f, 2.220001f), 2.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Detonation, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				
				new SBGameplayObjectRotationModel (24.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		// Level 6
		levelSetModel.LevelModels.Add (new SBLevelModel (8.75f, 10.5f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (-1.998235E-08f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, -0.1904762f), new Quaternion (0.0f, 0.0f, 0.1559173f, 0.9877701f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (-1.998235E-08f, 0.0f, 0.1904762f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.GiantBall, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectEllipticalModel(7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.2285714f, -0.1904762f, new Vector3(0.0f, 0.0f, 0.1904762f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.2002986f, 0.0f, 0.09176262f), new Quaternion (0.0f, 0.0f, 0.1559173f, 0.9877701f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (-1.998235E-08f, 0.0f, 0.1904762f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectEllipticalModel(7.0f, 0.33f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.2285714f, -0.1904762f, new Vector3(-0.2002986f, 0.0f, -0.09176262f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.1981876f, 0.0f, 0.0948924f), new Quaternion (0.0f, 0.0f, 0.1559173f, 0.9877701f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (-1.998235E-08f, 0.0f, 0.1904762f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 1.5f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1291429f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1076192f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.3f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectEllipticalModel(7.0f, 0.667f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, 0.2285714f, -0.1904762f, new Vector3(0.1981876f, 0.0f, -0.0948924f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		}));
		
		// Level 7
		levelSetModel.LevelModels.Add (new SBLevelModel (8.25f, 10f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {			
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.085f), new Quaternion (0.0f, 0.3323246f, 0.0f, -0.9431651f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {	
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (-2.827561E-08f, -0.9238802f, -0.3826819f, 1.364065E-07f), null, null, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, -0.1282424f, 0.05219994f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(0.9999918f, 0.9999987f, 1.999984f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.06315152f, -0.1067001f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(0.9999918f, 0.9999987f, 1.999984f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0630303f, 0.1080002f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(0.9999918f, 0.9999987f, 1.999984f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1271515f, -0.05289993f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(0.9999918f, 0.9999987f, 1.999984f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3877676f, 0.007173419f, 0.003017843f, -0.9217244f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Detonation, null),
					new SBBlockModel (new Vector3 (-0.1498394f, 0.0f, -0.001934892f), new Quaternion (0.3877676f, 0.007173419f, 0.003017843f, -0.9217244f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1498394f, 0.0f, 0.001934892f), new Quaternion (0.3877676f, 0.007173419f, 0.003017843f, -0.9217244f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.1406061f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3826835f, 0.0f, 0.0f, 0.9238795f), null, null, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, -0.1282424f, 0.05219994f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.06315152f, -0.1067001f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0630303f, 0.1080002f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1271515f, -0.05289993f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.1406059f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3826835f, 0.0f, 0.0f, 0.9238795f), null, null, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, -0.1282424f, 0.05219994f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.06315152f, -0.1067001f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0630303f, 0.1080002f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1271515f, -0.05289993f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 0.9999968f, 2f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (10.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)				
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (-0.3647259f, -0.3130774f, -0.131711f, 0.8669543f), null, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
		
		// Level 8
		levelSetModel.LevelModels.Add (new SBLevelModel (8.75f, 10.5f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {						
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.1447619f), new Quaternion (0.0f, -0.3826835f, 0.0f, 0.9238795f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (24.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-5.495146E-09f, 0.0f, 0.1047619f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 3.2f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, 1.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),
					new SBBlockModel (new Vector3 (-0.1257143f, 0.0f, -9.158577E-09f), new Quaternion (-0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 3.2f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),				
					new SBBlockModel (new Vector3 (1.499128E-09f, 0.0f, -0.1047619f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), new Vector3(1.0f, 3.2f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),				
					new SBBlockModel (new Vector3 (0.1257143f, 0.0f, 1.831715E-08f), new Quaternion (0.7071068f, 0.0f, 0.0f, 0.7071067f), new Vector3(1.0f, 3.2f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (12.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}),				
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Detonation, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.2085714f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.1f, 1.0f, 1f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.2085714f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.1f, 1.0f, 1f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.2502857f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 3.17f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2502856f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 3.1f), 1.8f, SBBonusType.None, 0, SBBlockType.Normal, null)					
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (24.0f, 0.125f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
											
		})); 
		
		// Level 9
		levelSetModel.LevelModels.Add (new SBLevelModel (8.75f, 10.5f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, new List<SBGameplayObjectModel> {
			
			new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1438095f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4, SBBonusType.None, 0, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
				
				new SBGameplayObjectRotationModel (6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 6, SBEaseType.EaseInOutSine, 0.5f, new Vector3 (0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360f)
			}),
			
		}, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.1438095f), new Quaternion (0.0f, 0.0f, 0.04361939f, 0.9990482f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.8910066f, 0.0f, -0.4539904f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (10.0f, 0.65f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 10, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-6.744043E-09f, 0.0f, 0.1285714f), new Quaternion (0.0f, -0.7071068f, 0.0f, 0.7071068f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1467344f, 0.0f, 0.03973073f), new Quaternion (0.0f, -0.9876884f, 0.0f, 0.1564344f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.09068684f, 0.0f, -0.1040165f), new Quaternion (0.0f, -0.8910065f, 0.0f, -0.4539906f), Vector3.one, 2.25f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0906869f, 0.0f, -0.1040165f), new Quaternion (0.0f, -0.4539904f, 0.0f, -0.8910066f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1467344f, 0.0f, 0.03973079f), new Quaternion (0.0f, 0.1564346f, 0.0f, -0.9876884f), Vector3.one, 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.1438095f), new Quaternion (0.0f, 0.0f, 0.04361906f, -0.9990482f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (16.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 16, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (-1.248897E-08f, 0.0f, 0.2380952f), new Quaternion (0.0f, -0.7071068f, 0.0f, 0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2020305f, 0.0f, 0.1683588f), new Quaternion (0.0f, -0.9238796f, 0.0f, 0.3826834f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.2857143f, 0.0f, -2.081495E-08f), new Quaternion (0.0f, -1f, 0.0f, -4.371139E-08f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),				
					new SBBlockModel (new Vector3 (-0.2020305f, 0.0f, -0.1683588f), new Quaternion (0.0f, -0.9238795f, 0.0f, -0.3826835f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),			
					new SBBlockModel (new Vector3 (3.407109E-09f, 0.0f, -0.2380952f), new Quaternion (0.0f, -0.7071068f, 0.0f, -0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),			
					new SBBlockModel (new Vector3 (0.2020306f, 0.0f, -0.1683587f), new Quaternion (0.0f, -0.3826833f, 0.0f, -0.9238796f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),				
					new SBBlockModel (new Vector3 (0.2857143f, 0.0f, 4.162989E-08f), new Quaternion (0.0f, 8.742278E-08f, 0.0f, -1.0f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),			
					new SBBlockModel (new Vector3 (0.2020305f, 0.0f, 0.1683588f), new Quaternion (0.0f, 0.3826834f, 0.0f, -0.9238796f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)

		})); 
		
		// Level 10
		levelSetModel.LevelModels.Add (new SBLevelModel (8.75f, 10.5f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {						
			
			new SBGameplayObjectClusterModel (new Vector3 (-0.2548572f, 0.0f, 0.1323809f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), null, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.0f, new Vector3(-1.0f, 0.0f, 0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2f, SBBonusType.None, 2, SBBlockType.Detonation, null),
				new SBBlockModel (new Vector3 (-0.1062857f, 0.0f, -0.1219046f), new Quaternion (0.0f, 0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.1062857f, 0.0f, -0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.1062857f, 0.0f, 0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, 0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (-0.1062857f, 0.0f, 0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.1245714f, 0f), new Quaternion (0.0f, -0.1688348f, 0.0f, -0.9856443f), new Vector3(2.28f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, -0.1245714f, 0f), new Quaternion (0.0f, -0.1688348f, 0.0f, -0.9856443f), new Vector3(2.28f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)			
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.2548572f, 0.0f, 0.1323809f), new Quaternion (1.0f, 0.0f, 0.0f, -1.629207E-07f), null, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (7.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.0f, new Vector3(1.0f, 0.0f, 0f), new Vector3 (180.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1f), Vector3.one, 2f, SBBonusType.None, 2, SBBlockType.Detonation, null),
				new SBBlockModel (new Vector3 (-0.1062857f, 0.0f, -0.1219046f), new Quaternion (0.0f, 0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.1062857f, 0.0f, -0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.1062857f, 0.0f, 0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, 0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (-0.1062857f, 0.0f, 0.1219046f), new Quaternion (0.0f, -0.1848945f, 0.0f, -0.9827584f), new Vector3(1f, 1f, 2.28f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, 0.1245714f, 0f), new Quaternion (0.0f, -0.1688348f, 0.0f, -0.9856443f), new Vector3(2.28f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
				new SBBlockModel (new Vector3 (0.0f, -0.1245714f, 0f), new Quaternion (0.0f, -0.1688348f, 0.0f, -0.9856443f), new Vector3(2.28f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)			

			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None) 
						
		})); 

		// Level 11
		levelSetModel.LevelModels.Add (new SBLevelModel (9.0f, 11.0f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.1872727f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.2222222f, 0.0f, -0.1872727f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 45.0f, 0.0f), 0, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.AttractorBall, 0, SBBlockType.Normal, null)							
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.2222222f, 0.0f, -0.1872727f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 45.0f, 0.0f), 0, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)							
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						
					}, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (-0.2222222f, 0.0f, 0.187273f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 45.0f, 0.0f), 0, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)							
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, -1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				new SBGameplayObjectClusterModel (new Vector3 (0.2222222f, 0.0f, 0.187273f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.3826835f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 45.0f, 0.0f), 0, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.09999986f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.GiantBall, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2f, SBBonusType.None, 0, SBBlockType.Normal, null)							
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
						
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (8.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 
				
		// Level 12
		levelSetModel.LevelModels.Add (new SBLevelModel (9.0f, 11.0f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.05f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {	
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3826835f, 0.0f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.6f, new Vector3(1.0f, 0.0f, 0.0f), new Vector3 (45.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {						
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.2f, 1.0f, 1.0f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.2f, 1.0f, 1.0f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (3.0f, 1.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.4444444f, 0.0f, 0f), new Vector3(0.4444444f, 0.0f, 0.0f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {	
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (6.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.6f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (-45.0f, 0.0f, 0.0f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {						
						new SBBlockModel (new Vector3 (0.0f, 0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.2f, 1.0f, 1.0f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel (new Vector3 (0.0f, -0.1222222f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.2f, 1.0f, 1.0f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (3.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.4444444f, 0.0f, 0f), new Vector3(0.4444444f, 0.0f, 0.0f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1222222f, 0.0f, -0.14f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.1400001f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.1400001f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, -0.1400001f), new Quaternion (0.3826833f, 0.0f, 0.0f, -0.9238796f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, -0.1400001f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.1400001f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 4f, SBBonusType.None, 3, SBBlockType.Detonation, null),
					new SBBlockModel (new Vector3 (0.0f, -0.1711113f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1222222f, -0.1711113f, 0f), new Quaternion (0.3826833f, 0.0f, 0.0f, -0.9238796f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1222222f, -0.1711113f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.1222222f, 0.1711113f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (-0.1222222f, 0.1711113f, 0f), new Quaternion (0.3826833f, 0.0f, 0.0f, -0.9238796f), Vector3.one, 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
					new SBBlockModel (new Vector3 (0.0f, 0.1711113f, 0f), new Quaternion (-0.3826835f, 0.0f, 0.0f, 0.9238795f), Vector3.one, 2.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null)										
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		})); 

		// Level 13
		levelSetModel.LevelModels.Add (new SBLevelModel (9.0f, 11.0f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.02272727f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.421408f, -0.1528807f, 0.8300149f, 0.3318406f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3 (32.24f, 45.0f, 150.07f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3588568f, 0.0f, 0.0f, 0.9333926f), Vector3.one, 2.5f, SBBonusType.None, 3, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (42.06f, 0.0f, 0.0f), 0.0f, 360.0f)
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectTranslationModel (2.0f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.4444444f, 0.0f, 0.0f), new Vector3(0.4444444f, 0.0f, 0.0f))
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, -0.1209091f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), null, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (-0.3666667f, 0.0f, 0.0f), new Quaternion (-0.7071068f, 0.0f, 0.0f, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.2444444f, 0.0f, 0.0f), new Quaternion (-0.5364958f, 0.0f, 0.0f, 0.8439031f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.2275f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (-0.356539f, 0.0f, 0.0f, 0.9342805f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.205f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-7.450581E-09f, 0.0f, 0.0f), new Quaternion (-0.1950048f, 0.0f, 0.0f, 0.9808023f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.1825f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (-0.07467908f, 0.0f, 0.0f, 0.9972076f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.16f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.2444444f, 0.0f, 0.0f), new Quaternion (-0.009669388f, 0.0f, 0.0f, 0.9999533f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.1375f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.3666667f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.115f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				})
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.1672727f), new Quaternion (0.0f, 1.0f, 0.0f, -1.629207E-07f), null, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (-0.3666667f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.5f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.2444444f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.4775f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.455f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-7.450581E-09f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.BallBarrier, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.4325f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.41f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.2444444f, 0.0f, 0.0f), new Quaternion (-1.0f, 0.0f, 0.0f, -1.629207E-07f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.3875f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.3666667f, 0.0f, 0.0f), new Quaternion (-0.9999809f, 0.0f, 0.0f, 0.00619284f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.365f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				})
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.47f), new Quaternion (0.0f, 1.0f, 0.0f, -1.629207E-07f), null, null, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (-0.3666667f, 0.0f, 0.0f), new Quaternion (-0.7071068f, 0.0f, 0.0f, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.2444444f, 0.0f, 0.0f), new Quaternion (-0.5364958f, 0.0f, 0.0f, 0.8439031f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.2275f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-0.1222222f, 0.0f, 0.0f), new Quaternion (-0.356539f, 0.0f, 0.0f, 0.9342805f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.205f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (-7.450581E-09f, 0.0f, 0.0f), new Quaternion (-0.1950048f, 0.0f, 0.0f, 0.9808023f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.1825f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.1222222f, 0.0f, 0.0f), new Quaternion (-0.07467908f, 0.0f, 0.0f, 0.9972076f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.16f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.2444444f, 0.0f, 0.0f), new Quaternion (-0.009669388f, 0.0f, 0.0f, 0.9999533f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.1375f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				}),
				new SBBlockModel (new Vector3 (0.3666667f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (8.0f, 0.115f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
				})
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.3172727f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.421408f, -0.1528807f, 0.8300149f, 0.3318406f), null, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3 (32.24f, 45.0f, 150.07f), 0.0f, 360.0f)
				}, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3588568f, 0.0f, 0.0f, 0.9333926f), Vector3.one, 2.5f, SBBonusType.None, 3, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (42.06f, 0.0f, 0.0f), 0.0f, 360.0f)
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectTranslationModel (2.0f, 1.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.4444444f, 0.0f, 0.0f), new Vector3(0.4444444f, 0.0f, 0.0f))
			}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.7071068f, 0.7071067f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.2033333f, 0.0f, 0.1727274f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
					
					new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.421408f, -0.1528807f, 0.8300149f, 0.3318406f), null, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, -1.0f), new Vector3 (32.24f, 45.0f, 150.07f), 0.0f, 360.0f)
					}, new List<SBGameplayObjectModel> {
						new SBBlockModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.3588568f, 0.0f, 0.0f, 0.9333926f), Vector3.one, 2.5f, SBBonusType.None, 3, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
							new SBGameplayObjectRotationModel (4.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (42.06f, 0.0f, 0.0f), 0.0f, 360.0f)
						})
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
					
				}, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectEllipticalModel(4.0f, 0.25f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.0f, 0.2033333f, 0.1663636f, new Vector3(-0.2033333f, 0.0f, 1.083721E-08f))
				}, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, null, null, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		}));

		// Level 14
		levelSetModel.LevelModels.Add (new SBLevelModel (8.75f, 10.5f, new Vector3 (0.0f, 0.0f, 0.0f), 1, 0.0f, null, new List<SBGameplayObjectClusterModel> {
			
			new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.07238095f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new List<SBGameplayObjectClusterModel> {
				
				new SBGameplayObjectClusterModel (new Vector3 (0.0f, 0.0f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), null, null, new List<SBGameplayObjectModel> {
					new SBBlockModel (new Vector3 (0.0f, -0.04571429f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), 3f, SBBonusType.None, 0, SBBlockType.Detonation, new List<SBGameplayObjectDynamicModel> {
						new SBGameplayObjectTranslationModel (1.5f, 0.0f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.09142857f, 0.0f))
					})
				}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
				
			}, new List<SBGameplayObjectDynamicModel> {
				new SBGameplayObjectRotationModel (12.0f, 0.0f, 0.0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(0.0f, 1.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), 0.0f, 360.0f)
			}, new List<SBGameplayObjectModel> {
				new SBBlockModel (new Vector3 (-0.2457143f, 0.0f, -0.2047619f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 0.5f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.04571429f, 0.0f), new Vector3(0.0f, 0.04571429f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.1211428f, 0.01682854f, -0.2047619f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 0.62f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.06254284f, 0.0f), new Vector3(0.0f, 0.02888573f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.0f, 0.03129359f, -0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 0.74f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.07700787f, 0.0f), new Vector3(0.0f, 0.0144207f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.1211428f, 0.04136352f, -0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 0.86f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.08707781f, 0.0f), new Vector3(0.0f, 0.004350764f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.2457143f, 0.04562408f, -0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 0.98f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.09133837f, 0.0f), new Vector3(0.0f, 9.020397E-05f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.2457143f, 0.005729553f, 0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.46f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.0514438f, 0.0f), new Vector3(0.0f, 0.03998477f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.1211428f, -0.01136869f, 0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.58f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.0343456f, 0.0f), new Vector3(0.0f, 0.05708297f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.0f, -0.02687021f, 0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.7f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.01884408f, 0.0f), new Vector3(0.0f, 0.07258448f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.1211428f, -0.03859785f, 0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.82f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.007116434f, 0.0f), new Vector3(0.0f, 0.08431214f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.2457143f, -0.04490456f, 0.2047621f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.94f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.000809724f, 0.0f), new Vector3(0.0f, 0.09061884f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.2457143f, -0.03859784f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 2.18f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.007116444f, 0.0f), new Vector3(0.0f, 0.08431213f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.2457143f, -0.04490456f, 0.1009524f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 2.06f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.000809724f, 0.0f), new Vector3(0.0f, 0.09061885f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (-0.2457143f, -0.02687019f, -0.1009525f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 2.3f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.0188441f, 0.0f), new Vector3(0.0f, 0.07258447f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.2457143f, 0.04347687f, -0.1009525f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.1f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.08919116f, 0.0f), new Vector3(0.0f, 0.002237415f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.2457143f, 0.02202302f, 0.1009525f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 2.77f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.34f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.0677373f, 0.0f), new Vector3(0.0f, 0.02369127f, 0.0f))
				}),
				new SBBlockModel (new Vector3 (0.2457143f, 0.03522347f, 0.0f), new Quaternion (0.0f, 0.0f, 0.0f, 1.0f), Vector3.one, 4.03f, SBBonusType.GiantBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel> {
					new SBGameplayObjectTranslationModel (1.5f, 1.22f, 0.0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0.0f, -0.08093775f, 0.0f), new Vector3(0.0f, 0.01049082f, 0.0f))
				})
			}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			
		}));

	
		// Hands back the populated set, still without a sky type, which LevelSetData sets next.
		// Several levels space their motion models by stepping one float argument. In Level 13 the
		// block rotation models' second float runs 0.25, 0.2275, 0.205 down to 0.115, dropping
		// 0.0225 per block, and the row turned by the half-turn cluster runs the same steps from
		// 0.5. In Level 14 the translation models step it by 0.12, from 0.5 up to 2.3. In Level 6
		// the three elliptical models use 0, 0.33 and 0.667. Adding a block to such a row means
		// picking a value on the same step.
		return levelSetModel;
	}
	
	#endregion	
}
