using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SBTestCasesController : MonoBehaviour
{	
	public List<SBGameInstanceController> gameInstances;
	/// <summary>
	/// Created in TestCaseStart and animated in TestCaseUpdate, so Start has to run before any key
	/// press is handled.
	/// </summary>
	private SF3DTextGameObject currentText;

	public float mainDuration = 1.0f;
	/// <summary>
	/// Fraction of mainDuration that the flip-out animation uses.
	/// </summary>
	public float outDurationPercentage = 0.5f;
	
	// Use this for initialization
	void Start ()
	{
		BeginTestingLogic();
	}
	
	public void BeginTestingLogic()
	{
		SFDebug.Log("Beginning SBTestCasesController Start Logic");
		
		TestCaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{
		TestCaseUpdate();
	}
	
	public void PositionInputActive(SFInputPositionArray touchArray)
	{
		SFDebug.LogOnScreen("pos active!");
	}
	
	SBGameplayContext GameplayContext {
		get {
			return SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext;
		}
	}
	
	SBPaddleController PaddleController
	{
		get {
			return SBGameController.SharedInstance.MainGameInstance.GameInstanceContext.PlayerPaddleController;
		}
	}
	
	void TestCaseStart()
	{
		const float widthDimT = 0.65f;
		const float heightDimT = 1.1f;
		const float perDimT = 0.5f;
		currentText = SF3DTextController.SharedInstance.New3DTextWithString("Collect these Cores\nto unlock new systems\nand travel further.", SBUITextType.Normal, SBTextAlignment.Center, widthDimT, heightDimT, 0, perDimT, false);
		currentText.transform.localPosition = new Vector3(0.0f, -4.712406f, 2.262679f);
		currentText.transform.localRotation = Quaternion.Euler(64.30625f, 0.0f, 0.0f);
	}
	
	void TestCaseUpdate()
	{
		if (Input.GetKeyDown(KeyCode.I)) {
			currentText.Animate(SF3DTextAnimationType.ScaleVerticalFlipIn, mainDuration, Whatever, false, SFTimeType.Menu, false);
		}
		
		if (Input.GetKeyDown(KeyCode.O)) {
			// Uses the scaled duration, so flip-out is shorter than flip-in whenever the fraction
			// is below 1.
			currentText.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, outDurationPercentage * mainDuration, Whatever, false, SFTimeType.Menu, false);
		}
	}
	
	/// <summary>
	/// Empty completion callback passed to both animations; nothing happens when they finish.
	/// </summary>
	void Whatever(SF3DTextGameObject textObject)
	{
	}
	
}
