/*
 * SBLevelModel holds one level's play-area size, camera offsets, starting ball count and a tree of
 * gameplay objects: loose objects in GameplayObjects, plus clusters that carry their own objects
 * and nested SubClusters. Constructors build a level from explicit data, from a bare size, or by
 * merging two single-cluster levels into a boss level, which SeparateBossIntoLevels can split back
 * into one-cluster levels. Block queries, hitpoint changes and the info description walk loose
 * objects first, then each cluster and its sub-clusters depth-first, keeping only objects whose
 * exact type is SBBlockModel. DataRepresentationString writes the level out as a C# constructor
 * expression matching the seven-argument constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;


public class SBLevelModel : SBModelObject
{
    // gameplay
    public float BallSpeedMultiplier = 1.0f;

    /// <summary>
    /// Null lists become empty lists, so later traversals can iterate GameplayObjects and Clusters
    /// without null checks.
    /// </summary>
    public SBLevelModel(float widthIn, float depthIn, Vector3 cameraOffsets, int startingBalls, float ballsSpeed,
        List<SBGameplayObjectModel> gameplayObjs, List<SBGameplayObjectClusterModel> clusters)
    {
        Width = widthIn;
        Depth = depthIn;
        CameraOffsets = cameraOffsets;
        StartingNumberOfBalls = startingBalls;
        // The speed argument is never stored; a positive value only logs a warning, and
        // StartingBallSpeed keeps its default of 0.
        if (ballsSpeed > 0)
        {
            Debug.LogWarning("ballsSpeed value is no longer supported...");
        }
        GameplayObjects = gameplayObjs != null ? gameplayObjs : new List<SBGameplayObjectModel>();
        Clusters = clusters != null ? clusters : new List<SBGameplayObjectClusterModel>();
    }
    
    /// <summary>
    /// Same as the full constructor but with zero camera offsets.
    /// </summary>
    public SBLevelModel(float widthIn, float depthIn, int startingBalls, float ballsSpeed, List<SBGameplayObjectModel> gameplayObjs, List<SBGameplayObjectClusterModel> clusters)
        : this(widthIn, depthIn, Vector3.zero, startingBalls, ballsSpeed, gameplayObjs, clusters)
    {
    }
    
    /// <summary>
    /// Gives a playable empty level: one starting ball, empty object and cluster lists, and default
    /// zero camera offsets.
    /// </summary>
    public SBLevelModel(float widthIn, float depthIn)
    {
        Width = widthIn;
        Depth = depthIn;
        StartingNumberOfBalls = 1;
        GameplayObjects = new List<SBGameplayObjectModel>();
        Clusters = new List<SBGameplayObjectClusterModel>();
    }

    /// <summary>
    /// Both source levels must share a size and hold exactly one cluster each; the result has no
    /// loose objects and zero starting balls.
    /// </summary>
    public SBLevelModel(SBLevelModel bossBlocks, SBLevelModel bossWaitingBlocks, SBEnemyBossType bossType)
    {
        SFDebug.Assert(bossBlocks.Width == bossWaitingBlocks.Width && bossBlocks.Depth == bossWaitingBlocks.Depth, "boss level forming width depth mistmatch");
        SFDebug.Assert(bossBlocks.Clusters.Count == 1, "bossBlocks doesn't have main cluster");
        SFDebug.Assert(bossWaitingBlocks.Clusters.Count == 1, "bossWaitingBlocks doesn't have main cluster");
        Width = bossBlocks.Width;
        Depth = bossBlocks.Depth;
        StartingNumberOfBalls = 0;
        GameplayObjects = new List<SBGameplayObjectModel>();
        Clusters = new List<SBGameplayObjectClusterModel>();

        // The copies are shallow, so the new clusters share whatever their member lists and
        // objects are with the source levels.
        SBGameplayObjectClusterModel mainCluster = bossBlocks.Clusters[0].ShallowCopy();
        mainCluster.BossType = bossType;
        mainCluster.BossSubClusterType = SBBossSubClusterType.MainBossBlocks;

        SBGameplayObjectClusterModel waitingCluster = bossWaitingBlocks.Clusters[0].ShallowCopy();
        waitingCluster.BossType = bossType;
        waitingCluster.BossSubClusterType = SBBossSubClusterType.WaitingBossBlocks;

        // The waiting cluster goes first and the main cluster second, so SeparateBossIntoLevels
        // returns them in that order; IsBossLevel only reads Clusters[0], which carries the boss
        // type either way.
        Clusters.Add(waitingCluster);
        Clusters.Add(mainCluster);
        StartingNumberOfBalls = 0;
    }
    
    public float Width { get; set; }
    public float Depth { get; set; }
    public Vector3 CameraOffsets { get; set; }
    public int StartingNumberOfBalls { get; set; }
	public float StartingBallSpeed { get; set; }
    
    public int OreChunks { get; set; }

    // Tutorial
    public SBLevelTutorialInfoModel TutorialModel { get; set; } 
    
    public List<SBGameplayObjectModel> GameplayObjects { get; set; }
    public List<SBGameplayObjectClusterModel> Clusters { get; set; }
    
    /// <summary>
    /// Constant false; no state affects it.
    /// </summary>
    public bool SearchForPreexistingObjects
    {
        get { return false; }
    }
        
    /// <summary>
    /// Only the first cluster is inspected; a null or empty cluster list counts as a non-boss
    /// level.
    /// </summary>
    public bool IsBossLevel 
    {
        get { return Clusters != null && Clusters.Count > 0 && Clusters[0].BossType != SBEnemyBossType.None; }
    }
    
    /// <summary>
    /// Each cluster, boss or not, becomes its own level with this level's width and depth, one
    /// starting ball from the size-only constructor, and no loose objects. The clusters are added
    /// by reference, not copied.
    /// </summary>
    public List<SBLevelModel> SeparateBossIntoLevels()
    {
        List<SBLevelModel> levelModels = new List<SBLevelModel>();
        foreach (SBGameplayObjectClusterModel clusterModel in Clusters)
        {
            SBLevelModel levelModel = new SBLevelModel(Width, Depth);
            levelModel.Clusters = new List<SBGameplayObjectClusterModel>();
            levelModel.Clusters.Add(clusterModel);
            levelModels.Add(levelModel);
        }
        return levelModels;
    }
    
    /// <summary>
    /// Returns the reciprocal of the level size per axis; e.g. Width 9.3 and Depth 12 give about
    /// (0.1075, 0.1075, 0.0833). Only Width is checked, and a Width of 0 or less yields 0.1 on
    /// every axis.
    /// </summary>
    public Vector3 BlockSpacingUnit()
    {
        if (Width > 0)
        {
            return new Vector3(1f / Width, 1f / Width, 1f / Depth);
        }
        else
        {
            return 0.1f * Vector3.one; // (not sure what best default is here -- this all should have already been initialized though)
        }
    }
                             
    /// <summary>
    /// The new cluster is added to Clusters before it is filled, so with numBlocks 0 an empty
    /// cluster is still added. A null blockBaseModel puts an empty sub-cluster in each slot instead
    /// of a block clone.
    /// </summary>
    public SBGameplayObjectClusterModel AddEllipseClusterOfBlocks(int numBlocks, SBBlockModel blockBaseModel, Vector3 centerPos, Vector2 diameters, bool faceTowardCenter, float startAngleOffsetDegrees, float blockAngleOffsetDegrees = 0)
    {
        SBGameplayObjectClusterModel clusterModel = new SBGameplayObjectClusterModel(centerPos);
        Clusters.Add(clusterModel);

        for (int i = 0; i < numBlocks; i++)
        {
            // Slots are evenly spaced and shifted a quarter turn, so with no start offset the
            // first slot sits at +z. E.g. numBlocks 4 gives positions (0,0,d.y), (-d.x,0,0),
            // (0,0,-d.y), (d.x,0,~0), so the ring reaches ±diameters on each axis.
            float angle = (i * (2 * Mathf.PI / numBlocks)) + (Mathf.PI / 2) + (startAngleOffsetDegrees * Mathf.Deg2Rad);
            float z = Mathf.Sin(angle);
            float x = Mathf.Cos(angle);
            SBGameplayObjectModel model = null;
            bool isCluster = false;

            if (blockBaseModel != null)
            {
                model = blockBaseModel.Clone();
            }
            else
            {
                model = new SBGameplayObjectClusterModel();
                isCluster = true;
            }

            model.RelativePosition = new Vector3(x * diameters.x, 0, z * diameters.y);
            if (faceTowardCenter)
            {
                // Yaw uses the negated slot angle; the first slot at 90 degrees gets a yaw of -90
                // plus blockAngleOffsetDegrees.
                model.Rotation = Quaternion.Euler(0, (-angle * Mathf.Rad2Deg) + blockAngleOffsetDegrees, 0);
            }
            else
            {
                model.Rotation = Quaternion.Euler(0, blockAngleOffsetDegrees, 0);
            }
            if (isCluster)
            {
                clusterModel.SubClusters.Add((SBGameplayObjectClusterModel)model);
            }
            else
            {
                clusterModel.GameplayObjects.Add(model);
            }
        }
        return clusterModel;
    }

    /// <summary>
    /// Builds a 9.3 by 12 level with one cluster at the origin holding a single block at 0.2 on x
    /// with 0.1 hitpoints, then adds motion according to selection.
    /// </summary>
    public static SBLevelModel DefaultModel()
    {
        float width = 3f * 3.1f;
        float height = 2f * 6f;
        SBLevelModel model = new SBLevelModel(width, height);

        // selection 0 leaves the level without clusters; other values pick one of the layouts
        // below, and 1 makes the cluster spin about up at 90 and the block about left.
        int selection = 1;
        if (selection != 0)
        {
            SBGameplayObjectClusterModel clusterModel = new SBGameplayObjectClusterModel(new Vector3(0, 0, 0));
            model.Clusters.Add(clusterModel);
            SBBlockModel blockModel = new SBBlockModel(0.2f, 0, 0);
            blockModel.Hitpoints = 0.1f;
            clusterModel.GameplayObjects.Add(blockModel);

            if (selection == 1)
            {
                SBGameplayObjectRotationModel clusterRotationModel = new SBGameplayObjectRotationModel(1 * 90f, Vector3.up);
                clusterModel.Dynamics.Add(clusterRotationModel);

                SBGameplayObjectRotationModel blockRotationModel = new SBGameplayObjectRotationModel(1f, Vector3.left, 0, 1 * 180f);
                blockModel.Dynamics.Add(blockRotationModel);
            }
            else if (selection == -1)
            {
                // Replaces the single block with five: one at the center and four at the ±0.5
                // corners.
                clusterModel.GameplayObjects.Clear();
                clusterModel.GameplayObjects.Add(new SBBlockModel(0.0f, 0, 0));
                clusterModel.GameplayObjects.Add(new SBBlockModel(-0.5f, 0, -0.5f));
                clusterModel.GameplayObjects.Add(new SBBlockModel(-0.5f, 0, 0.5f));
                clusterModel.GameplayObjects.Add(new SBBlockModel(0.5f, 0, -0.5f));
                clusterModel.GameplayObjects.Add(new SBBlockModel(0.5f, 0, 0.5f));
            }
            else if (selection == 2)
            {
                SBGameplayObjectTranslationModel clusterTranslationModel = new SBGameplayObjectTranslationModel(new Vector3(0.0f, 0, 0.1f), 2.0f);
                clusterModel.Dynamics.Add(clusterTranslationModel);

                SBGameplayObjectTranslationModel blockTranslationModel = new SBGameplayObjectTranslationModel(new Vector3(0.0f, 0.1f, -0f), 1.0f);
                blockModel.Dynamics.Add(blockTranslationModel);
            }
            else if (selection == 3)
            {
                SBGameplayObjectEllipticalModel clusterEllipticalModel = new SBGameplayObjectEllipticalModel(4, 2, Vector3.zero, 8.0f, 0);
                clusterModel.Dynamics.Add(clusterEllipticalModel);

                SBGameplayObjectEllipticalModel blockEllipticalModel = new SBGameplayObjectEllipticalModel(1, 0.5f, Vector3.zero, 0.65f, 0);
                blockModel.Dynamics.Add(blockEllipticalModel);
            }
            else if (selection == 4)
            {
                // Six waypoints step alternately along x and z by 0.15, forming a staircase the
                // block follows over a period of 4.
                Vector3[] positions = new Vector3[6];
                float diff = 0.15f;
                positions[0] = new Vector3(diff, 0, 0);
                positions[1] = new Vector3(diff, 0, diff);
                positions[2] = new Vector3(diff * 2, 0, diff);
                positions[3] = new Vector3(diff * 2, 0, diff * 2);
                positions[4] = new Vector3(diff * 3, 0, diff * 2);
                positions[5] = new Vector3(diff * 3, 0, diff * 3);
                SBGameplayObjectPathModel blockPathModel = new SBGameplayObjectPathModel(positions, false, SBEaseType.Linear);
                blockPathModel.Period = 4;
                blockPathModel.SmoothPath = false;
                blockModel.Dynamics.Add(blockPathModel);
            }
            else if (selection == 5)
            {
                // Two blocks sit 0.05 either side of center and slide 0.3 outward in opposite
                // directions, auto-reversing with an ease-out after a delay of 1.
                clusterModel.RelativePosition = Vector3.zero;
                blockModel.RelativePosition = new Vector3(-0.05f, 0, -0.1f);

                SBBlockModel block2Model = new SBBlockModel(0.05f, 0, -0.1f);
                clusterModel.GameplayObjects.Add(block2Model);
                
                SBGameplayObjectDynamicModel translationModelBlock = 
                    new SBGameplayObjectTranslationModel(Vector3.zero, new Vector3(-0.3f, 0, 0), 0.5f); 
                translationModelBlock.SetLoopAndEaseType(SBLoopType.AutoReverse, SBEaseType.EaseOutSine);
                translationModelBlock.SetDelayProperties(1, false);
                blockModel.Dynamics.Add(translationModelBlock);
                
                SBGameplayObjectDynamicModel translationModelBlock2 = 
                    new SBGameplayObjectTranslationModel(Vector3.zero, new Vector3(0.3f, 0, 0), 0.5f); 
                translationModelBlock2.SetLoopAndEaseType(SBLoopType.AutoReverse, SBEaseType.EaseOutSine);
                translationModelBlock2.SetDelayProperties(1, false);
                block2Model.Dynamics.Add(translationModelBlock2);
                
            }
            else if (selection == 6)
            {
                clusterModel.GameplayObjects.Clear();
                for (int j = 0; j < 3; j++)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        // Builds a 5 by 3 grid spaced 0.15: x runs -0.3 to 0.3 and z runs 0.15
                        // down to -0.15.
                        SBBlockModel block = new SBBlockModel(-0.3f + 0.15f * i, 0, 0.15f - j * 0.15f);
                        block.Hitpoints = 1.5f;

                        // In the back row (j 2, z -0.15) columns 0, 2 and 4 become weak
                        // DestructoBall blocks, giving three bonuses.
                        if (i % 2 == 0 && j == 2)
                        {
                            block.Hitpoints = 0.1f;
                            block.BonusType = SBBonusType.DestructoBall;
                        }

                        clusterModel.GameplayObjects.Add(block);
                    }
                }
            }
        }

        return model;
    }
    
    /// <summary>
    /// Passes the negated amount, so the floor of 0.1 in the reduce step also applies when a
    /// negative increase drives hitpoints to zero.
    /// </summary>
    public void IncreaseAllBlockHitpointsBy(float hitpoints)
    {
        ReduceAllBlockHitpointsBy(-hitpoints);
    }

    /// <summary>
    /// Changes every block found by AllBlockModels in place; any result at or below 0 is set to
    /// 0.1, e.g. 1.5 reduced by 2 gives -0.5 and is stored as 0.1.
    /// </summary>
    public void ReduceAllBlockHitpointsBy(float hitpoints)
    {
        List<SBBlockModel> blocks = AllBlockModels();
        foreach (SBBlockModel model in blocks)
        {
            model.Hitpoints -= hitpoints;
            if (model.Hitpoints <= 0)
            {
                model.Hitpoints = 0.1f;
            }
        }
    }

    // Mostly to center things at 0,0,0
    public void ShiftAllClustersAndGameplayObjectsByDepthUnits(Vector3 positionShift)
    {
        // The shift is divided by Depth to turn world units into relative units; e.g. (6,0,0) with
        // Depth 12 adds (0.5,0,0). Only top-level objects and clusters are moved, not their nested
        // contents.
        Vector3 tmp = positionShift / Depth;
        for (int i = 0; i < GameplayObjects.Count; i++)
        {
            GameplayObjects[i].RelativePosition += tmp;
        }
        for (int i = 0; i < Clusters.Count; i++)
        {
            Clusters[i].RelativePosition += tmp;
        }
    }
    
    /// <summary>
    /// Returns the live block objects, so changes made through the list alter the level. Loose
    /// blocks come first, then cluster blocks depth-first.
    /// </summary>
    public List<SBBlockModel> AllBlockModels()
    {
        List<SBBlockModel> blockModels = new List<SBBlockModel>();
        foreach (SBGameplayObjectModel go in GameplayObjects)
        {
            // An exact type comparison, so subclasses of SBBlockModel are left out.
            if (go.GetType() == typeof(SBBlockModel))
            {
                blockModels.Add((SBBlockModel) go);
            }
        }
        if (Clusters != null)
        {
            foreach (SBGameplayObjectClusterModel cluster in Clusters)
            {
                AddAllBlocksInClusterToArray(cluster, blockModels);
            }
            
        }

        return blockModels;
    }
    
    
    /// <summary>
    /// Adds a cluster's own blocks before descending into its sub-clusters, which may be null here.
    /// </summary>
    private void AddAllBlocksInClusterToArray(SBGameplayObjectClusterModel clusterModel, List<SBBlockModel> blockModels)
    {
        foreach (SBGameplayObjectModel go in clusterModel.GameplayObjects)
        {
            if (go.GetType() == typeof(SBBlockModel))
            {
                blockModels.Add((SBBlockModel) go);
            }
        }
        if (clusterModel.SubClusters != null)
        {
            foreach (SBGameplayObjectClusterModel cluster in clusterModel.SubClusters)
            {
                AddAllBlocksInClusterToArray(cluster, blockModels);
            }
        }
    }
    
    /// <summary>
    /// Appends the other level's objects and clusters by reference; size, ball count and camera
    /// settings are not merged. Adding from itself only logs a warning and still runs.
    /// </summary>
    public void AddAllGameObjectsFromLevel(SBLevelModel levelModel)
    {
        if (levelModel == this)
        {
            Debug.LogWarning("Level model adding game objects from self, are you sure?");
        }
        GameplayObjects.AddRange(levelModel.GameplayObjects);
        Clusters.AddRange(levelModel.Clusters);
    }
    
    /// <summary>
    /// Invariant culture keeps the decimal point a dot and the trailing f makes each number a float
    /// literal, so the text parses as C#. Arguments follow the seven-argument constructor's order;
    /// rebuilding from it with a positive StartingBallSpeed triggers that constructor's warning,
    /// not a stored speed.
    /// </summary>
    public string DataRepresentationString()
    {
        return "new SBLevelModel(" +
               Width.ToString(CultureInfo.InvariantCulture) + "f, " +
               Depth.ToString(CultureInfo.InvariantCulture) + "f, " +
               SFDebug.StringForVector3(CameraOffsets) + ", " +
               StartingNumberOfBalls + ", " +
               StartingBallSpeed.ToString(CultureInfo.InvariantCulture) + "f, " +
               SBGameplayObjectModel.DataRepresentationStringForList(GameplayObjects) + ", " +
               SBGameplayObjectClusterModel.DataRepresentationStringForList(Clusters) + ")";
    }
    
    public override string ToString()
    {
        return "[SBLevelModel " +
               Width + "x" + Depth +
               " Boss: " + IsBossLevel +
               " Clusters: " + Clusters.Count +
               " GameplayObjs: " + GameplayObjects.Count +
               "]";
    }

    // Level Information
    class SBLevelModelDetails
    {
        /// <summary>
        /// Accumulates matches during one description pass; bonusTypes gets one entry per bonus
        /// block, so repeated types appear repeatedly.
        /// </summary>
        public List<SBBlockModel> blockModels = new List<SBBlockModel>();
        public List<SBBonusType> bonusTypes = new List<SBBonusType>();
        public List<SBGameplayObjectClusterModel> clusterModels = new List<SBGameplayObjectClusterModel>();
    }
    
    /// <summary>
    /// Counts include clusters at every nesting depth. E.g. the grid layout above gives "Blocks:
    /// 15, Clusters: 1, Bonuses: 3" followed by the three DestructoBall names between braces, each
    /// padded with spaces.
    /// </summary>
    public string GenerateLevelInfoDescription()
    {
        //get the level + brick count
        SBLevelModelDetails levelDetails = new SBLevelModelDetails();
        PopulateLevelInfoDetailsFromGameplayObjects(levelDetails, GameplayObjects);
        RecursivelyGatherLevelInfoDetails(levelDetails, Clusters);
    
        string str = "Blocks: " + levelDetails.blockModels.Count + ", Clusters: " + levelDetails.clusterModels.Count + 
            ", Bonuses: " + levelDetails.bonusTypes.Count;
        if (levelDetails.bonusTypes.Count > 0)
        {
            str += " { ";
            for (int i = 0; i < levelDetails.bonusTypes.Count; i++)
            {
                str += " " + levelDetails.bonusTypes[i] + " ";
            }
            str += " } ";
        }
        return str;
    }
    
    /// <summary>
    /// Records each cluster, then its own objects, then recurses into its SubClusters, so a cluster
    /// is counted before its children.
    /// </summary>
    private void RecursivelyGatherLevelInfoDetails(SBLevelModelDetails levelDetails, List<SBGameplayObjectClusterModel> clusterModels)
    {
        foreach (SBGameplayObjectClusterModel clusterModel in clusterModels)
        {
            levelDetails.clusterModels.Add(clusterModel);
            PopulateLevelInfoDetailsFromGameplayObjects(levelDetails, clusterModel.GameplayObjects);
            RecursivelyGatherLevelInfoDetails(levelDetails, clusterModel.SubClusters);
        }
    }
    /// <summary>
    /// Only exact SBBlockModel instances count, and only blocks whose bonus is not None add a bonus
    /// entry.
    /// </summary>
    private void PopulateLevelInfoDetailsFromGameplayObjects(SBLevelModelDetails levelDetails, List<SBGameplayObjectModel> gameplayObjects)
    {
        foreach (SBGameplayObjectModel gameplayObjectModel in gameplayObjects)
        {
            if (gameplayObjectModel.GetType() == typeof(SBBlockModel))
            {
                SBBlockModel blockModel = (SBBlockModel) gameplayObjectModel;
                levelDetails.blockModels.Add(blockModel);
                if (blockModel.BonusType != SBBonusType.None)
                {
                    levelDetails.bonusTypes.Add(blockModel.BonusType);
                }
            }
        }
    }
}
