/*
 * Builds one complete level set from literal data. The static LevelSetData creates an
 * SBLevelSetModel, appends fifteen SBLevelModel trees to its LevelModels and returns it. Every
 * level is a tree of SBGameplayObjectClusterModel nodes. Each node gets a position, a Quaternion,
 * child clusters, dynamic models (the Rotation, Translation and Elliptical types) and SBBlockModel
 * objects, with null passed wherever a node has none of a kind. Nothing is read from outside and
 * no state is kept between calls. The levels differ only in their literals, since the same node
 * types and argument shapes repeat throughout.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SBLevelDataThirdMidcoreSet : MonoBehaviour {

    // --- Level set grouping functions
    //
    public static SBLevelSetModel LevelSetData()
    {
        // LevelModels is filled only through Add, so a level's index is the number of Add calls
        // before it. The first call below gives index 0 and the last gives index 14, and moving or
        // deleting one call shifts every later index. In all fifteen calls the third to fifth
        // SBLevelModel arguments are Vector3 zero, 1 and 0. The first pair is (8.75, 10.5) in six
        // levels, (9, 11) in eight and (9.3, 12) in one. The sixth argument is null in every level
        // except index 10, which passes two loose blocks there.
        SBLevelSetModel levels = new SBLevelSetModel();


        // Index 0: one root cluster, 0.1829135 along z, holds two rings. The inner ring is a child
        // cluster whose only rotation model uses unit vector (0,1,0) and second number 0. It holds
        // four Normal blocks of value 1 at (0, ±0.1666667) and (±0.2, 0) in x and z; entries such
        // as -8.742278E-09 are within 1e-8 of zero, so these blocks lie on the axes. The outer
        // ring is four Unbreakable blocks held by the root at 0.2857143 on z and 0.3428572 on x.
        // Each is turned about 2.2° about -Y (2·asin 0.01921887) and has its own rotation model on
        // the reverse vector (0,-1,0), with second number 0.025.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1829135f), new Quaternion( 0, 0, 0, 1 ),
                    new List<SBGameplayObjectClusterModel>{
                        new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                            new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(10.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                            new List<SBGameplayObjectModel>{
                                new SBBlockModel(new Vector3(-8.742278E-09f, 0, 0.1666667f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(-0.2f, 0, -1.457046E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(2.384976E-09f, 0, -0.1666667f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(0.2f, 0, 2.914092E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Normal),
                            })
                    }, null,
                    new List<SBGameplayObjectModel>{
                        new SBBlockModel(new Vector3(-1.498676E-08f, 0, 0.2857143f), new Quaternion( 0, -0.01921887f, 0, 0.9998153f ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Unbreakable,
                            new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, 0.025f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 360) }),
                        new SBBlockModel(new Vector3(-0.3428572f, 0, -2.497794E-08f), new Quaternion( 0, -0.01921887f, 0, 0.9998153f ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Unbreakable,
                            new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, 0.025f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 360) }),
                        new SBBlockModel(new Vector3(4.08853E-09f, 0, -0.2857143f), new Quaternion( 0, -0.01921887f, 0, 0.9998153f ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Unbreakable,
                            new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, 0.025f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 360) }),
                        new SBBlockModel(new Vector3(0.3428572f, 0, 4.995588E-08f), new Quaternion( 0, -0.01921887f, 0, 0.9998153f ), Vector3.one, 1, SBBonusType.None, 0, SBBlockType.Unbreakable,
                            new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, 0.025f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 360) }),
                    })
            }));


        // Index 1: the root holds two arms at x = ±0.2088889, both tilted by the same quaternion,
        // about 17.85° about Z (2·asin 0.1551415). In each arm an inner cluster starts turned 60°
        // about Y, since (0, 0.5, 0, 0.8660254) is (0, sin 30°, 0, cos 30°), and its rotation
        // model passes the same 60 as (0,60,0). Each arm has three Normal blocks of value 2.5, a
        // centre Detonation block and three Unbreakable sliders. Each slider's translation vector
        // is about half its x/z offset with both signs reversed: offset (-0.2366667, 0.1154545)
        // against (0.1111111, -0.05636364). Apart from the sign of x, the arms differ only in the
        // second arm's TimeWarpBall.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1827273f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(-0.2088889f, 0, -0.06636364f), new Quaternion( 0, 0, 0.1551415f, 0.9878923f), new List<SBGameplayObjectClusterModel>{
                        new SBGameplayObjectClusterModel(new Vector3(0, 0, 9.753487E-08f), new Quaternion( 0, 0.5000001f, 0, 0.8660254f),
                            null,
                            new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(12.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0, 60, 0), 0, 360)},
                            new List<SBGameplayObjectModel>{
                                new SBBlockModel(new Vector3(0, 0, 0.1018182f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(-0.2366667f, 0, 0.1154545f), new Quaternion( 0, -0.9659258f, 0, 0.2588191f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0.1111111f, 0, -0.05636364f))}),
                                new SBBlockModel(new Vector3(-0.1255556f, 0, -0.06f), new Quaternion( 0, -0.9659258f, 0, -0.2588192f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(0, 0, -0.21f), new Quaternion( 0, -0.7071068f, 0, -0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0, 0, 0.1027273f))}),
                                new SBBlockModel(new Vector3(0.1222222f, 0, -0.05818182f), new Quaternion( 0, -0.2588189f, 0, -0.9659259f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(0.2366667f, 0, 0.1154545f), new Quaternion( 0, 0.2588191f, 0, -0.9659258f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(-0.1111111f, 0, -0.05636364f))}),
                                new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                            })
                    }, null, null),
                    new SBGameplayObjectClusterModel(new Vector3(0.2088889f, 0, -0.06636364f), new Quaternion( 0, 0, 0.1551415f, 0.9878923f), new List<SBGameplayObjectClusterModel>{
                        new SBGameplayObjectClusterModel(new Vector3(0, 0, 9.753487E-08f), new Quaternion( 0, 0.5000001f, 0, 0.8660254f),
                            null,
                            new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(12.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0, 60, 0), 0, 360)},
                            new List<SBGameplayObjectModel>{
                                new SBBlockModel(new Vector3(0, 0, 0.1018182f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(-0.2366667f, 0, 0.1154545f), new Quaternion( 0, -0.9659258f, 0, 0.2588191f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0.1111111f, 0, -0.05636364f))}),
                                new SBBlockModel(new Vector3(-0.1255556f, 0, -0.06f), new Quaternion( 0, -0.9659258f, 0, -0.2588192f), Vector3.one, 2.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(0, 0, -0.21f), new Quaternion( 0, -0.7071068f, 0, -0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0, 0, 0.1027273f))}),
                                new SBBlockModel(new Vector3(0.1222222f, 0, -0.05818182f), new Quaternion( 0, -0.2588189f, 0, -0.9659259f), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                                new SBBlockModel(new Vector3(0.2366667f, 0, 0.1154545f), new Quaternion( 0, 0.2588191f, 0, -0.9659258f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{
                                    new SBGameplayObjectTranslationModel(2.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(-0.1111111f, 0, -0.05636364f))}),
                                new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                            })
                    }, null, null),
                }, null, null)
            }));


        // Index 2: the root is turned -90° about Y, because (0, 0.7071066, 0, -0.7071069) negated
        // is (0, -sin 45°, 0, cos 45°); it holds seven child clusters. Four of them are pairs of
        // Normal blocks at x = ±0.1612903, placed at (±0.2514407, ±0.0620449). The two pairs
        // turned 90° about Y pass (0,90,0) to their rotation model, the two unturned ones pass
        // (0,0,0), and one pair carries DestructoBall. The other three clusters hold Unbreakable
        // blocks on elliptical models. Each model's vector is the exact negation of its block's
        // position, e.g. z 0.1966667 against (0,0,-0.1966667), and its 0.1966667 argument equals
        // that distance.
        levels.LevelModels.Add(new SBLevelModel(9.3f, 12, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1583333f), new Quaternion( 0, 0.7071066f, 0, -0.7071069f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(-0.2514407f,0,-0.0620449f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(7.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0,1,0), new Vector3(0, 90, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.2514407f,0,0.0620449f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(7.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.2514407f,0,0.0620449f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(7.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0,1,0), new Vector3(0, 90, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.2514407f,0,-0.06204486f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(7.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.2f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.DestructoBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1612903f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.1645164f,0,0.1870449f), new Quaternion( 0.5112216f, -0.4885205f, 0.5112218f, -0.4885207f), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0.1966667f), new Quaternion( 0, -3.278255E-07f, 0, -1f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectEllipticalModel(3.5f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.13f, 0.1376344f, 0.1966667f, new Vector3(0,0,-0.1966667f)) }),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.1645162f,0,-0.187045f), new Quaternion( 0.5112217f, -0.4885208f, 0.5112216f, -0.4885206f), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0.1966667f), new Quaternion( 0, -3.278255E-07f, 0, -1f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectEllipticalModel(3.5f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.13f, 0.1376344f, 0.1966667f, new Vector3(0,0,-0.1966667f)) }),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.4064516f,0,0.0025f), new Quaternion( 0, 0, 0.7071066f, -0.7071069f), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0.1966667f), new Quaternion( 0, -3.278255E-07f, 0, -1f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectEllipticalModel(3.5f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.13f, 0.1806452f, 0.1966667f, new Vector3(0,0,-0.1966667f)) }),
                            new SBBlockModel(new Vector3(-1.579251E-08f,0,-0.1966667f), new Quaternion( 1.490116E-08f, -3.278255E-07f, 2.980232E-08f, -1f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectEllipticalModel(3.5f, 0.5f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.13f, 0.1806452f, 0.1966667f, new Vector3(1.579251E-08f,0,0.1966667f)) }),
                        }),
                }, null, null)
            }));


        // Index 3: two child clusters share the root's origin. The first spins a block ring under
        // its own rotation model, second number 1.95. The ring is a centre Normal block of value
        // 7, Normal blocks of value 0.8 at (0.1222222, 0.1) and (-0.1222222, -0.1), and Detonation
        // blocks of value 1.5 on the other diagonal. Its quaternion (0, -3.258414E-07, 0, -1) is
        // identity within rounding, because q and -q give the same turn. The second cluster has no
        // motion of its own, so only the root's rotation (second number 0.56) turns it. Its four
        // Unbreakable blocks each slide between mirrored points on their own axis, e.g. z offsets
        // 0.08636364 and -0.08636363.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.06909091f), new Quaternion( 0, 0.9238794f, 0, -0.3826836f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, -3.258414E-07f, 0, -1f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(32.0f, 1.95f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.75f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0.09999986f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 0.8f, SBBonusType.None, 1, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0.09999986f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, -0.09999986f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 0.8f, SBBonusType.None, 1, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1222222f, 0, -0.09999986f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 7, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0, 0, 0.1863636f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,0.08636364f), new Vector3(0,0,-0.08636363f)) }),
                            new SBBlockModel(new Vector3(-0.2277779f, 0, -8.742278E-09f), new Quaternion( 0, -1, 0, -4.371139E-08f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(-0.1055555f,0,0), new Vector3(0.1055555f,0,0)) }),
                            new SBBlockModel(new Vector3(1.457485E-09f, 0, -0.1863636f), new Quaternion( 0, -0.7071068f, 0, -0.7071068f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,-0.08636364f), new Vector3(0,0,0.08636363f)) }),
                            new SBBlockModel(new Vector3(0.2277779f, 0, 1.748456E-08f), new Quaternion( 0, 8.742278E-08f, 0, -1f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0.1055555f,0,0), new Vector3(-0.1055555f,0,0)) }),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(32.0f, 0.56f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.75f, new Vector3(0,1,0), new Vector3(0, 45, 0), 0, 360) }, null)
            }));


        // Index 4: three root clusters share position (0, 0, 0.2021059) and differ only in their
        // turn. The first is turned 90° about Y and spins a pair on (0,0,1): a Detonation block
        // and an Unbreakable block, both of value 5, at x = ±0.06857143. The other two are tilted
        // -20° and +20° about Z, since 0.1736482 is sin 10°, and each spins four blocks on
        // (0,1,0). In the -20° one, Unbreakable blocks hold the (-,+) and (+,-) corners of
        // (±0.2424, ±0.2020), and Normal blocks, one with AttractorBall, hold the other diagonal.
        // The +20° one puts Normal blocks on z and Unbreakable blocks on x at index 0's outer-ring
        // radii.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.2021059f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,-1.135327E-08f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(4.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.06857143f, 0, -1.135327E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 5, SBBonusType.None, 5, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.06857143f, 0, -1.135327E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 5, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, null, null),
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.2021059f), new Quaternion( 0, 0, -0.1736482f, 0.9848078f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.2424366f, 0, 0.2020305f), new Quaternion( 0, -0.9238796f, 0, 0.3826834f ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.2424366f, 0, -0.2020305f), new Quaternion( 0, -0.9238795f, 0, -0.3826835f ), Vector3.one, 3, SBBonusType.AttractorBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.2424367f, 0, -0.2020305f), new Quaternion( 0, -0.3826833f, 0, -0.9238796f ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.2424366f, 0, 0.2020305f), new Quaternion( 0, 0.3826834f, 0, -0.9238796f ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Normal),
                        })
                }, null, null),
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.2021059f), new Quaternion( 0, 0, 0.1736482f, 0.9848078f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-1.498676E-08f, 0, 0.2857143f), new Quaternion( 0, -0.7071068f, 0, 0.7071068f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.3428572f, 0, -2.497794E-08f), new Quaternion( 0, -1, 0, -4.371139E-08f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(4.08853E-09f, 0, -0.2857143f), new Quaternion( 0, -0.7071068f, 0, -0.7071068f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.3428572f, 0, 4.995588E-08f), new Quaternion( 0, 8.742278E-08f, 0, -1f ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, null, null)
            }));


        // Index 5: the root, 0.09090909 along z, spins everything on (0,1,0) and holds three
        // clusters. The static middle one is a cross of value-1.5 blocks: four Normal blocks at x
        // steps of 0.1222222 around a Detonation block at the origin, plus Unbreakable blocks at z
        // = ±0.1236364. The clusters at x = ±0.1811111 spin on opposite unit vectors, (-1,0,0) and
        // (1,0,0), and mirror each other. Each has two stretched Unbreakable blocks with third
        // vector (2.05,1,1) at z = ±0.1236364, and two Normal blocks at y = ±0.1511111, off the y
        // = 0 plane the other blocks share. GiantBall appears only on the -x side.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.09090909f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.2444444f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1222222f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.2444444f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0, 0, 0.1236364f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0, 0, -0.1236365f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.1811111f,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0.1236364f), new Quaternion( 0, 0, 0, 1 ), new Vector3(2.05f,1,1), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,0,-0.1236365f), new Quaternion( 0, 0, 0, 1 ), new Vector3(2.05f,1,1), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.05888889f,0.1511111f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.05888889f,-0.1511111f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.1811111f,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0.1236364f), new Quaternion( 0, 0, 0, 1 ), new Vector3(2.05f,1,1), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,0,-0.1236365f), new Quaternion( 0, 0, 0, 1 ), new Vector3(2.05f,1,1), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.05888889f,0.1511111f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.GiantBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.05888889f,-0.1511111f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }, null)
            }));


        // Index 6: two root clusters at x = -0.2688889 and 0.2666667, z 0.1009091, each hold three
        // wheels about 0.13 apart on x. Every wheel spins on (-1,0,0) and carries a tall centre
        // block, third vector about (1,3,1), with four blocks at (y, z) = (±0.06111111, ±0.1). In
        // each group the wheel at x 0 has an Unbreakable centre of value 1.5. The two flanking
        // wheels have Normal centres of value 2.5 and one Detonation block each. Three wheels
        // start turned near 180° about Z, e.g. (-5.3E-14, -3.3E-07, -1, 1.6E-07), and only those
        // three pass (0,0,180) to their rotation model.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(-0.2688889f,0,0.1009091f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( -5.30863E-14f, -3.258414E-07f, -1, 1.629207E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 1.98f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0, 0, 180), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,3,1), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.1277777f,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,3,1), 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.1255556f,0,0), new Quaternion( -0.0001336654f, 0, 0, -1f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 1.96f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,3.000032f,1.000006f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                        }),
                }, null, null),
                new SBGameplayObjectClusterModel(new Vector3(0.2666667f,0,0.1009091f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( -0.0384302f, 0, 0, -0.9992613f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 1.92f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,3.000032f,1.000007f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.1322222f,0,0), new Quaternion( 1.339945E-08f, 0.08224524f, -0.9966121f, 1.623687E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 1.9f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0, 0, 180), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2.999952f,1), 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.1388889f,0,0), new Quaternion( 1.765613E-09f, 0.01083726f, -0.9999413f, 1.629111E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(12.0f, 1.94f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.15f, new Vector3(-1,0,0), new Vector3(0, 0, 180), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2.999984f,1), 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0,0.06111111f,-0.09999986f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,-0.06111111f,0.09999982f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                }, null, null)
            }));


        // Index 7: the root is tilted -45° about X, since sin 22.5° is 0.3826835, and it rotates
        // on (-1,0,0). Its static row has eight value-2 blocks 0.1222222 apart, from x -0.4277778
        // to 0.4277778; seven steps make 0.8555556, and Detonation blocks sit only at the two
        // ends. Two clusters turned 90° about Z slide between (-0.3666667,0,0) and
        // (0.3666667,0,0). One holds a square of four Unbreakable blocks and the other a diamond
        // of four, with second numbers 1.5 and 0.5. A second root at z 0.36 slides over the same
        // span with an ElectroBall block turned 45° about X, whose own rotation model passes
        // (45,0,0).
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.04909091f), new Quaternion( -0.3826835f, 0, 0, 0.9238795f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(3.5f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(-0.3666667f,0,0), new Vector3(0.3666667f,0,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1333333f,0,0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1333333f,0,-0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1333333f,0,0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1333333f,0,-0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(3.5f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(-0.3666667f,0,0), new Vector3(0.3666667f,0,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-5.828185E-09f,0,0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1333333f,0,-9.537031E-09f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(1.589984E-09f,0,-0.1090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1333333f,0,1.907406E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,-0.287557f,0.2352739f), new Quaternion( 0.3826835f, 0, 0, 0.9238795f), null, null, null),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.4277778f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.3055556f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1833333f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.0611111f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.06111112f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1833333f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.3055556f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.4277778f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 2, SBBlockType.Detonation),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(14.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) }, null),
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.36f), new Quaternion( 0, 0, 0, 1 ), null,
                    new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(3.5f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(-0.3666667f,0,0), new Vector3(0.3666667f,0,0)) },
                    new List<SBGameplayObjectModel>{
                        new SBBlockModel(new Vector3(0,0,1.625581E-07f), new Quaternion( 0.3826835f, 0, 0, 0.9238795f), Vector3.one, 1.5f, SBBonusType.ElectroBall, 0, SBBlockType.Normal,
                            new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(14.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, new Vector3(-1,0,0), new Vector3(45, 0, 0), 0, 360) })
                    })
            }));


        // Index 8: the first two roots hold the same row of four Normal blocks, third vector
        // (1,2,1) and spaced 0.2514286 on x, in a child 0.0952381 back along z. The two roots
        // differ in z (0.2619048 and 0.3809524) and in the sign of the child's unit vector,
        // (1,0,0) against (-1,0,0). They also differ in the sign of the elliptical 0.0952381
        // argument and of the vector after it. The third root is turned -90° about X, which leaves
        // x unchanged. Its x offset of -0.1257143 centres its five Unbreakable blocks, since
        // -0.1257143 + -0.3771428 and -0.1257143 + 0.6285715 give ±0.5028571. Four Detonation
        // blocks and two Normal blocks sit at local z ±0.1542856.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.2619048f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(9.991174E-09f,0,-0.0952381f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0, new Vector3(1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.3771428f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.3771429f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectEllipticalModel(4.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, -0.1142857f, 0.0952381f, new Vector3(0,0,-0.0952381f)) }, null),
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.3809524f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(9.991174E-09f,0,-0.0952381f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.3771428f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.3771429f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,2,1), 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectEllipticalModel(4.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, -0.1142857f, -0.0952381f, new Vector3(0,0,0.0952381f)) }, null),
                new SBGameplayObjectClusterModel(new Vector3(-0.1257143f,0,0.2228571f), new Quaternion( -0.7071068f, 0, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectEllipticalModel(4.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 0, SBEaseType.Linear, 0, -0.1142857f, 0, new Vector3(0,0,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.3771428f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1.000008f,2.000015f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1.000008f,2.000015f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1257143f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1.000008f,2.000015f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.3771429f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1.000008f,2.000015f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.6285715f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1.000008f,2.000015f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1257143f,0,-0.1542856f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1257143f,0,0.1542855f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.3794286f,0,0.1542857f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.3794286f,0,-0.1542856f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.128f,0,-0.1542856f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.128f,0,0.1542857f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 3, SBBlockType.Detonation),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(8.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.49f, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) }, null)
            }));


        // Index 9: the root is turned 180° about Y and rotates on (0,1,0), passing (0,90,0). Its
        // two outer clusters at z = ±0.09545454 hold the same six value-1.5 blocks, but the second
        // is also turned 180° about Y and passes (0,180,0). That turn maps (x, y, z) to (-x, y,
        // -z), so each Normal slider at local z 0.1 lands outward, at 0.09545454 + 0.1 and
        // -0.09545454 - 0.1 relative to the root. Each slider's translation runs between (0,0,0)
        // and (0,0,0.1). The middle cluster spins on (0,0,1) with a Detonation block of value 3.5
        // and four Normal blocks on x and y; the +y block carries DestructoBall.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.05909091f), new Quaternion( 0, 1, 0, -1.629207E-07f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.09545454f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(14.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360)},
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal,
                            new List<SBGameplayObjectDynamicModel>{  new SBGameplayObjectTranslationModel(1.75f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0, 0, 0.1f))}),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,-0.09545454f), new Quaternion( 0, 1, 0, -1.629207E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(14.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0, 180, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0, 0, 0.1f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal,
                            new List<SBGameplayObjectDynamicModel>{  new SBGameplayObjectTranslationModel(1.75f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0, new Vector3(0,0,0), new Vector3(0, 0, 0.1f))}),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                                new SBGameplayObjectRotationModel(28.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360)},
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,1.408837E-07f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3.5f, SBBonusType.None, 0, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1222222f, 0, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0, -0.1222222f, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0, 0.1222222f, 0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.DestructoBall, 0, SBBlockType.Normal),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(14.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0, 90, 0), 0, 360) }, null)
            }));


        // Index 10 is the only level with a non-null sixth argument: two loose Normal blocks at x
        // = ±0.2937143, z about 0.392381, with WidePaddle and SuperMissile. Every rotation model
        // in this level, those two included, uses 10.0, EaseInOutQuad and 0.33. Only the -x
        // cluster, turned 45° about Y, passes +0.125 where the others pass -0.125. In each cluster
        // four Unbreakable blocks ring a Detonation block of value 3.3 and slide on y, with second
        // numbers 0, 0.5, 1.0 and 1.5. For the first block, y -0.1142857 plus 0 and plus 0.2285714
        // give the same pair, ±0.1142857, that the others give starting from y 0.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0,
            new List<SBGameplayObjectModel>{
                new SBBlockModel(new Vector3(-0.2937143f,0,0.392381f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.WidePaddle, 0, SBBlockType.Normal,
                    new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, -0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                new SBBlockModel(new Vector3(0.2937143f,0,0.3923812f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2, SBBonusType.SuperMissile, 0, SBBlockType.Normal,
                    new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(10.0f, -0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) })
            },
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.03729076f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.3585988f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(10.0f, -0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,-0.1142857f,0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,0,0), new Vector3(0,0.2285714f,0)) }),
                            new SBBlockModel(new Vector3(-0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,-0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.0f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3.3f, SBBonusType.None, 0, SBBlockType.Detonation),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.271805f,0,0.04063534f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(10.0f, -0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,-0.1142857f,0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,0,0), new Vector3(0,0.2285714f,0)) }),
                            new SBBlockModel(new Vector3(-0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,-0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.0f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3.3f, SBBonusType.None, 0, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.136f,0,-0.1180952f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.136f,0,0.107619f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1474286f,0,0.107619f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1451429f,0,-0.1180952f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.2718049f,0,0.04063534f), new Quaternion( 0, 0.3826835f, 0, 0.9238795f), null,
                        new List<SBGameplayObjectDynamicModel>{
                            new SBGameplayObjectRotationModel(10.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,-0.1142857f,0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,0,0), new Vector3(0,0.2285714f,0)) }),
                            new SBBlockModel(new Vector3(-0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 0.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,-0.1190476f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.0f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0.1428571f,0,2.081495E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(5.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 2, SBEaseType.EaseInOutQuad, 0.33f, new Vector3(0,-0.1142857f,0), new Vector3(0,0.1142857f,0)) }),
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 3.3f, SBBonusType.None, 0, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.1417143f,0,0.1180952f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1371429f,0,-0.1142857f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.128f,0,0.1066667f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1348571f,0,-0.1123809f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                }, null, null)
            }));


        // Index 11: the root is turned -90° about Y. Its rotation model is the only one in the set
        // that uses AutoReverse and ends with (0, 90) instead of (0, 360). Its static cluster
        // holds sixteen value-1.5 blocks: Detonation blocks at (-0.1833333, -0.0510101) and
        // (0.1833333, 0.0510101), one TimeWarpBall, one GiantBall and twelve plain Normal blocks.
        // Three clusters of four Unbreakable blocks, each set roughly along one diagonal, bob on y
        // between ±0.1111111. In the two offset copies every block's own rotation model steps its
        // second number 1.29, 1.28, 1.27, 1.26 along the line. The centred copy spins only its two
        // end blocks.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1936364f), new Quaternion( 0, -0.7071068f, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,-3.311369E-08f,0), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.378f, new Vector3(0,-0.1111111f,0), new Vector3(0,0.1111111f,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1833333f,0,-0.1512121f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.29f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(0.1833333f,0,0.1548483f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.26f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(-0.06111095f,0,-0.04919183f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.06111111f,0,0.05282839f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.001818278f), new Quaternion( 0, 0, 0, 1 ), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.3055556f,0,-0.1530303f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1833333f,0,-0.2550505f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1833333f,0,-0.0510101f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(-0.06111111f,0,-0.1530303f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.06111111f,0,0.0510101f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.06111111f,0,-0.0510101f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.06111111f,0,0.1530303f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1833333f,0,0.0510101f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 2, SBBlockType.Detonation),
                            new SBBlockModel(new Vector3(0.3055556f,0,0.1530303f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1833333f,0,0.2543637f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.1855555f,0,-0.15f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.1788889f,0,0.1509091f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.05444445f,0,0.2527273f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(-0.3022222f,0,0.05090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.06777778f,0,-0.2554545f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.GiantBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0.31f,0,-0.05090909f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.12f,-3.311369E-08f,0.09909091f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.378f, new Vector3(0,-0.1111111f,0), new Vector3(0,0.1111111f,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1833333f,0,-0.1512121f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.29f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(-0.06111111f,0,-0.04919185f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.28f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(0.06111111f,0,0.05282841f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.27f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(0.1833333f,0,0.1548483f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.26f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.1233333f,-3.311369E-08f,-0.1f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectTranslationModel(4.0f, 1.5f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.378f, new Vector3(0,-0.1111111f,0), new Vector3(0,0.1111111f,0)) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1833333f,0,-0.1512121f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.29f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(-0.06111111f,0,-0.04919185f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.28f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(0.06111111f,0,0.05282841f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.27f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                            new SBBlockModel(new Vector3(0.1833333f,0,0.1548483f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable,
                                new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(16.0f, 1.26f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.73f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(8.0f, 1.25f,0,false, SBLoopType.AutoReverse, SBEaseType.Linear, 1, SBEaseType.EaseInOutSine, 0.609f, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 90) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(-0.3055555f,0,-0.2532324f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                    new SBBlockModel(new Vector3(0.3055552f,0,0.2568686f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                })
            }));


        // Index 12: six root clusters form a 3 by 2 grid, with x in {-0.3000445, 0, 0.3000445} and
        // z in {-0.04855783, 0.317377}. All six are built the same way. The root rotates on
        // (0,1,0) and holds one central value-1.5 Normal block, and its child spins two
        // Unbreakable blocks at x = ±0.1428571 on (0,0,1). Children turned 90° about Z pass 0.25
        // as their rotation model's second number, and those turned 180° about Z pass 0.5; the
        // roots pass 0, 0.25 or 0.5. Only the root at (0.3000445, -0.04855783) gives a bonus,
        // BallBarrier.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(-0.3000445f,0,-0.04855783f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                }),
                new SBGameplayObjectClusterModel(new Vector3(0.3000444f,0,-0.04855783f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.BallBarrier, 0, SBBlockType.Normal),
                }),
                new SBGameplayObjectClusterModel(new Vector3(0,0,-0.04855783f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 1, -1.629207E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.5f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                }),
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.317377f), new Quaternion( 0, 1, 0, -1.629207E-07f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1.000005f,1.5f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0.5f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                }),
                new SBGameplayObjectClusterModel(new Vector3(0.3000445f,0,0.317377f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 1, -1.629207E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.5f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                }),
                new SBGameplayObjectClusterModel(new Vector3(-0.3000445f,0,0.317377f), new Quaternion( 0, 0.7071068f, 0, 0.7071067f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 1, -1.629207E-07f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(8.0f, 0.5f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 2, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0.1428571f,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1.000005f,1,1.500011f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        })
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(16.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.5f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) },
                new List<SBGameplayObjectModel>{
                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                }),
            }));


        // Index 13: the centre piece is a 3×3×3 arrangement. Its eight corners are Unbreakable
        // blocks at (±0.1166667, ±0.1166667, ±0.1065656), and its other nineteen cells are in a
        // second cluster. That cluster has a Detonation block of value 4 at the origin, eight
        // Normal blocks of value 2.2 in the z = 0 layer and ten of value 1.2 in the z = ±0.1020202
        // layers; 8 + 10 + 1 = 19 = 27 - 8. Both sit under a cluster with a compound turn, spun on
        // (-1,0,0). Four small clusters at (±0.2488889, ±0.2036362) each spin a pair of Normal
        // blocks at y = ±0.06111111, and one of them carries TimeWarpBall.
        levels.LevelModels.Add(new SBLevelModel(9, 11, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1309091f), new Quaternion( 0, 0.3826835f, 0, 0.9238795f), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,1.083721E-07f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                        new SBGameplayObjectClusterModel(new Vector3(0,0,1.083721E-07f), new Quaternion( -0.272019f, 0.3657206f, -0.1126739f, 0.8829262f), new List<SBGameplayObjectClusterModel>{
                            new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                                new List<SBGameplayObjectModel>{
                                    new SBBlockModel(new Vector3(-0.1166667f,-0.1166667f,-0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(-0.1166667f,-0.1166667f,0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(-0.1166667f,0.1166667f,-0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(-0.1166667f,0.1166667f,0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(0.1166667f,-0.1166667f,-0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(0.1166667f,-0.1166667f,0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(0.1166667f,0.1166667f,-0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                    new SBBlockModel(new Vector3(0.1166667f,0.1166667f,0.1065656f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                                }),
                            new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                                new List<SBGameplayObjectModel>{
                                    new SBBlockModel(new Vector3(-0.1222222f,-0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(-0.1222222f,0,-0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(-0.1222222f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(-0.1222222f,0,0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(-0.1222222f,0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,-0.1222222f,-0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,-0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,-0.1222222f,0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,0,-0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 4, SBBonusType.None, 0, SBBlockType.Detonation),
                                    new SBBlockModel(new Vector3(0,0,0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,0.1222222f,-0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0,0.1222222f,0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0.1222222f,-0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0.1222222f,0,-0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0.1222222f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0.1222222f,0,0.1020202f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                    new SBBlockModel(new Vector3(0.1222222f,0.1222222f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 2.2f, SBBonusType.None, 0, SBBlockType.Normal),
                                }),
                        }, null, null)
                    }, new List<SBGameplayObjectDynamicModel>{
                        new SBGameplayObjectRotationModel(30.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(-1,0,0), new Vector3(0,0,0), 0, 360) }, null),
                    new SBGameplayObjectClusterModel(new Vector3(0.248889f,0,0.2036362f), new Quaternion( -0.1464466f, 0.3535534f, -0.3535534f, 0.8535534f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(30.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(0,0,-1), new Vector3(0, 45, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-9.365964E-09f,-0.06111111f,3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(9.365964E-09f,0.06111111f,-3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.2488889f,0,-0.2036363f), new Quaternion( 0.1464466f, 0.3535534f, 0.3535534f, 0.8535534f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(30.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(0,0,1), new Vector3(0, 45, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-9.365964E-09f,-0.06111111f,3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(9.365964E-09f,0.06111111f,-3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0.248889f,0,-0.2036362f), new Quaternion( -0.1464466f, -0.3535534f, 0.3535534f, 0.8535534f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(30.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(0,0,1), new Vector3(0, -45, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-9.365964E-09f,-0.06111111f,3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.TimeWarpBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(9.365964E-09f,0.06111111f,-3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(-0.2488889f,0,0.2036361f), new Quaternion( 0.1464466f, -0.3535534f, -0.3535534f, 0.8535534f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(30.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(0,0,-1), new Vector3(0, -45, 0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(-9.365964E-09f,-0.06111111f,3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(9.365964E-09f,0.06111111f,-3.831532E-08f), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(30.0f, 0.125f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.6f, new Vector3(0,1,0), new Vector3(0,0,0), 0, 360) }, null)
            }));


        // Index 14: a static Unbreakable shaft, third vector (1,1,7.8), runs along z through six
        // rotor clusters. The rotors sit at z 0.3180347, 0.1854415, 0.06473986, -0.0613768,
        // -0.1891308 and -0.3160334, about 0.12 to 0.13 apart. Each rotor carries Unbreakable
        // blocks at x = ±0.1489178 and Normal blocks at y = ±0.1489178. Starting from the first,
        // rotors alternate between no turn, (0,0,1) and second number 0, and a -90° turn about Z,
        // (0,0,-1) and 0.25. GiantBall, on the rotor at 0.1854415, is the only bonus. The root's
        // rotation model is the only one in the set with 14 after its first ease type.
        levels.LevelModels.Add(new SBLevelModel(8.75f, 10.5f, new Vector3(0,0,0), 1, 0, null,
            new List<SBGameplayObjectClusterModel>{
                new SBGameplayObjectClusterModel(new Vector3(0,0,0.1681619f), new Quaternion( 0, 0, 0, 1 ), new List<SBGameplayObjectClusterModel>{
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.3180347f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), null, null,
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0,0,0), new Quaternion( 0, 0, 0, 1 ), new Vector3(1,1,7.8f), 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.1854415f), new Quaternion( 0, 0, -0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,-1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.GiantBall, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,0.06473986f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,-0.0613768f), new Quaternion( 0, 0, -0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,-1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,-0.1891308f), new Quaternion( 0, 0, 0, 1 ), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                    new SBGameplayObjectClusterModel(new Vector3(0,0,-0.3160334f), new Quaternion( 0, 0, -0.7071068f, 0.7071067f), null,
                        new List<SBGameplayObjectDynamicModel>{ new SBGameplayObjectRotationModel(6.0f, 0.25f,0,false, SBLoopType.Repeat, SBEaseType.Linear, 4, SBEaseType.EaseInOutSine, 0.25f, new Vector3(0,0,-1), new Vector3(0,0,0), 0, 360) },
                        new List<SBGameplayObjectModel>{
                            new SBBlockModel(new Vector3(0.1489178f,-6.811959E-09f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(-0.1489178f,0,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Unbreakable),
                            new SBBlockModel(new Vector3(0,-0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                            new SBBlockModel(new Vector3(0,0.1489178f,0), new Quaternion( 0, 0, 0, 1 ), Vector3.one, 1.5f, SBBonusType.None, 0, SBBlockType.Normal),
                        }),
                }, new List<SBGameplayObjectDynamicModel>{
                    new SBGameplayObjectRotationModel(21.0f, 0,0,false, SBLoopType.Repeat, SBEaseType.Linear, 14, SBEaseType.EaseInOutSine, 0.27f, new Vector3(0,-1,0), new Vector3(0,0,0), 0, 360) }, null)
            }));

        // Every model returned here was created by this call, so two calls return separate graphs
        // that share no model objects. Edits to one result do not show up in another, and each
        // call repeats all of the allocations above.
        return levels;
    }


}
