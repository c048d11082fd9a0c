/*
 * Builds the data for fifteen levels as a tree of plain model objects and returns it as one
 * SBLevelSetModel. A single static method creates the set and appends one SBLevelModel per level.
 * Each level holds top-level SBGameplayObjectClusterModel nodes. A node carries a local position
 * and quaternion, optional child clusters, optional motion entries (SBGameplayObjectRotationModel
 * or SBGameplayObjectTranslationModel) and optional SBBlockModel entries; single blocks may also
 * carry their own motion list. A null argument stands for an absent list everywhere, and no state
 * is kept between calls, so every call builds a new, independent graph.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class derives from MonoBehaviour but declares no fields and no Unity message methods. Its
/// one member is static, so LevelSetData can be called through the type name without any instance
/// being attached to a GameObject.
/// </summary>
public class SBLevelDataFourthCasualSet : MonoBehaviour 
{
	/// <summary>
	/// Returns a newly allocated SBLevelSetModel on every call, so a caller may change the returned
	/// models without affecting what later calls produce; the cost is that the whole tree of
	/// several hundred model objects is constructed each time. Quaternions below are written as (x,
	/// y, z, w). A turn of angle a about an axis has w = cos(a/2), so (0, 0.7071068, 0, 0.7071067)
	/// is 90 degrees about y, and 0.3826835 with 0.9238795 gives 45 degrees. A quaternion q and its
	/// negation -q describe the same turn.
	/// </summary>
	public static SBLevelSetModel LevelSetData()
	{
		// LevelModels is filled straight after construction with no null check, so the
		// SBLevelSetModel constructor has to leave that collection ready to receive Add calls. The
		// levels end up in the order the Add statements run, so moving one statement block moves
		// that level's position in the set.
		SBLevelSetModel retVal = new SBLevelSetModel();
		// All fifteen levels pass the same leading arguments (9.3f, 12, a zero vector, 1, 0, null)
		// and differ only in their cluster lists. Here the top-level cluster at z 0.03416667
		// swings about y between -45 and 45 on an AutoReverse loop and holds one Redirect block.
		// Its child at z 0.3383333 is yawed 45 degrees (0.3826835 = sin 22.5), which matches the
		// (0, 45, 0) vector in its own rotation entry, and it swings about z. The innermost child
		// is a 2 by 2 by 2 cube of Normal blocks at plus or minus 0.05913978 in x and y and
		// 0.04704301 in z.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.03416667f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0.3383333f),new Quaternion(0,0.3826835f,0,0.9238795f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,1.589457E-07f),new Quaternion(0,0,0,1),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(4, 0.5f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), -90.0f, 90.0f)
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-0.05913978f, -0.05913978f, -0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.05913978f, -0.05913978f, 0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.05913978f, 0.05913978f, -0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.05913978f, 0.05913978f, 0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.05913978f, -0.05913978f, -0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.05913978f, -0.05913978f, 0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.05913978f, 0.05913978f, -0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.05913978f, 0.05913978f, 0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4, 0.5f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 1), new Vector3(0, 45, 0), -90.0f, 90.0f)
						})
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(4, 0.5f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), -45.0f, 45.0f)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(0,0,-0.1941667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Second level: one static top-level cluster at z 0.1208333 passes null for its own
		// dynamics and objects and holds two moving children. The first child is yawed -45 degrees
		// and holds four Normal blocks on the 0.05913978 by 0.04704301 grid, with 2.5 on one
		// diagonal and 1.5 on the other; it turns 0 to 360 about (0,-1,0) on a Repeat loop. The
		// second child, at z -0.0325, holds three Redirect blocks: one at z 0.25 turned 180
		// degrees, and two at x plus or minus 0.279 yawed plus and minus 50 degrees (0.4226183 =
		// sin 25). It turns about (0,1,0), the opposite axis to the first child.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1208333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,-4.967054E-08f),new Quaternion(0,-0.3826835f,0,0.9238795f),null ,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(24, 0.125f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0.0f, 360.0f)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.05913978f,0,-0.04704301f),new Quaternion(0,0,0,1), new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,0,0.04704301f),new Quaternion(0,0,0,1), new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0,-0.04704301f),new Quaternion(0,0,0,1), new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0,0.04704301f),new Quaternion(0,0,0,1), new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,-0.0325f),new Quaternion(0,0,0,1),null ,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(18, 0f, 0, false, SBLoopType.Repeat, SBEaseType.Linear, 3, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0.0f, 360.0f)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.410045E-08f,0,0.25f),new Quaternion(0,1,0,-1.629207E-07f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.279363f,0,-0.125f),new Quaternion(0,0.4226183f,0,0.9063078f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(0.2793631f,0,-0.1249999f),new Quaternion(0,-0.4226183f,0,0.9063078f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Third level: here the top-level cluster at z 0.0825 does the moving, turning 0 to 360
		// about y on a Repeat loop. Its three children pass null for both children and dynamics,
		// so each moves only with it. One child holds three Redirect blocks with tilted,
		// mixed-axis quaternions. Another is a vertical column of four Normal blocks at y offsets
		// of plus or minus 1 and 3 times 0.05913978; the child's own y of 0.05913978 shifts it so
		// the column spans y -0.1182795 to 0.2365591. The last child is yawed 60 degrees
		// (0.5000001 = sin 30) and holds a triangle of Normal blocks, one of which carries
		// TimeWarpBall.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0, 0, 0.0825f),new Quaternion(0, 0, 0, 1), 
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-1.175037E-08f, 0f, 0.2083331f),new Quaternion(-1.022797E-08f, 0.9722394f, -0.2339886f, -4.249793E-08f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Redirect, null),
									new SBBlockModel(new Vector3(-0.2328025f, 0f, -0.1041668f),new Quaternion(-0.3126138f, 0.4662875f, 0.1804876f, 0.8076341f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Redirect, null),
									new SBBlockModel(new Vector3(0.2328026f, 0f, -0.1041668f),new Quaternion(-0.186185f, -0.4883084f, -0.1074939f, 0.8457749f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Redirect, null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0f, 0.05913978f, 0f),new Quaternion(0f, 0f, 0f, 1f), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0f, -0.1774193f, 0f),new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, -0.05913977f, 0f),new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.05913978f, 0f),new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0f, 0.1774193f, 0f),new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0, 0, -0.003333271f),
								new Quaternion(0, 0.5000001f, 0, 0.8660254f), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-1.034033E-08f, 0f, 0.1833333f),new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.2048662f, 0f, -0.0916667f),new Quaternion(0f, -0.9659258f, 0f, -0.2588192f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(0.2048663f, 0f, -0.09166662f),new Quaternion(0f, -0.2588189f, 0f, -0.9659259f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						}, 
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(13.5f, 0, 0, false, SBLoopType.Repeat, SBEaseType.Linear, 3, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
						})
		}));
		
		// Fourth level: the top-level cluster is yawed 90 degrees and turns about y. Its first
		// child uses the six-argument SBBlockModel overload for an X of five blocks with
		// SuperCannon at the centre; 0.1182796 and 0.09408602 are twice the usual 0.05913978 and
		// 0.04704301. The next four children repeat one arm at parent yaws of 0, 90, 180 and 270
		// degrees. Each arm has a Redirect block pitched -45 degrees that rocks between 45 and -45
		// about (-1,0,0), and a Normal block at y 0.260215 whose translation end (0,-0.5204301,0)
		// is exactly -2 × 0.260215. Only the first arm's Redirect passes 0, not 1, as seventh
		// argument.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1458333f),new Quaternion(0,0.7071068f,0,0.7071067f),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,null,
						new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.1182796f,0,-0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0),
							new SBBlockModel(new Vector3(-0.1182796f,0,0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0),
							new SBBlockModel(new Vector3(0,0,0f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.SuperCannon,0),
							new SBBlockModel(new Vector3(0.1182796f,0,-0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0),
							new SBBlockModel(new Vector3(0.1182796f,0,0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0, 0, -0.3f), new Quaternion(0, 0, 0, 1), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0,0,1.192093E-07f),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectRotationModel(3F, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 45.0f, -45.0f)
									}),
									new SBBlockModel(new Vector3(0,0.260215f,0.2016667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4.2f,SBBonusType.None,0,SBBlockType.Normal,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectTranslationModel(3, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 0), new Vector3(0, -0.5204301f, 0f))
									})
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0.7071068f,0,0.7071067f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0, 0, -0.3f), new Quaternion(0, 0, 0, 1), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0,0,1.192093E-07f),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectRotationModel(3F, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 45.0f, -45.0f)
									}),
									new SBBlockModel(new Vector3(0,0.260215f,0.2016667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4.2f,SBBonusType.None,0,SBBlockType.Normal,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectTranslationModel(3, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 0), new Vector3(0, -0.5204301f, 0f))
									})
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),

					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,1,0,-1.629207E-07f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,-0.3f),new Quaternion(0,0,0,1),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0,0,1.192093E-07f),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectRotationModel(3F, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 45.0f, -45.0f)
									}),
									new SBBlockModel(new Vector3(0,0.260215f,0.2016667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4.2f,SBBonusType.None,0,SBBlockType.Normal,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectTranslationModel(3, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 0), new Vector3(0, -0.5204301f, 0f))
									})
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0.7071066f,0,-0.7071069f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0, 0, -0.3f), new Quaternion(0, 0, 0, 1), null, null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0,0,1.192093E-07f),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectRotationModel(3F, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 45.0f, -45.0f)
									}),
									new SBBlockModel(new Vector3(0,0.260215f,0.2016667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4.2f,SBBonusType.None,0,SBBlockType.Normal,
									new List<SBGameplayObjectDynamicModel>
									{
										new SBGameplayObjectTranslationModel(3, 0f, 0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine,0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 0), new Vector3(0, -0.5204301f, 0f))
									})
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(24, 1.19f, 0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
				})
		}));

		// Fifth level: the top-level cluster at z 0.09833333 turns 0 to 360 about y. Three of its
		// children place spinners at (0, 0.1491667) and (plus or minus 0.1666866, -0.0745833),
		// yawed -90, 150 and 30 degrees (q and -q agree), which puts them 120 degrees apart. Each
		// of these children wraps a grandchild that holds a triangle of Normal blocks valued 3,
		// 4.75 and 3 and spins about (0,-1,0), against the parent's (0,1,0). Only the second
		// spinner's 4.75 block carries DestructoBall. The fourth child is yawed about 51 degrees
		// (0.4295657 is roughly sin 25.44) and holds three Redirect blocks that have no motion of
		// their own.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.09833333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(-8.413267E-09f,0,0.1491667f),new Quaternion(0,-0.7071068f,0,0.7071068f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0, 360)
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-4.371139E-09f,0,0.0775f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.08660253f,0,-0.03875002f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4.75f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.08660255f,0,-0.03874998f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(-0.1666866f,0,-0.07458337f),new Quaternion(0,-0.9659258f,0,-0.2588192f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0, 360)
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-4.371139E-09f,0,0.0775f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.08660253f,0,-0.03875002f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4.75f,SBBonusType.DestructoBall,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.08660255f,0,-0.03874998f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.1666866f,0,-0.0745833f),new Quaternion(0,-0.2588189f,0,-0.9659259f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0, 360)
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-4.371139E-09f,0,0.0775f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.08660253f,0,-0.03875002f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4.75f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.08660255f,0,-0.03874998f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0.4295657f,0,0.9030356f),null,null,
						new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.367743E-08f,0,0.2425f),new Quaternion(0,-0.9406441f,0,0.3393947f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.2709821f,0,-0.1212501f),new Quaternion(0,-0.7642464f,0,-0.6449244f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(0.2709822f,0,-0.12125f),new Quaternion(0,0.1763977f,0,-0.984319f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(9f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
				})
		}));

		// Sixth level: this is the first level in the set with several top-level clusters, three
		// of them, all near z 0.08; each has an AutoReverse swing whose first argument is 6. The
		// first cluster is rolled 90 degrees about z and swings about z from 90 to -90. Its child
		// is yawed 90 degrees, raised to y 0.3021505 and swings about y. That child holds a
		// plus-shaped layer of blocks around a Detonation block (seventh argument 3), one of them
		// carrying AttractorBall, a 6 block beneath it, and two Redirect blocks lower down at y
		// -0.3064516 and -0.6731183. The second cluster holds four Normal blocks in a diamond, and
		// the third holds a lone Redirect block.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.08333334f),new Quaternion(0,0,0.7071068f,0.7071067f),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0.3021505f,0),new Quaternion(0,0.7071068f,0,0.7071067f),null,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 90.0f, -90.0f)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.003225806f,-0.02580645f,0.004166667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),6f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.003225806f,0.09247312f,-0.08916667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.AttractorBall,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.003225806f,0.09247312f,0.004166667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),8f,SBBonusType.None,3,SBBlockType.Detonation,null),
							new SBBlockModel(new Vector3(0.1150538f,0.09247312f,0.004166667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0,-0.3064516f,0),new Quaternion(0.7071066f,0,0,-0.7071069f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(0,-0.6731183f,0),new Quaternion(0.7071066f,-2.980233E-08f,-2.980233E-08f,-0.7071069f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.1150538f,0.09247308f,0.004166665f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0,0.09247303f,0.08916662f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 1), new Vector3(0, 0, 0), 90.0f, -90.0f)
				}),
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.08416667f),new Quaternion(0,-0.3826835f,0,0.9238795f),null,
				new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 45, 0), 90.0f, -90.0f)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-6.580208E-09f,0,0.1166667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.1505376f,0,-1.019932E-08f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(1.795143E-09f,0,-0.1166667f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.1505376f,0,2.039865E-08f),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None),
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.0775f),new Quaternion(0,0,0,1),null,
				new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(6f, 0f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 45, 0), -45.0f, 45.0f)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-0.3698925f,0,0.3425001f),new Quaternion(0,-0.9396377f,0,-0.3421712f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Seventh level: the first two top-level clusters share z 0.06333333 and both turn 0 to
		// 360 about (-1,0,0). Their arguments match except the second value (0 and 0.25), and the
		// second cluster starts pitched -90 degrees about x. The first holds columns at x plus or
		// minus 0.1182796 with Unbreakable ends and Normal middles, plus a Redirect block at x
		// 0.4655914 yawed -90. The second is a 3 by 3 grid with x steps of 0.2365591 (4 ×
		// 0.05913978): its outer z rows are Unbreakable and its middle row is Normal with a
		// SuperCannon centre. It also holds the mirrored Redirect block at x -0.4655914. The third
		// cluster is a row of five Normal blocks, each turning on its own; starting pitch and
		// second argument alternate together (-45 with 0.125, -90 with 0.25).
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.06333333f),new Quaternion(0,0,0,1),null ,
				new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(16f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-0.1182796f,0,-0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(-0.1182796f,0,0),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.1182796f,0,0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0.1182796f,0,-0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0.1182796f,0,0),new Quaternion(0,0,0,1),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.1182796f,0,0.09408602f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0.4655914f,0,0),new Quaternion(0,-0.7071069f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None),
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.06333333f),new Quaternion(-0.7071068f,0,0,0.7071067f),null,
				new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(16f, 0.25f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-0.2365591f,0,-0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(-0.2365591f,0,0),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.2365591f,0,0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0,0,-0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.SuperCannon,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0,0,0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0.2365591f,0,-0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(0.2365591f,0,0),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.2365591f,0,0.09408601f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
					new SBBlockModel(new Vector3(-0.4655914f,0,0),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None),
			new SBGameplayObjectClusterModel(new Vector3(0,0,-0.1208333f),new Quaternion(0,0,0,1),null,null,
				new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-0.2365591f,0,0),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32f, 0.125f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.69f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
					}),
					new SBBlockModel(new Vector3(-0.1182796f,0,0),new Quaternion(-0.7071068f,0,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32f, 0.25f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.69f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
					}),
					new SBBlockModel(new Vector3(0,0,0),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32f, 0.125f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.69f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
					}),
					new SBBlockModel(new Vector3(0.1182796f,0,0),new Quaternion(-0.7071068f,0,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32f, 0.25f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.69f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
					}),
					new SBBlockModel(new Vector3(0.2365591f,0,0),new Quaternion(-0.3826835f,0,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(32f, 0.125f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.69f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
					})
				},SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Eighth level: the top-level cluster at z 0.1183333 turns 0 to 360 about (0,-1,0). Its
		// first child places four Redirect blocks at (0, plus or minus 0.25) and (plus or minus
		// 0.3225806, 0), yawed 135, 45, -45 and -135 degrees (0.9238796 = sin 67.5). The second
		// child starts from a general quaternion and turns about z. Inside it, a grandchild
		// pitched 90 degrees about x holds six Normal blocks yawed in 60 degree steps from -90,
		// one carrying AttractorBall. The third child passes null for both children and objects,
		// so it holds only its rotation entry. Both rotating children pass (0, 45.00001, 270) and
		// differ in their second argument, 0.39 against 0.37.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1183333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,-1.192093E-07f),new Quaternion(0,0,0,1),null,null,
						new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.410045E-08f,0,0.25f),new Quaternion(0,0.9238796f,0,0.3826834f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.3225806f,0,-2.185569E-08f),new Quaternion(0,0.3826834f,0,0.9238796f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(3.846735E-09f,0,-0.25f),new Quaternion(0,-0.3826835f,0,0.9238795f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(0.3225806f,0,4.371138E-08f),new Quaternion(0,-0.9238796f,0,0.3826833f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,-1.192093E-07f),new Quaternion(-0.1629388f,-0.3462624f,-0.393369f,-0.8359511f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0.7071068f,-8.381902E-09f,-2.980232E-08f,0.7071068f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-1.104535E-08f,0,0.1958333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.2188344f,0,0.09791669f),new Quaternion(0,-0.9659258f,0,0.2588191f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.2188343f,0,-0.0979167f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(3.013276E-09f,0,-0.1958333f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.2188344f,0,-0.09791663f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),4f,SBBonusType.AttractorBall,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.2188344f,0,0.09791669f),new Quaternion(0,0.2588191f,0,-0.9659258f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4f, 0.39f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 1), new Vector3(0, 45.00001f, 270), 0, 360)
						}),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0.7070197f,0.4920845f,0.01110646f,-0.507792f),null,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4f, 0.37f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 45.00001f, 270), 0, 360)
						},null,SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(24f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0, 360)
				})
		}));

		// Ninth level: the top-level cluster at z 0.09583333 turns 0 to 360 about z. It carries
		// fourteen Normal blocks round an oval, with x up to plus or minus 0.3144929 and z plus or
		// minus 0.25, each yawed to follow the curve; one of them holds ExplosionBall. Its only
		// child holds two Redirect blocks back to back at x plus or minus 0.05913978, yawed plus
		// and minus 90 degrees, and spins about y with 14 as the seventh argument, where the
		// parent uses 2. The child's quaternion is a 39.57 degree yaw (0.3384916 = sin 19.785),
		// the same 39.57 that appears in its rotation entry's vector, so changing one without the
		// other breaks that match.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.09583333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0.3384916f,0,0.9409694f),null, 
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(10, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 14, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, 1, 0), new Vector3(0, 39.57f, 0), 0, 360)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(0.05913978f,0,1.291434E-07f),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.05913978f,0,0),new Quaternion(0,-0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(10, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, 0, 1), new Vector3(0, 0, 0), 0, 360)
				},new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-1.410045E-08f,0,0.25f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.1399625f,0,0.2252422f),new Quaternion(0,-0.8467242f,0,0.532032f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.2522037f,0,0.1558724f),new Quaternion(0,-0.9438833f,0,0.3302791f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.3144929f,0,0.05563023f),new Quaternion(0,-0.9937122f,0,0.1119645f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.3144929f,0,-0.05563028f),new Quaternion(0,-0.9937122f,0,-0.1119647f),new Vector3(1,1,1),3f,SBBonusType.ExplosionBall,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.2522037f,0,-0.1558725f),new Quaternion(0,-0.9438833f,0,-0.3302791f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(-0.1399624f,0,-0.2252423f),new Quaternion(0,-0.8467241f,0,-0.5320322f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(3.846735E-09f,0,-0.25f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.1399625f,0,-0.2252422f),new Quaternion(0,-0.532032f,0,-0.8467243f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.2522038f,0,-0.1558724f),new Quaternion(0,-0.3302789f,0,-0.9438834f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.3144929f,0,-0.05563022f),new Quaternion(0,-0.1119644f,0,-0.9937122f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.3144929f,0,0.0556303f),new Quaternion(0,0.1119644f,0,-0.9937122f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.2522037f,0,0.1558724f),new Quaternion(0,0.3302791f,0,-0.9438833f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
					new SBBlockModel(new Vector3(0.1399624f,0,0.2252422f),new Quaternion(0,0.5320321f,0,-0.8467242f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null)
				},SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Tenth level: under a static top-level cluster at z 0.1383333, a child flipped 180
		// degrees about x turns 0 to 360 about x. It holds a bar of 24 blocks in 2 by 2 columns
		// along x at -7, -1, 1, 3, 5 and 7 times 0.05913978. The -7 column is four Redirect blocks
		// yawed 90 degrees; the rest are Normal, and one of them holds GiantBall. A grandchild at
		// x 0.1677419 holds eight Unbreakable blocks with the only non-unit scale in the set,
		// (2.249411, 1.48552, 1). Four of them lie at z plus or minus 0.1391667 and four, pitched
		// 90 degrees, sit at y plus or minus 0.1795699, so they frame the bar at net x 0.3236559
		// and 0.0344086.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1383333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,-1.986822E-08f),new Quaternion(1,0,0,-1.629207E-07f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0.1677419f,0,0.0008331935f),new Quaternion(0,0,0,1),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(0.155914f,0,-0.1391667f),new Quaternion(0,0,0,1),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.1333333f,0,-0.1391667f),new Quaternion(0,0,0,1),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.1333333f,0,0.1391667f),new Quaternion(0,0,0,1),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(0.155914f,0,0.1391667f),new Quaternion(0,0,0,1),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.1333333f,0.1795699f,0),new Quaternion(0.7071068f,0,0,0.7071067f),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(0.155914f,0.1795699f,0),new Quaternion(0.7071068f,0,0,0.7071067f),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(0.155914f,-0.1795699f,0),new Quaternion(0.7071068f,0,0,0.7071067f),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.1333333f,-0.1795699f,0),new Quaternion(0.7071068f,0,0,0.7071067f),new Vector3(2.249411f,1.48552f,1f),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(16f, 0.5f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(1, 0, 0), new Vector3(0, 0, 0), 0, 360)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.4139785f,-0.05913978f,-0.04704301f),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.4139785f,-0.05913978f,0.04704301f),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.4139785f,0.05913978f,-0.04704301f),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.4139785f,0.05913978f,0.04704301f),new Quaternion(0,0.7071068f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,1,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.05913977f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913977f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913977f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913977f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.1774193f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.1774193f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.1774193f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.1774193f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.GiantBall,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2956989f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2956989f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2956989f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2956989f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.4139785f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.4139785f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.4139785f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.4139785f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Eleventh level: the top-level cluster at z 0.1591667 starts yawed -45 degrees, since
		// (0,0.3826833,0,-0.9238796) is the negation of that turn, and it turns 0 to 360 about y.
		// Its first child holds four Redirect blocks with no motion of their own, at (0, plus or
		// minus 0.3333333) and (plus or minus 0.4301075, 0), yawed 180, 90, 0 and -90 degrees. The
		// second child sits at y -0.2967742 and moves on an AutoReverse translation from (0,0,0)
		// to (0,0.4655914,0). It holds a 2 by 4 by 2 stack of sixteen Normal blocks at x plus or
		// minus 0.05913978 and y plus or minus 1 and 3 times that spacing, valued 3.5, 4 and 5,
		// with one holding DestructoBall.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1591667f),new Quaternion(0,0.3826833f,0,-0.9238796f),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,null,
						new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.88006E-08f,0,0.3333333f),new Quaternion(0,1,0,-4.371139E-08f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(-0.4301075f,0,-2.914093E-08f),new Quaternion(0,0.7071067f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(5.128981E-09f,0,-0.3333333f),new Quaternion(0,-3.346584E-08f,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(0.4301075f,0,5.828185E-08f),new Quaternion(0,-0.7071069f,0,0.7071067f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,-0.2967742f,0),new Quaternion(0,0,0,1),null,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectTranslationModel(3, 0f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 0), new Vector3(0, 0.4655914f, 0f))
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-0.05913978f,-0.1774193f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,-0.1774193f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,-0.05913977f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,-0.05913977f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.DestructoBall,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,0.1774193f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.05913978f,0.1774193f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.1774193f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.1774193f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.05913977f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,-0.05913977f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.1774193f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),5f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.05913978f,0.1774193f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(24f, 1.75f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, 1, 0), new Vector3(0, 45, 0), 0, 360)
				})
		}));

		// Twelfth level: a static top-level cluster sits at z 0.1283333. One of its children spins
		// two Redirect blocks at z plus or minus 0.3108333 about (0,-1,0). The other child turns
		// about y, and its own child turns about z inside it, so those two turns are nested. The
		// inner cluster stacks five flat rings along y: ten blocks at y 0, six at plus or minus
		// 0.116129 and three at plus or minus 0.2462365, with the value after the scale falling
		// from 3 to 2 to 1 outward. In the ten-block ring each block steps 36 degrees (0.8910065 =
		// sin 63, so 126 after 90), which is 360 / 10. Each three-block ring holds one Detonation
		// block.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1283333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(11.5f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 0, 0), 0, 360)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.753156E-08f,0,0.3108333f),new Quaternion(0,0.9981349f,0,0.06104835f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
							new SBBlockModel(new Vector3(4.782775E-09f,0,-0.3108333f),new Quaternion(0,-0.06104852f,0,0.9981349f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),
								new List<SBGameplayObjectClusterModel>
								{
									new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-1.156237E-08f,0,0.205f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1554787f,0,0.1658485f),new Quaternion(0,-0.8910065f,0,0.4539905f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.2515698f,0,0.06334846f),new Quaternion(0,-0.9876884f,0,0.1564344f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.2515698f,0,-0.06334849f),new Quaternion(0,-0.9876884f,0,-0.1564344f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1554786f,0,-0.1658485f),new Quaternion(0,-0.8910065f,0,-0.4539906f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(3.154324E-09f,0,-0.205f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1554787f,0,-0.1658485f),new Quaternion(0,-0.4539904f,0,-0.8910066f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.2515698f,0,-0.06334849f),new Quaternion(0,-0.1564344f,0,-0.9876884f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.2515698f,0,0.06334854f),new Quaternion(0,0.1564346f,0,-0.9876884f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1554787f,0,0.1658485f),new Quaternion(0,0.4539905f,0,-0.8910065f),new Vector3(1,1,1),3f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None),
									new SBGameplayObjectClusterModel(new Vector3(0,0.116129f,0),new Quaternion(0,0,0,1),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-7.896251E-09f,0,0.14f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1564433f,0,0.07000001f),new Quaternion(0,-0.9659258f,0,0.2588191f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1564433f,0,-0.07000003f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(2.154172E-09f,0,-0.14f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1564433f,0,-0.06999998f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1564433f,0,0.07000001f),new Quaternion(0,0.2588191f,0,-0.9659258f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None),
									new SBGameplayObjectClusterModel(new Vector3(0,0.2462365f,0),new Quaternion(0,0,0,1),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-4.136131E-09f,0,0.07333333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.08194648f,0,-0.03666668f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),1f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.08194649f,0,-0.03666665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),1f,SBBonusType.None,1,SBBlockType.Detonation,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None),
									new SBGameplayObjectClusterModel(new Vector3(0,-0.116129f,0),new Quaternion(0,0,0,1),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-7.896251E-09f,0,0.14f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1564433f,0,0.07000001f),new Quaternion(0,-0.9659258f,0,0.2588191f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.1564433f,0,-0.07000003f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(2.154172E-09f,0,-0.14f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1564433f,0,-0.06999998f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.1564433f,0,0.07000001f),new Quaternion(0,0.2588191f,0,-0.9659258f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None),
									new SBGameplayObjectClusterModel(new Vector3(0,-0.2462365f,0),new Quaternion(0,0,0,1),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-4.136131E-09f,0,0.07333333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1f,SBBonusType.None,1,SBBlockType.Detonation,null),
											new SBBlockModel(new Vector3(-0.08194648f,0,-0.03666668f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),1f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.08194649f,0,-0.03666665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),1f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None)
								},new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(10f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 0, 1), new Vector3(0, 0, 0), 0, 360)
								})
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(13f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
						})
				},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Thirteenth level: the top-level cluster at z 0.09833333 starts yawed about 163.4 degrees
		// (0.9895691 = sin 81.72) and turns about y. Its child is rolled 90 degrees about z and
		// turns about z, and the (0,0,90) vector in that rotation matches the roll. Beneath it,
		// one grandchild holds two Redirect blocks with seventh argument 3 at opposite corners,
		// plus or minus (0.2688172, 0.2083333), yawed 0 and 180 degrees. Two more grandchildren,
		// at y plus and minus 0.3225806, each hold a cube of eight Normal blocks spinning about
		// (-1,0,0). Their (0,0,135) vector matches their 135 degree roll (0.9238796 = sin 67.5).
		// Only the upper cube has a BallBarrier block.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.09833333f),new Quaternion(0,0.9895691f,0,0.1440589f),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0.7071068f,0.7071067f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(-0.2705969f,-0.2705962f,-0.6532813f,0.6532829f),
								new List<SBGameplayObjectClusterModel>
								{
									new SBGameplayObjectClusterModel(new Vector3(-1.757256E-13f,-1.243532E-14f,2.980232E-08f),new Quaternion(0.02488733f,-9.660289E-08f,0.02447304f,0.9993907f),null,null,
										new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-0.2688172f,0,-0.2083333f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,3,SBBlockType.Redirect,null),
											new SBBlockModel(new Vector3(0.2688172f,0,0.2083333f),new Quaternion(0,1,0,-1.629207E-07f),new Vector3(1,1,1),1.5f,SBBonusType.None,3,SBBlockType.Redirect,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None)
								},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0,0.3225806f,0),new Quaternion(-0.2705981f,-0.2705981f,-0.6532816f,0.6532815f),
								new List<SBGameplayObjectClusterModel>
								{
									new SBGameplayObjectClusterModel(new Vector3(5.438302E-08f,3.43811E-14f,-1.826364E-07f),new Quaternion(0,0,0.9238796f,0.3826833f),null,
										new List<SBGameplayObjectDynamicModel>
										{
											new SBGameplayObjectRotationModel(8f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 135), 0, 360)
										},new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-0.05913978f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.BallBarrier,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None)
								},null,null,SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0,-0.3225806f,0),new Quaternion(-0.2705981f,-0.2705981f,-0.6532816f,0.6532815f),
								new List<SBGameplayObjectClusterModel>
								{
									new SBGameplayObjectClusterModel(new Vector3(5.438302E-08f,3.43811E-14f,-1.826364E-07f),new Quaternion(0,0,0.9238796f,0.3826833f),null,
										new List<SBGameplayObjectDynamicModel>
										{
											new SBGameplayObjectRotationModel(8f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 135), 0, 360)
										},new List<SBGameplayObjectModel>
										{
											new SBBlockModel(new Vector3(-0.05913978f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(-0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,-0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,0.05913978f,-0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null),
											new SBBlockModel(new Vector3(0.05913978f,0.05913978f,0.04704301f),new Quaternion(0,0,0,1),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Normal,null)
										},SBEnemyBossType.None,SBBossSubClusterType.None)
								},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(16f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0, 0, 1), new Vector3(0, 0, 90), 0, 360)
						})
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(32f, 0.36f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0, 1, 0), new Vector3(0, 45, 0), 0, 360)
				})
		}));

		// Fourteenth level: the top-level cluster at z 0.0925 is static and holds two children
		// that each turn 0 to 360 about x. In the first, a grandchild rolled -90 degrees about z
		// slides on an AutoReverse translation between x -0.3548387 and 0.3548387. It carries a
		// triangle of three Redirect blocks yawed 180, 60 and -60 degrees. The second child lays
		// seven three-block clusters along x at -3 to 3 times 0.1182796, so the row's ends
		// coincide with the slide's limits. Each of these clusters has an Unbreakable tip and two
		// Normal blocks, and their quaternions change step by step along the row. The block in the
		// x 0.2365591 cluster holds ExplosionBall.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.0925f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0.7071051f,-0.7071085f),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectTranslationModel(3, 0.5f,0, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0.0f, new Vector3(-0.3548387f, 0, 0), new Vector3(0.3548387f, 0, 0))
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-9.400298E-09f,0,0.1666667f),new Quaternion(0,1,0,0),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
									new SBBlockModel(new Vector3(-0.186242f,0,-0.08333337f),new Quaternion(0,0.4999999f,0,0.8660254f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null),
									new SBBlockModel(new Vector3(0.186242f,0,-0.0833333f),new Quaternion(0,-0.5000001f,0,0.8660253f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Redirect,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4.5f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(1, 0, 0), new Vector3(0, 0, 0), 0, 360)
						}),
					new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(0,0,0,1),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,0),new Quaternion(-0.3535536f,-0.3535532f,0.6123722f,-0.6123728f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(-0.1182796f,0,0),new Quaternion(-0.2418449f,-0.2418447f,0.6644627f,-0.6644633f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(-0.2365591f,0,0),new Quaternion(-0.1227886f,-0.1227871f,0.6963609f,-0.6963676f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),5.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(-0.3548387f,0,0),new Quaternion(0,0,0.7071066f,-0.7071069f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0.1182796f,0,0),new Quaternion(-0.4545197f,-0.4545193f,0.541675f,-0.5416754f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0.2365591f,0,0),new Quaternion(-0.5416755f,-0.541675f,0.4545192f,-0.4545197f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),5.5f,SBBonusType.ExplosionBall,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None),
							new SBGameplayObjectClusterModel(new Vector3(0.3548387f,0,0),new Quaternion(-0.6123728f,-0.6123722f,0.3535531f,-0.3535535f),null,null,
								new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-3.995127E-09f,0,0.07083333f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),1.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(-0.07915285f,0,-0.03541669f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),4f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.07915287f,0,-0.03541665f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(4f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(1, 0, 0), new Vector3(0, 0, 0), 0, 360)
						})
				},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
		}));

		// Fifteenth level: the top-level cluster at z 0.1158333 turns 0 to 360 about (-1,0,0). It
		// holds two twelve-block rings at x plus or minus 0.2096774, each spinning about y inside
		// its own cluster. The right ring's parent is pitched 90 degrees about x, so that ring
		// stands upright while the left one lies flat. Ring blocks step 30 degrees (0.8660254 =
		// sin 60, so 120 after 90), which is 360 / 12. The left ring uses value 2 with three
		// Unbreakable blocks; the right uses 3.5 with one Unbreakable and one SuperCannon. Two
		// spinning Redirect blocks sit at the ring centres, and their (0, 90.00001, 0) vector
		// matches their 90 degree yaw.
		retVal.LevelModels.Add(new SBLevelModel(9.3f,12,new Vector3(0f,0f,0f),1,0,null,new List<SBGameplayObjectClusterModel>
		{
			new SBGameplayObjectClusterModel(new Vector3(0,0,0.1158333f),new Quaternion(0,0,0,1),
				new List<SBGameplayObjectClusterModel>
				{
					new SBGameplayObjectClusterModel(new Vector3(-0.2096774f,0,0),new Quaternion(0,0,0,1),null,
						new List<SBGameplayObjectDynamicModel>
						{
							new SBGameplayObjectRotationModel(12f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
						},new List<SBGameplayObjectModel>
						{
							new SBBlockModel(new Vector3(-1.198538E-08f,0,0.2125f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
							new SBBlockModel(new Vector3(-0.1370968f,0,0.1840304f),new Quaternion(0,-0.8660254f,0,0.5f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.2374586f,0,0.10625f),new Quaternion(0,-0.9659258f,0,0.2588191f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.2741935f,0,-1.857734E-08f),new Quaternion(0,-1,0,-4.371139E-08f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.2374585f,0,-0.10625f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(-0.1370968f,0,-0.1840304f),new Quaternion(0,-0.8660254f,0,-0.5000001f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(3.269725E-09f,0,-0.2125f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
							new SBBlockModel(new Vector3(0.1370968f,0,-0.1840304f),new Quaternion(0,-0.5000001f,0,-0.8660254f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2374586f,0,-0.1062499f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.2741935f,0,3.715468E-08f),new Quaternion(0,8.742278E-08f,0,-1),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
							new SBBlockModel(new Vector3(0.2374586f,0,0.10625f),new Quaternion(0,0.2588191f,0,-0.9659258f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null),
							new SBBlockModel(new Vector3(0.1370967f,0,0.1840304f),new Quaternion(0,0.5000002f,0,-0.8660253f),new Vector3(1,1,1),2f,SBBonusType.None,0,SBBlockType.Normal,null)
						},SBEnemyBossType.None,SBBossSubClusterType.None),
					new SBGameplayObjectClusterModel(new Vector3(0.2096774f,0,0),new Quaternion(0.7071068f,0,0,0.7071067f),
						new List<SBGameplayObjectClusterModel>
						{
							new SBGameplayObjectClusterModel(new Vector3(0,0,-4.967054E-08f),new Quaternion(0,0,0,1),null,
								new List<SBGameplayObjectDynamicModel>
								{
									new SBGameplayObjectRotationModel(12f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 0, 360)
								},new List<SBGameplayObjectModel>
								{
									new SBBlockModel(new Vector3(-1.198538E-08f,0,0.2125f),new Quaternion(0,-0.7071068f,0,0.7071068f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.1370968f,0,0.1840304f),new Quaternion(0,-0.8660254f,0,0.5f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.2374586f,0,0.10625f),new Quaternion(0,-0.9659258f,0,0.2588191f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.2741935f,0,-1.857734E-08f),new Quaternion(0,-1,0,-4.371139E-08f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.2374585f,0,-0.10625f),new Quaternion(0,-0.9659258f,0,-0.2588192f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(-0.1370968f,0,-0.1840304f),new Quaternion(0,-0.8660254f,0,-0.5000001f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(3.269725E-09f,0,-0.2125f),new Quaternion(0,-0.7071068f,0,-0.7071068f),new Vector3(1,1,1),3.5f,SBBonusType.SuperCannon,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.1370968f,0,-0.1840304f),new Quaternion(0,-0.5000001f,0,-0.8660254f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.2374586f,0,-0.1062499f),new Quaternion(0,-0.2588189f,0,-0.9659259f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.2741935f,0,3.715468E-08f),new Quaternion(0,8.742278E-08f,0,-1),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Unbreakable,null),
									new SBBlockModel(new Vector3(0.2374586f,0,0.10625f),new Quaternion(0,0.2588191f,0,-0.9659258f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null),
									new SBBlockModel(new Vector3(0.1370967f,0,0.1840304f),new Quaternion(0,0.5000002f,0,-0.8660253f),new Vector3(1,1,1),3.5f,SBBonusType.None,0,SBBlockType.Normal,null)
								},SBEnemyBossType.None,SBBossSubClusterType.None)
						},null,null,SBEnemyBossType.None,SBBossSubClusterType.None)
				},new List<SBGameplayObjectDynamicModel>
				{
					new SBGameplayObjectRotationModel(24f, 0f, 0, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.0f, new Vector3(-1, 0, 0), new Vector3(0, 0, 0), 0, 360)
				}
				, new List<SBGameplayObjectModel>
				{
					new SBBlockModel(new Vector3(-0.2096774f, 0, 0),new Quaternion(0, 0.7071069f, 0, 0.7071067f), new Vector3(1, 1, 1), 1.5f,SBBonusType.None,2,SBBlockType.Redirect, 
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(12f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(0, -1, 0), new Vector3(0, 90.00001f, 0), 0, 360)
					}),
					new SBBlockModel(new Vector3(0.2096774f, 0, 0),new Quaternion(0, 0.7071069f, 0, 0.7071067f), new Vector3(1, 1, 1), 1.5f,SBBonusType.None,2,SBBlockType.Redirect, 
					new List<SBGameplayObjectDynamicModel>
					{
						new SBGameplayObjectRotationModel(12f, 0f,0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0.0f, new Vector3(1, 0, 0), new Vector3(0, 90.00001f, 0), 0, 360)
					})
				},SBEnemyBossType.None,SBBossSubClusterType.None)
		}));
		// Returns the set holding the fifteen levels added above, in the order they were added;
		// this method keeps no reference to it, so it belongs to the caller.
		return retVal;
	}
}
