/*
 * Builds the fifteen-level introductory level set as plain model objects and then decorates it for
 * play. IntroductoryLevelSetV2 forwards to IntroductoryLevelSetV2WithStory. That method takes the
 * bare set from the private IntroLevelSetV2 builder, sets its skybox and makes a static call on
 * the path transition model type. It then attaches a tutorial model carrying each level's own
 * index to every level. IntroLevelSetV2 lays out each level as nested clusters of blocks, and
 * their motion comes from rotation, translation and path models attached at cluster or block
 * level. Two further private builders make path transitions with story captions: one picks a fixed
 * transition and caption list by level index, the other picks a section layout from the caption
 * count and the parity of a seed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no fields and only static methods. Every call rebuilds the level data with fresh new
/// expressions, so edits a caller makes to one returned set do not carry into the set returned by a
/// later call.
/// </summary>
public class SBLevelDataIntroSetsV2
{
    /// <summary>
    /// Public entry point that hands back the story-decorated set rather than the bare layout.
    /// Anything loading the intro set through here gets the skybox and the per-level tutorial
    /// models applied by IntroductoryLevelSetV2WithStory.
    /// </summary>
    public static SBLevelSetModel IntroductoryLevelSetV2()
    {
        // IntroLevelSetV2 is private, so the public ways to get this set are this forwarding call
        // and IntroductoryLevelSetV2WithStory itself. Both produce the same result.
        return IntroductoryLevelSetV2WithStory();
    }

    /// <summary>
    /// Builds the bare level layouts in play order. Each Add appends one SBLevelModel, so the order
    /// of the blocks below sets each level's zero-based index in LevelModels, and that index later
    /// becomes its tutorial index. A level takes four leading numbers, an optional list of loose
    /// gameplay objects and a list of clusters; only Cross 2 passes a loose list instead of null. A
    /// cluster takes a position, a rotation, optional child clusters, optional dynamic models and
    /// optional gameplay objects, in that order, and any of the three lists may be null.
    /// </summary>
    private static SBLevelSetModel IntroLevelSetV2()
    {
        // The Add calls below need SBLevelSetModel's constructor to leave LevelModels as a usable
        // list, because this method never assigns it. The set is created fresh on each call, so no
        // levels from an earlier call are carried over.
        SBLevelSetModel introSet = new SBLevelSetModel();

        // Identifier string for the set's builder. It is assigned before any level is added and is
        // not read again in this file.
        introSet.LevelBuilderIdString = "IntroSystemV2";
        // Unity's Quaternion.Euler takes degrees and applies the z rotation first, then x, then y.
        // These values therefore give the set's entry orientation as 335.5 degrees about z, then
        // 315.8 about x, then 126.1 about y.
        introSet.EntryRotation = Quaternion.Euler(315.8f, 126.1f, 335.5f);

        //Pair of Rods (1)
        introSet.LevelModels.Add(new SBLevelModel(7.0f, 9f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.09804789f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(16f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 3, SBEaseType.EaseInOutSine, 0.33f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            }, new List<SBGameplayObjectModel>() {
                //Top Box
                new SBBlockModel(new Vector3(4.628673E-07f, 0f, 0.1298226f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999998f, 1f, 0.9999998f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Left Box
                new SBBlockModel(new Vector3(-0.1428571f, 0f, -0.07407407f), new Quaternion(0f, 0.5000001f, 0f, 0.8660254f), new Vector3(0.9999998f, 1f, 0.9999998f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Right box
                new SBBlockModel(new Vector3(0.1428571f, 0f, -0.07407407f), new Quaternion(0f, -0.5000001f, 0f, 0.8660254f), new Vector3(0.9999998f, 1f, 0.9999998f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
            })
        }));

        //Dual Bouncers (2)
        introSet.LevelModels.Add(new SBLevelModel(7.0f, 9f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.02004136f, 0f, 0.1342858f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(12f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            }, new List<SBGameplayObjectModel>() {
                //Top Bouncer
                new SBBlockModel(new Vector3(-0.1428571f, 0f, -0.1348472f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectTranslationModel(3f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0f, 0f, 0f), new Vector3(0.2857143f, 0f, 0f))
                }),

                //Bottom Bouncer
                new SBBlockModel(new Vector3(0.1428571f, 0f, -0.0002342595f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.75f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectTranslationModel(3f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-0.2857143f, 0f, 0f), new Vector3(0f, 0f, 0f))
                }),

                //Flipped Bouncer
                new SBBlockModel(new Vector3(-0.1428571f, 0f, 0.1350816f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectTranslationModel(3f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0f, 0f, 0f), new Vector3(0.2857143f, 0f, 0f))
                })
            })
        }));


        //Cross (3)
        introSet.LevelModels.Add(new SBLevelModel(7.0f, 9f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1928605f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(-0.1123598f, 0f, 0.1008322f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(16f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 45f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Short Bouncer
                    new SBBlockModel(new Vector3(0.08571429f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.08571429f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                }),
                new SBGameplayObjectClusterModel(new Vector3(0.1325639f, 0f, -0.09207068f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(16f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 45f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Long Bouncer
                    new SBBlockModel(new Vector3(0.08571429f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.08571429f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                })
            },new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(16f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            })
        }));


        //Pair of Boxes Diagonal (4)
        introSet.LevelModels.Add(new SBLevelModel(7.0f, 9f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0.0f, 0.1928605f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            }, new List<SBGameplayObjectModel>() {
                //Top Left Box
                new SBBlockModel(new Vector3(-0.1515152f, 0f, -0.1409091f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }),

                //Bottom Left
                new SBBlockModel(new Vector3(-0.1515152f, 0f, 0.1409091f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.6f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }),

                //Top Right
                new SBBlockModel(new Vector3(0.1515152f, 0f, -0.1409091f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.6f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }),

                //Bottom Right
                new SBBlockModel(new Vector3(0.1515152f, 0f, 0.1409091f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(4.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                })
            })
        }));

        //Small Expansion (5)
        introSet.LevelModels.Add(new SBLevelModel(7.5f, 9.25f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(-1f/3f, 0f, -0.102f), new Quaternion(0f, 0f, 0f, 1f), null, null, null),//placeholder as Cluster 0 will be static block
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            }, new List<SBGameplayObjectModel>() {
                //Bottom Left Bouncer
                new SBBlockModel(new Vector3(0.0f, -0.08729943f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.8f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectTranslationModel(2f, 1.91f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.EaseInOutSine, 0.447f, new Vector3(0f, -0.003609665f, 0f), new Vector3(0f, 0.1782085f, 0f))
                }),

                //Left Block
                new SBBlockModel(new Vector3(-0.1324849f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),

                //Right Block
                new SBBlockModel(new Vector3(0.1324849f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),

                //Top Blocks
                new SBBlockModel(new Vector3(0.0f, 0f, 0.1093f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),
                new SBBlockModel(new Vector3(0.0f, 0f, -0.1092999f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.45f, SBBonusType.None, 0, SBBlockType.Normal, null),
            })
        }));



        //Small Expansion Knockout (6)
        introSet.LevelModels.Add(new SBLevelModel(7.75f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.1750147f), new Quaternion(0f, 0f, -0.1045285f, 0.9945219f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Left Bouncer
                    new SBBlockModel(new Vector3(0.1612606f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.1612606f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
                })
            },null,new List<SBGameplayObjectModel>()//make sure colliders aren't perfectly touching
            {//Center
                new SBBlockModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(12f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                })
            }),
            new SBGameplayObjectClusterModel(new Vector3(0.3190517f, 0f, 0.3377351f), new Quaternion(0f, 0f, -0.1045281f, 0.994522f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Right Bouncer
                    new SBBlockModel(new Vector3(-0.1612606f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999991f, 0.9999991f, 1f), 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),

                })
            },null,new List<SBGameplayObjectModel>()//make sure colliders aren't perfectly touching
            {//Center
                new SBBlockModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.000001f, 1.000001f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(12f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                })
            }),
            new SBGameplayObjectClusterModel(new Vector3(-0.3190518f, 0f, 0.04458182f), new Quaternion(0f, 0f, -0.1045281f, 0.994522f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Left Bouncer
                    new SBBlockModel(new Vector3(0.1612606f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999991f, 0.9999991f, 1f), 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
                })
            },null,new List<SBGameplayObjectModel>()//make sure colliders aren't perfectly touching
            {//Center
                new SBBlockModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.000001f, 1.000001f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(12f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                })
            })
        }));



        //Cross 2 (7)
        introSet.LevelModels.Add(new SBLevelModel(7.75f, 9.5f, 1, 0f, new List<SBGameplayObjectModel>() {
                new SBBlockModel(new Vector3(0.0f, 0f, 0.2210308f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(2.5f, 2.5f, 2.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(7.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                })
            }, new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.2210308f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                    //Left Block
                    new SBBlockModel(new Vector3(-0.3030303f, 0f, -0.25f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectPathModel(7.5f, 0, 0, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3[]{
                            new Vector3(0.0f, 0.0f, 0.0f),
                            new Vector3(0.0f, 0.0f, 0.5f),
                            new Vector3(0.6060606f, 0.0f, 0.5f),
                            new Vector3(0.6060606f, 0.0f, 0.0f)
                        }, true, false, SBEaseType.EaseInOutSine)
                    }),
                    //Corner Top Left
                    new SBBlockModel(new Vector3(-0.3030303f, 0f, 0.25f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectPathModel(7.5f, 0.25f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3[]{
                            new Vector3(0.0f, 0.0f, -0.5f),
                            new Vector3(0.0f, 0.0f, 0.0f),
                            new Vector3(0.6060606f, 0.0f, 0.0f),
                            new Vector3(0.6060606f, 0.0f, -0.5f)
                        }, true, false, SBEaseType.EaseInOutSine)
                    }),
                    //Corner Top Right
                    new SBBlockModel(new Vector3(0.3030303f, 0f, 0.25f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectPathModel(7.5f, 0.5f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3[]{
                            new Vector3(-0.6060606f, 0.0f, -0.5f),
                            new Vector3(-0.6060606f, 0.0f, 0.0f),
                            new Vector3(0.0f, 0.0f, 0.0f),
                            new Vector3(0.0f, 0.0f, -0.5f)
                        }, true, false, SBEaseType.EaseInOutSine)
                    }),
                    //Corner Bottom Right
                    new SBBlockModel(new Vector3(0.3030303f, 0f, -0.25f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectPathModel(7.5f, 0.75f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3[]{
                            new Vector3(-0.6060606f, 0.0f, 0.0f),
                            new Vector3(-0.6060606f, 0.0f, 0.5f),
                            new Vector3(0.0f, 0.0f, 0.5f),
                            new Vector3(0.0f, 0.0f, 0.0f)
                        }, true, false, SBEaseType.EaseInOutSine)
                    }),
                })
            }));


        //Orbit (8)
        introSet.LevelModels.Add(new SBLevelModel(8f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            //Left Bouncer
            new SBGameplayObjectClusterModel(new Vector3(-0.2242424f, 0f, 0.0971847f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(2.8f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 180f)
            }, new List<SBGameplayObjectModel>() {
                //Far Right Bouncer
                new SBBlockModel(new Vector3(-0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Center Cube
                new SBBlockModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Far Left Bouncer
                new SBBlockModel(new Vector3(0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
            }),
            //Right Bouncer
           new SBGameplayObjectClusterModel(new Vector3(0.2242424f, 0f, 0.0971847f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(2.8f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 180f)
            }, new List<SBGameplayObjectModel>() {
                //Far Right Bouncer
                new SBBlockModel(new Vector3(-0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Center Cube
                new SBBlockModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.3f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Far Left Bouncer
                new SBBlockModel(new Vector3(0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
            })
        }));


        //Plus (9)
        introSet.LevelModels.Add(new SBLevelModel(8f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.147373f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
                {
                    new SBGameplayObjectClusterModel(new Vector3(0.003697336f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                        new SBBlockModel(new Vector3(0.141250f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                            new SBGameplayObjectTranslationModel(1.2f, 0, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0.1295087f, 0f, 0f))
                        })
                    }),
                    new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, -0.003388254f), new Quaternion(0f, 0.7071068f, 0f, 0.7071067f), null, null, new List<SBGameplayObjectModel>() {
                        new SBBlockModel(new Vector3(0.141250f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.000001f, 1f, 1.000001f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                            new SBGameplayObjectTranslationModel(1.2f, 0, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0.1295087f, 0f, 0f))
                        })
                    }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.01050004f, 0f, -0.002368726f), new Quaternion(0f, 1f, 0f, -0.0000001629207f), null, null, new List<SBGameplayObjectModel>() {
                        new SBBlockModel(new Vector3(0.141250f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                            new SBGameplayObjectTranslationModel(1.2f, 0, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0.1295087f, 0f, 0f))
                        })
                    }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.003268402f, 0f, 0.006728725f), new Quaternion(0f, 0.7071066f, 0f, -0.7071069f), null, null, new List<SBGameplayObjectModel>() {
                        new SBBlockModel(new Vector3(0.141250f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                            new SBGameplayObjectTranslationModel(1.2f, 0, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, 0f, 0f), new Vector3(0.1295087f, 0f, 0f))
                        })
                    }),
                    new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0.3826835f, 0f, 0.9238795f), new List<SBGameplayObjectClusterModel>()
                    {
                        new SBGameplayObjectClusterModel(new Vector3(-0.003268375f, 0f, 0.006728725f), new Quaternion(0f, 0.7071068f, 0f, -0.7071068f), null, null, new List<SBGameplayObjectModel>() {
                            new SBBlockModel(new Vector3(0.375f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                                new SBGameplayObjectTranslationModel(1.2f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(-0.125f, 0f, 0f), new Vector3(0f, 0f, 0f))
                            })
                        }),
                        new SBGameplayObjectClusterModel(new Vector3(-0.0105f, 0f, -0.002368726f), new Quaternion(0f, 1f, 0f, 0f), null, null, new List<SBGameplayObjectModel>() {
                            new SBBlockModel(new Vector3(0.375f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                                new SBGameplayObjectTranslationModel(1.2f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(-0.125f, 0f, 0f), new Vector3(0f, 0f, 0f))
                            })
                        }),
                        new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, -0.003388254f), new Quaternion(0f, 0.7071068f, 0f, 0.7071068f), null, null, new List<SBGameplayObjectModel>() {
                            new SBBlockModel(new Vector3(0.375f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999974f, 1f, 0.9999974f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                                new SBGameplayObjectTranslationModel(1.2f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(-0.125f, 0f, 0f), new Vector3(0f, 0f, 0f))
                            })
                        }),
                    }),
                    new SBGameplayObjectClusterModel(new Vector3(0.003697375f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                        new SBBlockModel(new Vector3(0.375f, 0.0000002831221f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                            new SBGameplayObjectTranslationModel(1.2f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(-0.125f, 0f, 0f), new Vector3(0f, 0f, 0f))
                        })
                    }),
                },
                new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(9.6f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Center Cube
                    new SBBlockModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
                })
            }));


        //Front To Back Block (10)
        introSet.LevelModels.Add(new SBLevelModel(8f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.153668f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                //Bottom Left
                new SBBlockModel(new Vector3(-0.3787879f, -0.02809251f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 1.4f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1190015f,0f), new Vector3(0f, -0.06281658f, 0f))
                }),
                //Top Left
                new SBBlockModel(new Vector3(-0.2272727f, -0.06428245f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 1.25f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1551915f,0f), new Vector3(0f, -0.02662665f, 0f))
                }),
                //Top Center
                new SBBlockModel(new Vector3(-0.07575756f, -0.08645968f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 1.1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1773688f,0f), new Vector3(0f, -0.004449412f, 0f))
                }),
                //Top Center
                new SBBlockModel(new Vector3(0.07575759f, -0.08978985f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 0.95f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1806989f,0f), new Vector3(0f, -0.001119241f, 0f))
                }),
                //Top Right
                new SBBlockModel(new Vector3(0.2272727f, -0.07354701f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 0.8f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1644561f,0f), new Vector3(0f, -0.01736208f, 0f))
                }),
                //Bottom Right
                new SBBlockModel(new Vector3(0.3787879f, -0.0412719f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectTranslationModel(1.32f, 0.65f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,0.1321809f,0f), new Vector3(0f, -0.04963721f, 0f))
                })
            })
        }));


        //Open Orbit (11)
        introSet.LevelModels.Add(new SBLevelModel(8f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.175f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(6.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Right Leg
                    new SBBlockModel(new Vector3(0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Left Leg
                    new SBBlockModel(new Vector3(-0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, null)
                })
            }),
            //Right Bouncer
            new SBGameplayObjectClusterModel(new Vector3(-0.323462f, 0f, 0.175f), new Quaternion(0f, 0f, 0.3826835f, 0.9238795f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f),null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(6.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Right Leg
                    new SBBlockModel(new Vector3(0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Left Leg
                    new SBBlockModel(new Vector3(-0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }),
            //Bottom Bouncer
            new SBGameplayObjectClusterModel(new Vector3(0.3234619f, 0f, 0.175f), new Quaternion(0f, 0f, 0.3826835f, 0.9238795f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(6.5f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Left Leg
                    new SBBlockModel(new Vector3(0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Right Leg
                    new SBBlockModel(new Vector3(-0.07878788f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }),
            new SBGameplayObjectClusterModel(new Vector3(0.004405454f, 0f, 0.1749998f), new Quaternion(0f, -0.7071068f, 0f, 0.7071067f), null, new List<SBGameplayObjectDynamicModel>() {
                new SBGameplayObjectRotationModel(1.625f, 1.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 1, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 60f, 120f)
            }, new List<SBGameplayObjectModel>() {
                //Bouncer left
                new SBBlockModel(new Vector3(-0.235695f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.000002f, 1f, 1.000002f), 0.2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                //Bouncer Right
                new SBBlockModel(new Vector3(0.235695f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.000002f, 1f, 1.000002f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
            })
        }));

        //Linked Rotation (12)
        introSet.LevelModels.Add(new SBLevelModel(8f, 9.5f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.2250321f), new Quaternion(0f, 0f, 0.104528f, 0.994522f), null, null, null),//placeholder as Cluster 0 will be static block
            //Inner Square
            new SBGameplayObjectClusterModel(new Vector3(-0.3125f, 0f, 0.2250322f), new Quaternion(0f, 0f, 0.1305262f, 0.9914449f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Top Right Block
                    new SBBlockModel(new Vector3(0.09375f, 0f, 0.07894737f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Top Left Block
                    new SBBlockModel(new Vector3(-0.09375f, 0f, 0.07894737f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Left Block
                    new SBBlockModel(new Vector3(-0.09374999f, 0f, -0.07894748f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.7f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Right Block
                    new SBBlockModel(new Vector3(0.09375006f, 0f, -0.07894748f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }),
            //Outer Square
            new SBGameplayObjectClusterModel(new Vector3(0.3125f, 0f, 0.2250322f), new Quaternion(0f, 0f, 0.1305262f, 0.9914449f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {
                    //Top Right Block
                    new SBBlockModel(new Vector3(0.09375f, 0f, 0.07894737f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Top Left Block
                    new SBBlockModel(new Vector3(-0.09375f, 0f, 0.07894737f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Left Block
                    new SBBlockModel(new Vector3(-0.09374999f, 0f, -0.07894748f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Right Block
                    new SBBlockModel(new Vector3(0.09375006f, 0f, -0.07894748f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }),
            //Outer Middle Square
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.2250322f), new Quaternion(0f, 0f, 0.130526f, 0.9914449f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                    new SBGameplayObjectRotationModel(9f, 1f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>()
                {//Make sure colliders are close but not touching so game negative time doesn't end early
                    //Center Block
                    new SBBlockModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.7f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,-0.125f,0f), new Vector3(0f, 0.125f, 0f))
                    })
                })
            })
        }));

        //Diamond (13)
        introSet.LevelModels.Add(new SBLevelModel(8.25f, 10f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.07809523f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                    //Left Border
                    new SBBlockModel(new Vector3(-0.06f, 0f, -0.05047619f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectTranslationModel(2f, 0.5f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f,-0.1142857f,0f), new Vector3(0f, 0.1142857f, 0f))
                    }),

                    //Middle Square
                    new SBBlockModel(new Vector3(-0.06f, 0.08081221f, 0.05047619f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectTranslationModel(2f, 0.75f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, -0.1950979f, 0f), new Vector3(0f, 0.03347351f, 0f))
                    }),

                    //Right Border
                    new SBBlockModel(new Vector3(0.06f, 0.08081221f, -0.05047619f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectTranslationModel(2f, 1.25f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0, -0.1950979f, 0f), new Vector3(0f, 0.03347351f, 0f))
                    }),

                    //Top Square
                    new SBBlockModel(new Vector3(0.06f, 0.1142857f, 0.05047619f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 3f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
                        new SBGameplayObjectTranslationModel(2f, 1f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3(0f, -0.2285714f, 0f), new Vector3(0f, 0f, 0f))
                    })
                }),
                new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, null, new List<SBGameplayObjectModel>() {
                    new SBBlockModel(new Vector3(-0.000000009991174f, 0f, 0.1904762f), new Quaternion(0f, -0.7071068f, 0f, 0.7071068f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.1343509f, 0f, 0.1540985f), new Quaternion(0f, -0.8910065f, 0f, 0.4539905f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.2173844f, 0f, 0.05886034f), new Quaternion(0f, -0.9876884f, 0f, 0.1564344f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.2173844f, 0f, -0.05886038f), new Quaternion(0f, -0.9876884f, 0f, -0.1564344f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(-0.1343509f, 0f, -0.1540985f), new Quaternion(0f, -0.8910065f, 0f, -0.4539906f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(0.000000002725687f, 0f, -0.1904762f), new Quaternion(0f, -0.7071068f, 0f, -0.7071068f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(0.134351f, 0f, -0.1540985f), new Quaternion(0f, -0.4539904f, 0f, -0.8910066f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(0.2173844f, 0f, -0.05886037f), new Quaternion(0f, -0.1564344f, 0f, -0.9876884f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(0.2173843f, 0f, 0.05886043f), new Quaternion(0f, 0.1564346f, 0f, -0.9876884f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    new SBBlockModel(new Vector3(0.1343509f, 0f, 0.1540985f), new Quaternion(0f, 0.4539905f, 0f, -0.8910065f), new Vector3(1f, 1f, 1f), 2.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }, new List<SBGameplayObjectDynamicModel>(){
                new SBGameplayObjectRotationModel(20f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
            })
        }));

        // This call sits after the Diamond level is appended and before the next Add. If LastLevel
        // reads the tail of LevelModels, the 1.5 reduction lands on the Diamond level alone.
        // Moving the line up or down would move the reduction to a different level, and adding a
        // level in between would redirect it to the new one.
        introSet.LastLevel.ReduceAllBlockHitpointsBy(1.5f);

        // The fourteenth level has no label comment. An outer cluster turning about negative y
        // holds two tilted sub-clusters. Each sub-cluster wraps an inner cluster turning about
        // positive y, so the inner blocks combine both motions. The two five-block crosses carry
        // DestructoBall and BallBarrier bonuses at their centres. It uses the same four leading
        // numbers as Diamond and Quatro, 8.25 and 10. Those are the largest in the set, after
        // rising stepwise from 7 and 9 on the first four levels.
        introSet.LevelModels.Add(new SBLevelModel(8.25f, 10f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.1973147f), new Quaternion(0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel>()
            {
                new SBGameplayObjectClusterModel(new Vector3(0.1818182f, 0f, 0f), new Quaternion(0f, 0f, 0.2249511f, 0.9743701f), new List<SBGameplayObjectClusterModel>()
                {
                    new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                        new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                    }, new List<SBGameplayObjectModel>()
                    {//Left Right
                        new SBBlockModel(new Vector3(-0.1454545f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Left Top
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, -0.1242424f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Center Cube
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
                        //Left Bottom
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, 0.1242424f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Right Right
                        new SBBlockModel(new Vector3(0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    })
                }),
                //Right Square
                new SBGameplayObjectClusterModel(new Vector3(-0.1818182f, 0f, 0.0f), new Quaternion(0f, 0f, 0.2249511f, 0.9743701f), new List<SBGameplayObjectClusterModel>()
                {
                    new SBGameplayObjectClusterModel(new Vector3(0f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>() {
                        new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                    }, new List<SBGameplayObjectModel>()
                    {
                        //Left Right
                        new SBBlockModel(new Vector3(-0.1454545f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Left Top
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, -0.1242424f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Center Cube
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 2.5f, SBBonusType.BallBarrier, 0, SBBlockType.Normal, null),
                        //Left Bottom
                        new SBBlockModel(new Vector3(0.00000001444961f, 0f, 0.1242424f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                        //Right Right
                        new SBBlockModel(new Vector3(0.1454546f, 0f, 0.0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1f, 1f, 1f), 1.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    })
                })
            },
            new List<SBGameplayObjectDynamicModel>(){
                new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f,0f,0f), 0f, 360f)
            }, null)
        }));


        //Quatro (15)
        introSet.LevelModels.Add(new SBLevelModel(8.25f, 10f, 1, 0f, null, new List<SBGameplayObjectClusterModel>() {
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.1266206f), new Quaternion(0f, 0f, -0.08715575f, 0.9961947f), new List<SBGameplayObjectClusterModel>() {
                new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, -0.00000002384186f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>(){
                    //Top Left
                    new SBBlockModel(new Vector3(-0.06969697f, 0f, -0.0590909f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Left
                    new SBBlockModel(new Vector3(-0.06969697f, 0f, 0.0590909f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal, null),
                    //Top Right
                    new SBBlockModel(new Vector3(0.06969697f, 0f, -0.0590909f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.WidePaddle, 0, SBBlockType.Normal, null),
                    //Bottom Right
                    new SBBlockModel(new Vector3(0.06969697f, 0f, 0.0590909f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 2f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            }),
            new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, 0.1266206f), new Quaternion(0f, 0f, 0.08715575f, 0.9961947f), new List<SBGameplayObjectClusterModel>() {
                new SBGameplayObjectClusterModel(new Vector3(0.0f, 0f, -0.00000002384186f), new Quaternion(0f, 0f, 0f, 1f), null, new List<SBGameplayObjectDynamicModel>(){
                    new SBGameplayObjectRotationModel(8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0f, new Vector3(0f,-1f,0f), new Vector3(0f, 0f, 0f), 0f, 360f)
                }, new List<SBGameplayObjectModel>(){
                    //Top Left
                    new SBBlockModel(new Vector3(-0.1939394f, 0f, -0.1833333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Left
                    new SBBlockModel(new Vector3(-0.1939394f, 0f, 0.1833333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Top Right
                    new SBBlockModel(new Vector3(0.1939394f, 0f, -0.1833333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Right
                    new SBBlockModel(new Vector3(0.1939394f, 0f, 0.1833333f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(0.9999969f, 0.9999969f, 1f), 0.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Left wall
                    new SBBlockModel(new Vector3(0.2424242f, 0, 0f), new Quaternion(0f, 0f, 0.0000002160668f, 1f), new Vector3(0.9999969f, 1.999994f, 2f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Right wall
                    new SBBlockModel(new Vector3(-0.2424242f, 0f, 0f), new Quaternion(0f, 0f, 0.0000002160668f, 1f), new Vector3(0.9999969f, 1.999994f, 2f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Top Wall
                    new SBBlockModel(new Vector3(0, 0f, 0.2f), new Quaternion(0.0000001527824f, 0.7071068f, 0.0000001527823f, 0.7071067f), new Vector3(0.9999969f, 1.999994f, 2f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
                    //Bottom Wall
                    new SBBlockModel(new Vector3(0, 0f, -0.2f), new Quaternion(0.0000004172325f, 0.7071068f, 0.0000005811452f, 0.7071068f), new Vector3(0.9999969f, 1.999994f, 2f), 1.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
                })
            })
        }));

        // Returns the set with fifteen levels in LevelModels, indexed 0 to 14 in the order of the
        // Add calls above. This method does not assign the skybox or the tutorial models;
        // IntroductoryLevelSetV2WithStory adds those.
        return introSet;
    }

    //----------------------------------------IMPROVED INTRO STORY-------------------
    public static SBLevelSetModel IntroductoryLevelSetV2WithStory()
    {
        // Starts from the bare layout. Everything after this line only decorates that set, so
        // changes to level geometry belong in IntroLevelSetV2, not here.
        SBLevelSetModel introSet = IntroLevelSetV2();

        // Chooses the skybox for the whole set. This is the only scene-wide setting this method
        // applies on top of the layout.
        introSet.SkyboxType = SBSkyboxType.MSS13;

        // A static call with no arguments, so whatever it acts on is held by the
        // SBLevelPathStaticTransitionModel type rather than by introSet. It runs once per call of
        // this method, after the layout is built and before the tutorial models are attached.
        SBLevelPathStaticTransitionModel.FinishedAddingPathTextsForCurrentSet();

        // Walks every level by zero-based index. With the fifteen levels built above, i runs from
        // 0 to 14; an empty set would simply skip the loop and leave no tutorial models.
        for (int i = 0; i < introSet.LevelModels.Count; i++) //To indicate tutorials
        {
            // Replaces whatever TutorialModel each level held with one tied to the FirstIntroV3
            // section and the level's own index. For example, Cross, the third Add, gets index 2
            // and Quatro gets 14. Reordering the Add calls in IntroLevelSetV2 changes which
            // tutorial index each layout receives.
            introSet.LevelModels[i].TutorialModel =
                new SBLevelTutorialInfoModel(SBLevelTutorialSectionInfoType.FirstIntroV3, i);
        }

        // Returns the same instance IntroLevelSetV2 built, now carrying the skybox setting and a
        // tutorial model on every level.
        return introSet;
    }

    /// <summary>
    /// Maps a zero-based level index to a path transition carrying the story captions shown along
    /// it. Indices 0 to 14 each have a fixed transition type and caption list, which matches the
    /// fifteen levels the set holds. Any other index, including a negative one, falls through to a
    /// plain straight path and a logged warning.
    /// </summary>
    private static SBLevelPathStaticTransitionModel LevelPathForV2IntroLevel(int levelNum)
    {
        // Every branch below, including the final else, assigns this, so the method returns null
        // only if LevelPathTransitionModelForType itself returns null.
        SBLevelPathStaticTransitionModel retModel = null;

        // Counter that each branch compares against levelNum. step++ yields the old value and then
        // increments, and an else-if condition is evaluated only when all earlier ones failed, so
        // the nth condition tested sees step equal to n. For levelNum 3 the tests compare against
        // 0, 1 and 2, then match on 3, leaving step at 4. Each branch's index is therefore its
        // position in the chain, and inserting a branch shifts every index after it.
        int step = 0;

        // Index 0. Like most branches it passes 0 as the second argument, false as the third and 1
        // as the fourth. The branches for indices 4, 5, 7, 9 and 12 pass
        // SFMath.BitMaskFor32BitIndexes(0) as the second argument instead, and only 9 and 12 pass
        // true as the third.
        if (levelNum == step++)
        {
            // The transition comes from the static factory for the chosen type, and the captions
            // are then added to the model it returns. That is why the factory call must come first
            // in every branch.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T011_MediumLongLeftBend, 0, false, 1f);
            // Two captions. These strings reach AddMainTextPathItems as written, without the
            // space-before-newline cleanup that LevelPathIncludingTexts applies, so the space
            // before each line break stays in the text.
            retModel.AddMainTextPathItems("In a galaxy very far away. . .", "A spaceship left home \nto explore its galaxy.");
        }
        else if (levelNum == step++)
        {
            // Index 1, matched on the second test after step has already moved past 0. It uses the
            // default 0 and false arguments, like index 0.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T013_LongSlightLeftThenUpRightWithTwist, 0, false, 1f);
            // Both captions go in one call, so both belong to this single transition; the second
            // continues the sentence begun by the first.
            retModel.AddMainTextPathItems("The ship traveled \nfar and wide.", "But one day, it got too \nclose to a wormhole.");
        }
        else if (levelNum == step++)
        {
            // Index 2, the transition tied to the third level's position.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T017_VeryLongSlightDownThenBackUpBend, 0, false, 1f);
            // Two captions again, passed together in one call.
            retModel.AddMainTextPathItems("The wormhole moved the \nship a great distance.", "To the other side \nof the Universe.");
        }
        else if (levelNum == step++)
        {
            // Index 3, the worked case for the counter: levelNum 3 fails the tests against 0, 1
            // and 2 and matches here.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T018_VeryLongDownSlightRightCurvyBend, 0, false, 1f);
            // Three captions in one call. This branch and index 14 are the only ones passing
            // three, and the chain uses one, two and three captions, so AddMainTextPathItems takes
            // a variable number of strings.
            retModel.AddMainTextPathItems("The galaxy the ship found \nitself in was very odd.", "There were ruptures \nin space. . .", "holding strange block \nformations. . .");
        }
        else if (levelNum == step++)
        {
            // Index 4, the first branch to pass a mask from SFMath.BitMaskFor32BitIndexes(0)
            // instead of a literal 0 as the second argument.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T019_StraightStartMediumUpLeftBendWithGradualTwist, SFMath.BitMaskFor32BitIndexes(0), false, 1f);
            // The first caption has a space after its line break as well as before it. Both spaces
            // are kept, because these strings go straight to AddMainTextPathItems.
            retModel.AddMainTextPathItems("Destroying the blocks \n sealed the ruptures.", "And fortunately, the ship \nhad capable weapons.");
        }
        else if (levelNum == step++)
        {
            // Index 5, with the same mask argument and false flag as index 4.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T022_MediumLeftThenRightBend, SFMath.BitMaskFor32BitIndexes(0), false, 1f);
            // A single caption. One-caption branches call the same method as the multi-caption
            // ones.
            retModel.AddMainTextPathItems("Some blocks contained \npowerful bonuses.");
        }
        else if (levelNum == step++)
        {
            // Index 6, back to the literal 0 second argument and false flag.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T024_MediumUpBendWithLongEnd, 0, false, 1f);
            // One caption.
            retModel.AddMainTextPathItems("Some blocks were large,\ntaking more hits to destroy.");
        }
        else if (levelNum == step++)
        {
            // Index 7, passing the mask from SFMath.BitMaskFor32BitIndexes(0) again with a false
            // flag.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T027_MediumGradualLeftSlightDownBend, SFMath.BitMaskFor32BitIndexes(0), false, 1f);
            // One caption, whose sentence is picked up by the captions of index 8.
            retModel.AddMainTextPathItems("Some blocks contained \na special ore.");
        }
        else if (levelNum == step++)
        {
            // Index 8, with default arguments.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T029_MediumLeftThenRightSCurveBend, 0, false, 1f);
            // Two captions that continue the line begun at index 7. Swapping the order of those
            // two branches would split the sentence across the story out of order.
            retModel.AddMainTextPathItems("The ore could be used \nto upgrade the ship.", "With better weapons \nand stronger armor.");
        }
        else if (levelNum == step++)
        {
            // Index 9, the first branch to pass true as the third argument, together with the
            // mask. Only this branch and index 12 do so.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T031_MediumLeftSlightUpBendWithEndTwist, SFMath.BitMaskFor32BitIndexes(0), true, 1f);
            // Two captions, the first ending in a plain three-dot ellipsis.
            retModel.AddMainTextPathItems("Once all ruptures in \na system were sealed...", "The core from a Neutron \nStar would be revealed.");
        }
        else if (levelNum == step++)
        {
            // Index 10, with default arguments.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T033_StraightStartQuickLeftUpTwistBend, 0, false, 1f);
            // One caption.
            retModel.AddMainTextPathItems("Neutron Cores contained \nvast amounts of energy.");
        }
        else if (levelNum == step++)
        {
            // Index 11, with default arguments.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T036_MediumSlightLeftThenSlightUpRightBend, 0, false, 1f);
            // Two captions.
            retModel.AddMainTextPathItems("Energy to warp to different \nparts of the galaxy.", "Or even to travel to \ndifferent galaxies entirely.");
        }
        else if (levelNum == step++)
        {
            // Index 12, the other branch that combines the mask with true.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T039_StraightStartMediumRightLongBendSlightTwist, SFMath.BitMaskFor32BitIndexes(0), true, 1f);
            // The first caption uses a spaced ellipsis and a space before its line break, and both
            // are kept as written.
            retModel.AddMainTextPathItems(
                "And perhaps one day, \nwith enough cores . . .", "The energy to travel \nall the way home.");
        }
        else if (levelNum == step++)
        {
            // Index 13, with default arguments.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(
                SBLevelPathTransitionType.T042_MediumSlightRightTwistThenUpBend, 0, false, 1f);
            // One caption.
            retModel.AddMainTextPathItems("In the meantime, the ship would \nneed to be cautious.");
        }
        else if (levelNum == step++)
        {
            // Index 14, the last mapped index, matching Quatro's position in LevelModels. Anything
            // higher reaches the else.
            retModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType(SBLevelPathTransitionType.T045_LongMediumLeftBendTwistThenGradualRightBend, 0, false, 1f);
            // Three captions, the last pair opening with a spaced ellipsis so the text reads as
            // one sentence across all three.
            retModel.AddMainTextPathItems("For it would \nsoon discover . . .", ". . . that it was not \nthe only life . . .", ". . . on this side of \nthe Universe.");
        }
        else
        {
            // Reached for any levelNum below 0 or above 14. Instead of a typed transition, it
            // builds a bare model by hand.
            retModel = new SBLevelPathStaticTransitionModel();
            // A single straight section with 50 as its first value and the same 0 and
            // EaseInOutSine arguments the straight sections in LevelPathIncludingTexts use. No
            // captions are added, so this fallback path carries no text.
            retModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(50f, 0f, SBEaseType.EaseInOutSine));
            // Logs the index that missed, for example Unexpected level num 15, and still returns
            // the fallback model rather than throwing.
            SFDebug.LogWarning("Unexpected level num " + levelNum);
        }

        // Returns the model built by whichever branch matched.
        return retModel;
    }


    /// <summary>
    /// Builds a transition whose section layout depends on the number of captions and the parity of
    /// seedVal, then adds the captions themselves. Zero captions get one fixed layout. One or two
    /// captions each get one of two layouts, chosen by whether seedVal is even or odd. Three or
    /// more get no sections at all, only a warning and the captions.
    /// </summary>
    private static SBLevelPathStaticTransitionModel LevelPathIncludingTexts(int seedVal, params string[] pathTexts)
    {
        //Replace " \n" with "\n" as Unity removes lines otherwise
        for (int i = 0; i < pathTexts.Length; i++)
        {
            // Writes the cleaned strings back into pathTexts. When a caller passes an array
            // directly instead of separate strings, the params array is that caller's own array,
            // so its elements change too. A space followed by a newline becomes just the newline;
            // a space after the newline is left alone. A null element throws here.
            pathTexts[i] = pathTexts[i].Replace(" \n", "\n");
        }

        // Starts empty. Sections and text item base models are appended below in the order they
        // are listed.
        SBLevelPathStaticTransitionModel newPathTransitionModel = new SBLevelPathStaticTransitionModel();

        //First add the path models that don't vary (have a new level as one of their points)
        if (pathTexts.Length == 0)
        {
            // No-caption layout: a straight section of 15, a curve, a straight section of 5 and a
            // closing curve. Unlike the captioned layouts, it ignores seedVal entirely.
            newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(15f, 0f, SBEaseType.EaseInOutSine));
            // Each ConstantRateBezierCurve here takes four points plus 0.04, and its first point
            // is always the origin in this method. The Vector3 after each curve is close to unit
            // length; here (0, 0.99986, -0.0167) has squared length about 0.99972 plus 0.00028,
            // which is 1.
            newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(25.01143f, 17.90368f, 129.4893f), new Vector3(-49.91586f, -13.24506f, 159.996f), new Vector3(-176.0695f, -36.6761f, 173.3015f), 0.04f), new Vector3(0f, 0.99986f, -0.01673533f)));
            // The straight sections between the two curves vary the most across layouts: 5 here, 1
            // in both one-caption layouts and 30 in both two-caption layouts.
            newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f, 0f, SBEaseType.EaseInOutSine));
            // Every closing curve in this method shares its second and third points, (0, 0.637,
            // 27.6) and (0, 2.199, 56.0), and an end z of 83.65. Only the end point's x and y and
            // the trailing vector change between layouts; here the end is (-9.01, 12.11).
            newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(0f, 0.6367584f, 27.6045f), new Vector3(0f, 2.199087f, 56.04551f), new Vector3(-9.010284f, 12.11035f, 83.65f), 0.04f), new Vector3(0f, 1f, 0f)));

            // Adds one text item base model even though there are no captions. This layout ends
            // with one base and zero captions, while the one- and two-caption layouts add exactly
            // as many bases as captions.
            newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(
                0.85f, new Vector3(3.66478f, 10.84f, 0f), new Vector3(0f, 0f, 357.3359f), 0f, 0f));
        }
        else if (pathTexts.Length == 1)
        {
            // seedVal % 2 is 0 only for even seeds. In C# the remainder keeps the sign of the
            // dividend, so -3 gives -1 and takes the odd layout like 3 does, while -4 gives 0 and
            // takes the even layout.
            if ((seedVal % 2) == 0)
            {
                // Even one-caption layout: a straight section of 5, a curve, a straight section of
                // 1 and a closing curve.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f, 0f, SBEaseType.EaseInOutSine));
                // This curve climbs steeply, ending at y 177.3 against z 319.4. The other opening
                // curves end with y no further than about 70 from zero.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(-61.49088f, -12.93252f, 199.2144f), new Vector3(-17.52043f, 20.37702f, 197.4493f), new Vector3(12.24955f, 177.3432f, 319.3695f), 0.04f), new Vector3(0f, 0.9998599f, -0.01673534f)));
                // The one-unit gap shared with the odd one-caption layout.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(1f, 0f, SBEaseType.EaseInOutSine));
                // This closing curve is identical to the one in both two-caption layouts, ending
                // at (3.30, 12.11, 83.65) with trailing vector (0, 1, 0).
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(0f, 0.6367584f, 27.6045f), new Vector3(0f, 2.199087f, 56.04551f), new Vector3(3.303913f, 12.11035f, 83.65f), 0.04f), new Vector3(0f, 1f, 0f)));

                // This lone base is reused unchanged as the second base of the odd two-caption
                // layout: first value 0.95, the same position, zero rotation and trailing values
                // 0.4 and 0.85.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(0.95f, new Vector3(-0.000003606081f, 7.674874f, 0.00001555681f), new Vector3(0f, 0f, 0f), 0.4f, 0.85f)); 
            }
            else
            {
                // Odd one-caption layout, with the same 5 and 1 straight sections as the even one.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f, 0f, SBEaseType.EaseInOutSine));
                // A flat curve: every point has y 0, and it ends at (-162.44, 0, 162.44), equal
                // distances along negative x and positive z.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(-26.09358f, 0f, 116.6288f), new Vector3(-80.36735f, 0f, 141.8309f), new Vector3(-162.44f, 0f, 162.44f), 0.04f), new Vector3(0f, 0.99986f, -0.01673585f)));
                // Same one-unit gap as in the even branch.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(1f, 0f, SBEaseType.EaseInOutSine));
                // The only closing curve whose trailing vector is not (0, 1, 0). (0.0995, 0.995,
                // 0) leans toward x and still has length about 1, since 0.0995 squared plus 0.995
                // squared is about 0.0099 plus 0.9901.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(0f, 0.6367584f, 27.6045f), new Vector3(0f, 2.199087f, 56.04551f), new Vector3(-11.14857f, 28.05548f, 83.65f), 0.04f), new Vector3(0.09950368f, 0.9950371f, 0f)));

                // This base has trailing values 0.15 and 0.75 and about 351.4 degrees in the last
                // rotation component. The first two rotation values are tiny and effectively zero.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(0.9f, new Vector3(7.561242f, 8.426818f, 0.00000166893f), new Vector3(0.000002328728f, -0.0000006742226f, 351.4456f), 0.15f, 0.75f));
            }
        }
        else if (pathTexts.Length == 2)
        {
            // The two-caption layouts, split again on the parity of seedVal using the same
            // remainder rule as above.
            if ((seedVal % 2) == 0)
            {
                // Even two-caption layout: a straight section of 5, a curve, a straight section of
                // 30 and a closing curve.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f, 0f, SBEaseType.EaseInOutSine));
                // The odd branch uses this same curve mirrored in y. The second point's y goes
                // from 12.93 to -12.93, the third's from -20.38 to 20.38 and the end's from 69.11
                // to -69.11, while x and z are kept.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(38.47913f, 12.93252f, 199.2144f), new Vector3(-17.52043f, -20.37702f, 197.4493f), new Vector3(138.3959f, 69.1118f, 370.4132f), 0.04f), new Vector3(0f, 0.99986f, -0.01673533f)));
                // At 30, this is the longest straight gap between curves in this method.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(30f, 0f, SBEaseType.EaseInOutSine));
                // The same closing curve as the even one-caption layout and the odd two-caption
                // layout.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(0f, 0.6367584f, 27.6045f), new Vector3(0f, 2.199087f, 56.04551f), new Vector3(3.303913f, 12.11035f, 83.65f), 0.04f), new Vector3(0f, 1f, 0f)));

                // Two bases for two captions. The first value rises from 0.50 on this base to 0.93
                // on the next, and the trailing pairs rise too, from 0.01 and 0.39 to 0.35 and
                // 0.82.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(0.50f,
            new Vector3(-5.32843f, 9.980107f, 0.5387095f), new Vector3(359.7952f, 349.3842f, 358.9072f), 0.01f, 0.39f));
                // Shares its position (3.66, 10.84, 0) and rotation (0, 0, 357.3) with the lone
                // base of the no-caption layout, but has 0.93, 0.35 and 0.82 in place of 0.85, 0
                // and 0.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(.93f, new Vector3(3.66478f, 10.84f, 0f), new Vector3(0f, 0f, 357.3359f), 0.35f, 0.82f));

            }
            else
            {
                // Odd two-caption layout, with the same straight lengths of 5 and 30 as the even
                // one.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f, 0f, SBEaseType.EaseInOutSine));
                // Only the y coordinates differ from the even branch's opening curve; they are
                // mirrored as described there.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(38.47913f, -12.93252f, 199.2144f), new Vector3(-17.52043f, 20.37702f, 197.4493f), new Vector3(138.3959f, -69.1118f, 370.4132f), 0.04f), new Vector3(0f, 0.99986f, -0.01673533f)));
                // The same 30 gap as the even branch.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(30f, 0f, SBEaseType.EaseInOutSine));
                // The closing curve is unchanged from the even branch.
                newPathTransitionModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
                    new ConstantRateBezierCurve(new Vector3(0f, 0f, 0f), new Vector3(0f, 0.6367584f, 27.6045f), new Vector3(0f, 2.199087f, 56.04551f), new Vector3(3.303913f, 12.11035f, 83.65f), 0.04f), new Vector3(0f, 1f, 0f)));

                // First base: 0.44 with trailing values 0.05 and 0.35. It sits at z 11.18, while
                // every other base in this method has z of at most about 0.54.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(0.44f,
                    new Vector3(-2.870312f, 13.1265f, 11.17791f), new Vector3(359.7274f, 0.1712222f, 1.297575f), 0.05f, 0.35f));
                // Second base, copied from the lone base of the even one-caption layout.
                newPathTransitionModel.TextItemBaseModels.Add(new SBLevelPathItemModel(0.95f, new Vector3(-0.000003606081f, 7.674874f, 0.00001555681f), new Vector3(0f, 0f, 0f), 0.4f, 0.85f));
            }
        }
        else
        {
            // With three or more captions, no sections and no bases are added, only this warning,
            // for example don't yet support pathTexts.Length = 3. The loop below still adds every
            // caption, so the model comes back with text but with no sections added.
            SFDebug.LogWarning("don't yet support pathTexts.Length = " + pathTexts.Length);
        }

        //Regardless of which path we chose, we then add any var (random) texts last
        foreach (string pathText in pathTexts)
        {
            // Captions go in after all sections and bases, in array order, using the cleaned
            // strings. This uses the singular AddMainTextPathItem once per caption, unlike the
            // bulk AddMainTextPathItems used in LevelPathForV2IntroLevel. With zero captions the
            // loop does nothing.
            newPathTransitionModel.AddMainTextPathItem(pathText);
        }

        // Returns the new model. This method builds every section by hand and never calls the
        // LevelPathTransitionModelForType factory that LevelPathForV2IntroLevel relies on.
        return newPathTransitionModel;
    }
}
