using UnityEngine;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class SBLevelBuilderInfoProxy
{
    public static SBLevelBuilderTimingState	timingState;
    public static SBLevelModel prePlayTestLevelModel;
    public static bool NewlyCreatedLevelSet = false;
    public static GameObject GameObjectForLevelBuilderToSelect = null;
    public static bool editorIsCurrentlyPlaying;
    public static bool enableBlockIntersectionVisualization = false;

    public static bool IsEditingLevel() 
    {
        return (timingState != SBLevelBuilderTimingState.Testing);
    }

    public static int lastUpdateFrameCount = -1;

    public static void GameAreaDidAddBlock(SBBlockController blockController)
    {
        if (blockController.GetComponent<SBLevelBuilderBlockInfo>() == null)
        {
            SBLevelBuilderBlockInfo newInfo = blockController.gameObject.AddComponent<SBLevelBuilderBlockInfo>();
            newInfo.blockController = blockController;
        }
    }


    public static void GameAreaDidAddCluster(GameObject clusterGameObj, SBGameplayObjectClusterModel clusterModel)
    {
        if (clusterGameObj.GetComponent<SBLevelBuilderClusterInfoBehavior>() == null ) 
        {
            SBLevelBuilderClusterInfoBehavior newInfo = clusterGameObj.AddComponent<SBLevelBuilderClusterInfoBehavior>();
            newInfo.InitWithModel(clusterModel);
        }
    }


    public static void GameAreaDidAddBlackHole(SBGravityPointAnomalyController blackHoleController)
    {
        if (blackHoleController.GetComponent<SBLevelBuilderGameplayObjectInfo>() == null)
        {
            blackHoleController.gameObject.AddComponent<SBLevelBuilderGameplayObjectInfo>();
        }        
    }

    public static int currentLevelModelIndex = 0;
    public static int previousScreenWidth = 0;

    public static List<SBLevelModel> PreviousSavedLevelsForUndo = new List<SBLevelModel>();

    public static float baseTimeVal;

    public static string lastSavedNameAndDataString = null;
    public static string lastSavedBackupNameAndDataString = null;

    public static SBLevelSetModel levelSetModel;

    public static SBLevelSetModel LevelBuilderLevelSet()
    {
        SBLevelSetModel loadedModel  = CurrentLevelBuilderSetToLoad();

            if (loadedModel == null) {
                loadedModel = new SBLevelSetModel();

                SBLevelModel newLevelModel = new SBLevelModel(9.3f, 12);
                newLevelModel.StartingNumberOfBalls = 0; // New levels start at 0 balls. This can be overridden via editor, but 0 needs to be the default here or else new levels will start with wrong count in editor until user saves.
                
                loadedModel.LevelModels.Add(newLevelModel);
            }
            loadedModel.SkyboxType = SBSkyboxType.Stars; // this is just for the editor. This code not used in normal gameplay.
            
            // Level set has a single transition model editor "loaded" here. Users can change this in editor.
            SBLevelPathTransitionModel newTransitionModel = SBLevelPathStaticTransitionModel.StraightSimple();
            loadedModel.LevelPathTransitions.Add(newTransitionModel);
        
        return loadedModel;
    }



    private static SBLevelSetModel CurrentLevelBuilderSetToLoad()
    {
        return SBLevelBuilderLevelData.LevelSetData();
    }

    public static SBEnemyBossType bossType = SBEnemyBossType.None;

    static List<SBLevelBuilderBlockCollisionInfo> blockCollisionInfos;   
    static int  lastFrameCountSceneDraw = 0;

    private struct   SBLevelBuilderBlockCollisionInfo 
    {
        public Vector3 worldPosition;
        public float time;
    }

    private const float kCollisionVisualDuration = 0.6f; // Makes it easier to view collisions

    public static void OnSceneGUI()
    {
        if (lastFrameCountSceneDraw == Time.frameCount)
            return; // I guess OnSceneGUI gets called twice per one update, sometimes?
        lastFrameCountSceneDraw = Time.frameCount;

        if (blockCollisionInfos != null) 
        {
            Gizmos.color = new Color( 1.0f,0.3f, 0.3f, 0.7f);
            for (int i = blockCollisionInfos.Count - 1; i >=0; i--)
            {
                SBLevelBuilderBlockCollisionInfo info = blockCollisionInfos[i];
                float deltaTime = Time.realtimeSinceStartup - info.time;                
                if (deltaTime < kCollisionVisualDuration)
                {                                          
                    float alpha = 1.0f - (deltaTime / kCollisionVisualDuration);

                    Gizmos.DrawSphere(info.worldPosition, 0.5f * alpha);
                    float axisLength = 2.5f * alpha;
                    Vector3 pZ = new Vector3(0,0,axisLength);
                    Vector3 pY = new Vector3(0,axisLength, 0);
                    Vector3 pX = new Vector3(axisLength, 0,0);

                    Gizmos.DrawLine(info.worldPosition + pZ, info.worldPosition - pZ);
                    Gizmos.DrawLine(info.worldPosition + pY, info.worldPosition - pY);
                    Gizmos.DrawLine(info.worldPosition + pX, info.worldPosition - pX);
                }   
                else
                {
                    blockCollisionInfos.RemoveAt(i);                    
                }   
            }
        }   
    }

    public static void BlockAgainstBlockCollisionOccured(SBBlockController blockController, Collision collisionInfo)
    {
        if (!enableBlockIntersectionVisualization || Time.frameCount - lastFrameCountSceneDraw > 3 ) 
        {
            return; // Dont record anything if we haven't drawn a scene in a while.
        }
        if (blockCollisionInfos == null)
            blockCollisionInfos = new List<SBLevelBuilderBlockCollisionInfo>();

        SBLevelBuilderBlockCollisionInfo collisionInfo2 = new SBLevelBuilderBlockCollisionInfo();

        collisionInfo2.worldPosition = blockController.transform.position;
        collisionInfo2.time = Time.realtimeSinceStartup;
        blockCollisionInfos.Add( collisionInfo2);
    }

    public static bool IsCompiledForLevelBuilder()
    {
        return false;
    }
}
