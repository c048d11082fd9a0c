/*
 * Shows a short post-level tutorial about the ore bonus multiplier, with its text parented to the
 * UI camera. Start schedules RemoveTutorial after 12 seconds as a fallback. BeginWithMainCamera,
 * given non-null camera and HUD controllers, starts BeginTutorialLogic: it waits 1.5 s and flips
 * in the main text, then 0.5 s later pulses the HUD high-score label and icon for 4 s in a
 * parallel coroutine. Once the HUD's main buttons are visible, WrapUpTutorial hides the top bar,
 * flips the texts out, marks the ore multiplier prompt as presented and, after a further 1.5 s,
 * calls RemoveTutorial, which destroys the texts and this component.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Displayed after a level is completed, giving instructions for how to
/// increase ore bonus hit stacks by completing levels. 
/// </summary>
public class SBOreBonusTransitionTutorialController : SFUnityMonoBehaviour
{
	// Private scripting variables
	//
	private SF3DTextGameObject skipButton;
	/// <summary>
	/// Created by BeginTutorialLogic and destroyed by RemoveTutorial.
	/// </summary>
	private SF3DTextGameObject mainText;
	/// <summary>
	/// Assigned only by co_ShowSecondaryText.
	/// </summary>
	private SF3DTextGameObject secondaryText;
	/// <summary>
	/// Gates creation of the skip button; it is false on every shown path, so skipButton stays null
	/// and the null checks on it skip their bodies.
	/// </summary>
	private bool showSkipButton;

	// Cached arrays
	//
	private Color[] lerpColorsArrayCache;
	
	// Awake and Start
	//
	private void Start()
	{
		// In stead of instantly removing the tutorial from the
		// scene when continuing, we animate it away in the coroutine.
		//
		// Lets call the remove method after some time has passed in case of
		// failure to remove the tutorial.
		//
		PerformMethodAfterDelay(RemoveTutorial, 12f,false);
		showSkipButton = false; // Don't show for this tutorial
	}
	
	// Update
	//
	private void Update ()
	{

	}
	
	// Methods
	//
	public void BeginWithMainCamera(SBMainCameraController mainCameraController,
	                                SBControlHUDController hudController)
	{
		// Both controllers are needed: the camera for parenting the text and the HUD for colouring
		// and highlighting. If either is null, only a warning is logged, and the 12-second removal
		// from Start still runs.
		if(mainCameraController != null && hudController != null)
		{
			// Begin the tutorial
			//
			StartCoroutine(BeginTutorialLogic(mainCameraController, 
			                                  hudController));
		}
		else
		{
			Debug.LogWarning("Can't do SBSpeedUpBetweenLevelsTutorialController, main cam null");
		}
	}

	private IEnumerator BeginTutorialLogic(SBMainCameraController mainCameraController,
	                                       SBControlHUDController hudController)
	{

		// False in the shown code, so this whole block is skipped and the first step is the 1.5 s
		// wait.
		if(showSkipButton)
		{
			// Create skip button
			//
			skipButton = SF3DTextController.SharedInstance.New3DTextWithString("Skip",
			                                                                   SBUITextType.Tappable, 
			                                                                   SBTextAlignment.Center, 
			                                                                   0.4f,
			                                                                   1.1f,
			                                                                   0, 
			                                                                   0.5f, 
			                                                                   false);
			
			skipButton.AddSelectableAreaWithCallback(TappedSkipButton, 2f);
			
			
			// Parenting to the UI camera makes the position and rotation set below local to that
			// camera.
			skipButton.transform.transform.parent = mainCameraController.UICameraController.transform;
			
			skipButton.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.43f, 0.43f, 0f)); 
			skipButton.transform.localRotation = Quaternion.identity;
			// Translate defaults to the object's own space, so this moves it 10 units along its
			// local z after the rotation has been reset.
			skipButton.transform.Translate(0, 0, 10); // Push it forward 10
			
			skipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.3f, null, true, SFTimeType.Menu, false);
			
			// Make it un-tappable on AppleTV
			//
			if(SFEngineController.DeviceIsAppleTV())
			{
				// The button keeps existing and is still animated out in WrapUpTutorial; only its
				// drawing is turned off.
				skipButton.DisableAllRenderers(); // Don't draw it! (can't tap it)
			}
		}
		
		// Wait a little
		//
		yield return SFTimeController.WaitForSeconds(1.5f, true);
		
		// Create main text
		//
		float yPosition = SFEngineController.ValueBasedOnRatioType(4.95f, 4.1f, 3.29f);
		// yPosition takes one of three heights, chosen by the engine's screen ratio type.
		mainText = SF3DTextController.SharedInstance.New3DTextWithString("Completing a level will increase\nyour ore bonus multiplier.",
		                                                                 SBUITextType.NormalMidBright, 
		                                                                 SBTextAlignment.Center, 
		                                                                 0.423f,
		                                                                 1.1f,
		                                                                 0, 
		                                                                 0.5f, 
		                                                                 false).ApplyConcavity();
		
		mainText.transform.transform.parent = mainCameraController.UICameraController.transform;
		
		mainText.transform.localPosition = new Vector3(0f, yPosition, 10f); // Push it forward 10
		
		mainText.transform.localRotation = Quaternion.identity;
		
		// Uses the HUD's current UI colour so the text matches the HUD.
		mainText.SetMaterialMainColor(hudController.currentUIColoring);
		
		// Animate it in
		//
		mainText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null, true, SFTimeType.Menu, false);

		// Highlight ore bonus hit stack label for a moment
		//
		float delayToStartAnimation = 0.5f;
		yield return SFTimeController.WaitForSeconds(delayToStartAnimation, true);

		// Started rather than yielded, so the 4 s pulse runs alongside the wait for the main
		// buttons below.
		StartCoroutine(co_StartOreBonusLabelHighlightAnimation(hudController));

		// Wait for main buttons to be visible
		//
		while(!hudController.MainButtonsAreVisible())
		{
			// Polls once per frame; if the buttons never become visible, only the 12-second
			// fallback from Start removes the tutorial.
			yield return null;
		}
		// Started as its own coroutine, so this one ends here.
		StartCoroutine(WrapUpTutorial(hudController));
	}

	private IEnumerator co_StartOreBonusLabelHighlightAnimation(SBControlHUDController hudController)
	{
		// The pulse is timed with gameplay time, not with the menu-time waits used elsewhere.
		float startTime = SFTime.gameplayTime;

		// Highlight the hit stack label
		//
		if(hudController != null && hudController.TopInfoBar != null && hudController.TopInfoBar.highScoreLabel != null)
		{
			Vector3 startLabelScale = hudController.TopInfoBar.highScoreLabel.transform.localScale;
			Vector3 startIconScale = hudController.TopInfoBar.HighScoreIcon.transform.localScale;
			Color startLabelColor = hudController.TopInfoBar.highScoreLabel.TextColor;
			
			// PingPong of elapsed×2 over 1 rises from 0 to 1 and back each second, so there are
			// four pulses in 4 s. For example, at 0.5 s the raw value is 1, so the label and icon
			// scale peaks at 1.15× and the colour reaches halfway to white (percentage/2).
			while(SFTime.gameplayTime - startTime < 4f)
			{
				float percentage = SFAnimatedValue.EasedPercentageForValueAndType(Mathf.PingPong((SFTime.gameplayTime - startTime) * 2f, 1f), 
				                                                                  SBEaseType.EaseInOutSine);
				
				hudController.TopInfoBar.highScoreLabel.transform.localScale = startLabelScale * Mathf.Lerp(1f, 1.15f, percentage);
				hudController.TopInfoBar.HighScoreIcon.transform.localScale = startIconScale * Mathf.Lerp(1f, 1.15f, percentage);

				hudController.TopInfoBar.highScoreLabel.SetCurrentlyActiveLabelToColor(Color.Lerp(startLabelColor, Color.white, percentage/2));
				
				yield return null;
			}
			
			// Lock to final values
			//
			hudController.TopInfoBar.highScoreLabel.transform.localScale = startLabelScale * Mathf.Lerp(1f, 1.15f, 0f);
			hudController.TopInfoBar.HighScoreIcon.transform.localScale = startIconScale * Mathf.Lerp(1f, 1.15f, 0f);

			hudController.TopInfoBar.highScoreLabel.SetCurrentlyActiveLabelToColor(Color.Lerp(startLabelColor, Color.white, 0f));
		}
	}

	/// <summary>
	/// Waits delay seconds of menu time, then builds the second line below the main text, tinted
	/// halfway between the HUD colour and red.
	/// </summary>
	private IEnumerator co_ShowSecondaryText(SBMainCameraController mainCameraController,
	                                         				 SBControlHUDController hudController,
	                                         				 float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay, true);

		// Create secondary text
		//
		float yPosition = 1.17f;
		secondaryText = SF3DTextController.SharedInstance.New3DTextWithString("Being destroyed will reset it.",
		                                                                 SBUITextType.NormalMidBright, 
		                                                                 SBTextAlignment.Center, 
		                                                                 0.423f,
		                                                                 1.1f,
		                                                                 0, 
		                                                                 0.5f, 
		                                                                 false).ApplyConcavity();
		
		secondaryText.transform.transform.parent = mainCameraController.UICameraController.transform;
		
		secondaryText.transform.localPosition = new Vector3(0f, yPosition, 10f); // Push it forward 10
		
		secondaryText.transform.localRotation = Quaternion.identity;
		
		// Make it a little red
		secondaryText.SetMaterialMainColor(Color.Lerp(hudController.currentUIColoring, Color.red, 0.5f));
		
		// Animate it in
		//
		secondaryText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null, true, SFTimeType.Menu, false);
	}
	
	// This just wraps up the tutorial, ending after seconds
	//
	private IEnumerator WrapUpTutorial(SBControlHUDController hudController)
	{
		// The top bar is hidden at once, even if the highlight pulse from
		// co_StartOreBonusLabelHighlightAnimation is still running.
		hudController.SetTopBarVisible(false);

		if(skipButton != null)
		{
			skipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f, null, true, SFTimeType.Menu, false);
		}
		
		if(mainText != null)
		{
			mainText.StopHighlightAnimation(true);
			mainText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, null, true, SFTimeType.Menu, false);
		}
				
		// Staggers the secondary text's exit 0.5 s after the main text's.
		yield return SFTimeController.WaitForSeconds(0.5f, true);
				
		if(secondaryText != null)
		{
			secondaryText.StopHighlightAnimation(true);
			secondaryText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, null, true, SFTimeType.Menu, false);
		}

		// Recorded only on this wrap-up path, not when the fallback timer removes the tutorial.
		SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.OreMultiplierTutorial);

		// Gives the 0.3 s exit animations time to finish before the objects are destroyed.
		yield return SFTimeController.WaitForSeconds(1.5f, true);
		RemoveTutorial();
	}

	/// <summary>
	/// Registered as the skip button's tap callback; it only logs.
	/// </summary>
	private void TappedSkipButton(SF3DTextGameObject skipButton)
	{
		Debug.Log("Tapped skip!");
	}
	
	/// <summary>
	/// Reached either from WrapUpTutorial or from the 12-second delayed call set up in Start.
	/// </summary>
	private void RemoveTutorial()
	{
		// Destroy the skip button if it exists
		if(skipButton != null)
		{
			// Destroys the whole text object, not only its component.
			Destroy(skipButton.gameObject);
		}
		
		// Destroy the big label if it exists
		if(mainText != null)
		{
			// The main text's object is destroyed here, while the final Destroy(this) removes only
			// this script, leaving its GameObject in place.
			Destroy(mainText.gameObject);
		}
		
		// Remove this script
		//
		Destroy(this);
	}
}
