/*
 * Cycles a test paddle and the main camera through a list of named level paths. Start fills the
 * list and launches the path at testPathNamesIndex. When the transition controller calls the
 * delegate to say a transition will end, the index advances unless repeatCurrentSegment is set,
 * and the next path begins. The transition controller has no update loop of its own, so this
 * behaviour's Update and LateUpdate drive it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBTestLevelPathCreator : MonoBehaviour, SBGameplayLevelTransitionDelegate
{
	SBGameplayLevelTransitionController levelTransitionController;
	public SBPaddleController testPaddleController;
	List<string> testPathNames = new List<string>();
	/// <summary>
	/// Read in Start to pick the first path, so a value set in the inspector must lie from 0 to 4.
	/// </summary>
	public int testPathNamesIndex;
	
	public bool repeatCurrentSegment;
	
	public float parameterOverallSpeedScalar = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		levelTransitionController = new SBGameplayLevelTransitionController();
		levelTransitionController.Delegate = this;
		
		// Inclusive bound gives five names, LevelPath0 through LevelPath4.
		for (int i = 0; i <= 4; i++) {
			testPathNames.Add("LevelPath" + i);
		}
		
		BeginNewTestPathNamed(testPathNames[testPathNamesIndex]);
	}
	
	public void BeginNewTestPathNamed(string pathName)
	{	
		SBLevelPathTransitionModel model = new SBLevelPathTransitionModel();
		
		SBVisualLevelPath visualLevelPath = SBVisualLevelPath.GetVisualPath(pathName);
		model.Path = visualLevelPath.nodes.ToArray();
		model.UpVectors = visualLevelPath.upVectors.ToArray();
		
		// A path needs at least two nodes to be measured; shorter paths only log a warning, and no
		// transition starts.
		if (model.Path != null && model.Path.Length > 1) {
			// Duration grows with path length and shrinks with the path's velocityScalar; for
			// example, a length of 23 with velocityScalar 1 and overall scalar 1 gives about 1.0.
			// A larger parameterOverallSpeedScalar lengthens the duration.
			model.Duration = iTween.PathLength(model.Path) * 0.04347826f / visualLevelPath.velocityScalar * parameterOverallSpeedScalar;
			SBMainCameraController mainCameraController = GameObject.FindWithTag("MainCamera").GetComponent<SBMainCameraController>();
			
			// Only logs; the transition below still begins.
			if (!mainCameraController) {
				SFDebug.Log("No Camera");
			}
			levelTransitionController.BeginNewTransitionWithPaddleAndCamera(model, testPaddleController, mainCameraController, true);
		}
		else {
			SFDebug.LogWarning("Invalid Path!", null);
		}
	}
	
	#region SBGameplayLevelTransitionDelegate implementation
	public void LevelTransitionWillEndForPaddle(SBPaddleController paddleController)
	{
		if (!repeatCurrentSegment) {
			// Wraps around, so after index 4 the cycle returns to 0.
			testPathNamesIndex = (testPathNamesIndex + 1) % (testPathNames.Count);
		}
		BeginNewTestPathNamed(testPathNames[testPathNamesIndex]);
	}

	public bool LevelTransitionIsNearingEndForPaddle(SBPaddleController paddleController)
	{
		return false;
	}

	#endregion
	
	// Update is called once per frame
	void Update ()
	{
		levelTransitionController.Update();
	}
	
	void LateUpdate()
	{
		levelTransitionController.LateUpdate();
	}
}
