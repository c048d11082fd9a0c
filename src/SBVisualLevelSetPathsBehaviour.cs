/*
 * Waits until the game controller and its main game instance exist, then builds a test level set
 * once and starts gameplay with it. The set comes either from a scene object named
 * VisualPathSections, which is read into a static transition model, or from a hard-coded
 * transition that is also turned into a scene object. Both routes share one transition model kept
 * in currentlevelTransitionModel. Later rebuilds reset and refill that same object, and they keep
 * its main text lines when the number of text items has not changed. Every level in the set uses
 * that one transition and gets a generated block layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBVisualLevelSetPathsBehaviour : MonoBehaviour {

  /// <summary>
  /// When true, forces the hard-coded level set even if path sections exist in the scene.
  /// </summary>
  public bool testCodeLevel = false;
  public SBVisualStaticPathInfo levelPathSectionsInfo;
  /// <summary>
  /// Created on the first build and then reset and refilled in place, so the level set that holds
  /// this object sees every rebuild.
  /// </summary>
  private SBLevelPathStaticTransitionModel currentlevelTransitionModel;
  /// <summary>
  /// Ensures the level set is built and BeginGameplay is called only once.
  /// </summary>
  private bool hasBegun = false;

  void Start() {

  }

  void Update() {

    // Setup happens here rather than in Start because it needs SharedInstance and
    // MainGameInstance; it retries every frame until both are non-null.
    if (!hasBegun && SBGameController.SharedInstance != null && SBGameController.SharedInstance.MainGameInstance != null) {
      // The scene is searched only when no path info was assigned in the inspector.
      if (testCodeLevel == false && levelPathSectionsInfo == null) {
        GameObject pathSectionsObj = GameObject.Find("VisualPathSections");
        levelPathSectionsInfo = pathSectionsObj != null ? pathSectionsObj.GetComponent<SBVisualStaticPathInfo>() : null;
        if (levelPathSectionsInfo == null && testCodeLevel == false) {
          Debug.LogWarning("No VisualPathSections found!");
        }
      }

      SBLevelSetModel levelSetModel = null;
      // If the lookup failed, this falls back to the code-built set even with testCodeLevel false.
      if (testCodeLevel == false && levelPathSectionsInfo != null) {
        levelSetModel = GenerateNewLevelSetWithTransition(GenerateFromLevelPathSections());
      } else {
        levelSetModel = GenerateLevelSetFromCode();
      }

      SBGameController.SharedInstance.MainGameInstance.BeginGameplay(new SBLevelSetGameplayStateModel(levelSetModel));

      hasBegun = true;
    }

    // Update level transition:
    if (hasBegun && Input.GetKeyDown(KeyCode.S)) {
      // Needs gameplay to have begun, because it reads the current gameplay context; the S key
      // refills the shared transition from the current path sections and moves the game area back
      // to the origin.
      SBGameAreaController gameAreaController = SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext.GameAreaController;
      // The returned model is the object the level set already holds, so the refill takes effect
      // even though the return value is dropped.
      GenerateFromLevelPathSections();
      gameAreaController.transform.position = Vector3.zero;
      gameAreaController.transform.rotation = Quaternion.identity;
    }
  }

  /// <summary>
  /// The first call creates and stores the model. Later calls save its main text values, reset it
  /// and repopulate it from levelPathSectionsInfo, which must be non-null.
  /// </summary>
  private SBLevelPathStaticTransitionModel GenerateFromLevelPathSections() {
    SBLevelPathStaticTransitionModel transModel;
    string[] pathTextValues = null;
    if (currentlevelTransitionModel == null) {
      transModel = new SBLevelPathStaticTransitionModel();
      currentlevelTransitionModel = transModel;
    } else {
      transModel = currentlevelTransitionModel;

      pathTextValues = transModel.AddedMainTextValues();
      transModel.ResetAllValues();
    }
    levelPathSectionsInfo.PopulateLevelTransitionInfo(transModel);

    // Saved text is kept only if its count still matches the text items; otherwise each item gets
    // a numbered placeholder. For example, 3 saved lines with 3 items are kept, but adding a
    // fourth item in the scene replaces all four lines with placeholders 1 to 4.
    if (pathTextValues == null || pathTextValues.Length != transModel.TextItemBaseModels.Count) {
      for (int i=0; i<transModel.TextItemBaseModels.Count; i++) {
        transModel.AddMainTextPathItem("Testing some awesome\nnew text "+(i+1)+" here");
      }
    } else {
      transModel.AddMainTextPathItems(pathTextValues);
    }

    return transModel;
  }

  /// <summary>
  /// Inspector context-menu entry; it only logs a message when no path info is set.
  /// </summary>
  [ContextMenu("Print Level Path GameObject Code")]
  void PrintLevelPathCodeForGameObject() {
    if (levelPathSectionsInfo == null) {
      Debug.Log("Can't, gameObj null");
      return;
    }

    levelPathSectionsInfo.PrintLevelPathCode();
  }

  /// <summary>
  /// Mirrors a transition as a scene object, with one visual section per section model and one path
  /// item component per text item. Its SBVisualStaticPathInfo then becomes the source that S-key
  /// rebuilds read from.
  /// </summary>
  private void GenerateGameObjectForTransition(SBLevelPathStaticTransitionModel lvlTransition) {
    GameObject gameObj = new GameObject("Visual Path From Code");
    SBVisualStaticPathInfo staticPathInfo = gameObj.AddComponent<SBVisualStaticPathInfo>();

    foreach (SBPathTransitionSectionModel sectionModel in lvlTransition.SectionModels) {
      SBVisualStaticLevelPathSection.AddVisualPathSectionForPathModel(sectionModel, gameObj);
    }

    foreach (SBLevelPathItemModel pathItemModel in lvlTransition.TextItemBaseModels) {
      SBVisualStaticPathItemInfo pathItemInfo = gameObj.AddComponent<SBVisualStaticPathItemInfo>();
      pathItemInfo.SetFromPathItemModel(pathItemModel);
    }

    levelPathSectionsInfo = staticPathInfo;
  }

  /// <summary>
  /// Adds the same transition instance 200 times and pairs level i with PathCreatorLevelModel(i),
  /// so the level count always equals the transition count.
  /// </summary>
  private SBLevelSetModel GenerateNewLevelSetWithTransition(SBLevelPathStaticTransitionModel lvlTransition) {
    List<SBLevelPathTransitionModel> transitionModels = new List<SBLevelPathTransitionModel>();

    for (int i=0; i<200; i++) {
      transitionModels.Add(lvlTransition);
    }

    SBLevelSetModel testLevelSetModel = new SBLevelSetModel();
    testLevelSetModel.SkyboxType = SBSkyboxType.MSS13;
    List<SBLevelModel> lvlModels = new List<SBLevelModel>();
    for (int i=0; i<transitionModels.Count; i++) {
      lvlModels.Add(PathCreatorLevelModel(i));
    }
    testLevelSetModel.LevelModels = lvlModels;
    testLevelSetModel.LevelPathTransitions = transitionModels;

    return testLevelSetModel;
  }

  /// <summary>
  /// Hard-codes a straight, curve, straight, curve path and three text items; the three strings are
  /// attached to those items in order.
  /// </summary>
  private SBLevelSetModel GenerateLevelSetFromCode() {
    SBLevelPathStaticTransitionModel lvlTransition = new SBLevelPathStaticTransitionModel();
    lvlTransition.SectionModels.Add(new SBPathTransitionStraightSectionModel(5f , 0f, SBEaseType.EaseInOutSine));
    lvlTransition.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(new ConstantRateBezierCurve(new Vector3(0f , 0f, 0f), new Vector3(53.87078f , -18.10553f, 278.9001f), new Vector3(-24.5286f , 28.52783f, 276.429f), new Vector3(193.7543f , -96.75652f, 518.5785f), 0.04f), new Vector3(0f , 0.9175934f, -0.3975202f)));
    lvlTransition.SectionModels.Add(new SBPathTransitionStraightSectionModel(30f , 0f, SBEaseType.EaseInOutSine));
    lvlTransition.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(new ConstantRateBezierCurve(new Vector3(0f , 0f, 0f), new Vector3(0f , 2.735004f, 118.5668f), new Vector3(0f , -4.930642f, 240.7266f), new Vector3(-230.1231f , 71.9421f, 359.2934f), 0.04f), new Vector3(0f , 0.9882084f, -0.1531156f)));
    lvlTransition.TextItemBaseModels.Add(new SBLevelPathItemModel(0.45f, new Vector3(-2.870312f , 13.1265f, 11.17791f), new Vector3(359.7274f , 0.1712222f, 1.297575f), 0.05f, 0.38f));
    lvlTransition.TextItemBaseModels.Add(new SBLevelPathItemModel(0.7f, new Vector3(-3.606081e-06f , 7.674874f, 1.555681e-05f), new Vector3(0f , 0f, 0f), 0.39f, 0.63f));
    lvlTransition.TextItemBaseModels.Add(new SBLevelPathItemModel(0.9f, new Vector3(-3.606081e-06f , 7.674874f, 1.555681e-05f), new Vector3(0f , 0f, 0f), 0.64f, 0.84f));
    lvlTransition.AddMainTextPathItems(new string[]{"For it would \nsoon discover . . .",". . . that it was not \nthe only life . . .",". . . on this side of \nthe Universe."});

    // Stored before the scene object is built, so later rebuilds reuse and refill this model.
    currentlevelTransitionModel = lvlTransition;
    GenerateGameObjectForTransition(lvlTransition);

    return GenerateNewLevelSetWithTransition(lvlTransition);
  }

  /// <summary>
  /// Adds four blocks at (±0.4, 0, ±0.4), then a row of levelNum+5 unbreakable blocks whose x
  /// starts at -0.5 and steps by 0.11. Level 0 gets 5 row blocks reaching x -0.06; level 199 gets
  /// 204, the last at x 21.83.
  /// </summary>
  private SBLevelModel PathCreatorLevelModel(int levelNum) {
    SBLevelModel lvlModel = new SBLevelModel(9.3f, 12f);

    lvlModel.GameplayObjects.Add(new SBBlockModel(-0.4f , 0f, -0.4f));
    lvlModel.GameplayObjects.Add(new SBBlockModel(0.4f, 0f, -0.4f));
    lvlModel.GameplayObjects.Add(new SBBlockModel(-0.4f , 0f, 0.4f));
    lvlModel.GameplayObjects.Add(new SBBlockModel(0.4f, 0f, 0.4f));

    for (int i=0; i < levelNum+5; i++) {
      SBBlockModel lvlBlock = new SBBlockModel(-0.5f+(0.11f*i), 0f, 0.3f);
      lvlBlock.Scale = new Vector3(0.4f, 0.7f, 0.4f);
      lvlBlock.BlockType = SBBlockType.Unbreakable;

      lvlModel.GameplayObjects.Add(lvlBlock);
    }


    return lvlModel;
  }
}
