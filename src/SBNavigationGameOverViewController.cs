/*
 * Builds the game over screen in one of three layouts chosen at load. The motion-sensor build
 * shows a hand-held countdown. Players with premium or retries left get a retry layout. Everyone
 * else gets a choice between reviving by ad and restarting the area, plus a premium offer. Button
 * handlers pass the player's choice to the navigation controller, while ad callbacks restore
 * retries and add a post-ad Retry label. Restarting an area goes through a nested confirmation
 * view that finds this controller in its context and calls back into it. If premium is bought
 * while a non-premium layout is showing, that layout is replaced by Retry and Main Menu when this
 * view returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Optional context data; when supplied, the retry layout shows a "Level N of M" line built from
/// these two numbers.
/// </summary>
public class SBGameOverInformation
{
	public int levelNumber;
	
	public int totalLevels;
}

public class SBNavigationGameOverViewController : SBNavigationGameplayInterruptBaseViewController
{
	/// <summary>
	/// LoadView sets PremiumBeenDestroyed or NonPremiumNoRetries and leaves None on the motion
	/// build; only the non-premium values trigger the rebuild after a purchase.
	/// </summary>
	GameOverMenuPresentationType currentMenuPresentationType;
	
	enum GameOverMenuPresentationType
	{
		None,
		PremiumBeenDestroyed,
		NonPremiumWithRetries,
		NonPremiumNoRetries,
	}
	
	/// <summary>
	/// The ad start and ad finish callbacks each create this label only if it is missing, so at
	/// most one post-ad Retry exists.
	/// </summary>
	SF3DTextGameObject continuePostAdPlayLabel;
	
	/// <summary>
	/// Holds labels for 3, 2 and 1 in that order, shown one at a time as the hand countdown
	/// advances.
	/// </summary>
	List<SF3DTextGameObject> leapMotionCountdownLabels;
	
	/// <summary>
	/// Seconds the hand has stayed over the sensor without a break; it drops to zero whenever the
	/// hand leaves.
	/// </summary>
	float leapMotionContinueTimer;
	float leapMotionRestartTimer;
	
	public override string Title {
		get {
			return "Game Over";
		}
	}
	
	public override void LoadView ()
	{
		// Restores normal menu button behaviour and lets the screen sleep while this menu is up;
		// TappedRetry reverses both before play resumes.
		SFTouchPadInputController.SetForceMenuButtonToStayNavigateBack(false);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		
		if (SFEngineController.IsMotionLeapBuild())
		{
			SF3DTextGameObject deadLabel = AddNonSelectableLabel("You Have Been Destroyed!", new Vector3(0f, 0.297f, 0f), SBTextAlignment.Center, 0.7695f);
			deadLabel.SetMaterialColors(Color.white, new Color(0.676470588f, 0.149221395f, 0.149221395f, 1f));
			AddNonSelectableLabel("Hold hand over\nLeap Motion to retry.", new Vector3(0f, 0f, 0f), SBTextAlignment.Center, 0.7f);
			
			AnimateIn();
			StartCoroutine(co_LeapMotionCheckToRetry());
		}
		else if (SBDataSaveController.SharedInstance.HasUnlockedPremium() || SBDataSaveController.SharedInstance.NumberOfRetriesAvailable() > 0)
		{
			currentMenuPresentationType = GameOverMenuPresentationType.PremiumBeenDestroyed;
			
			// The same text is drawn twice: this label carries the face colors, and a larger,
			// darker copy behind it forms the rim.
			SF3DTextGameObject deadLabel = AddNonSelectableLabel("You were Destroyed", new Vector3(0f, 0.297f, 0f), SBTextAlignment.Center, 0.97200006f, 1f, 0.5f, SBUITextType.Normal).ApplyConcavity(-35f);
			deadLabel.SetMaterialColors(new Color(0.867647052f, 0.204152018f, 0.204152018f, 1f), Color.white);
			
			// Low res rim fade.
			SF3DTextGameObject rimLabel = AddNonSelectableLabel("You were Destroyed", new Vector3(0f, 0.297f, 0f),
							SBTextAlignment.Center, 0.97200006f, 1f, 1.1f, SBUITextType.Normal).ApplyConcavity(-35f);
			// Pushing the copy 0.27 along world Z keeps it behind the main label.
			rimLabel.transform.Translate(0f, 0f, 0.27f, Space.World);
			rimLabel.SetMaterialColors(new Color(0.168627456f, 0f, 0f, 1f), new Color(1f, 0.691176474f, 0.691176474f, 1f));
			for (int i = 0; i < rimLabel.LetterGameObjects.Count; i++)
			{
				rimLabel.LetterGameObjects[i].transform.localScale = Vector3.one * 1.1f;
				rimLabel.LetterGameObjects[i].ResetInitialPositionRotation();
			}
			
			float galaxyLevelBaseY = 0f - 0.04869565f;
			Vector3 retryOffset;
			// Players who have finished the intro get three buttons with Retry centered; others
			// get Main Menu and Retry side by side, each 0.1825 from center.
			if (SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem())
			{
				AddSelectableLabel("Main Menu", new Vector3(-0.359f, galaxyLevelBaseY - 0.00608f, 0f), TappedMainMenu,
							SBTextAlignment.Center, 
							0.544f)
					.ApplyConcavity(-35f);
			
				retryOffset = new Vector3(0f, galaxyLevelBaseY, 0f);
				// Retry is highlighted and marked as the next first responder in both layouts, so
				// it takes focus by default.
				AddSelectableLabel("Retry", retryOffset, TappedRetry,
							SBTextAlignment.Center, 
							0.84f)
					.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f)
					.ApplyConcavity(-35f)
					.MarkAsNextFirstResponder();
			
				AddSelectableLabel("Galaxy Map", new Vector3(0.359f, galaxyLevelBaseY - 0.00608f, 0f), TappedGalaxyMap,
							SBTextAlignment.Center, 
							0.544f)
					.ApplyConcavity(-35f);
			}
			else
			{
				AddSelectableLabel("Main Menu", new Vector3(-0.50f * 0.365f, -0.04347826f, 0f), TappedMainMenu,
							SBTextAlignment.Center, 
							0.544f)
					.ApplyConcavity(-22.36f);
			
				retryOffset = new Vector3(0.50f * 0.365f, -0.04347826f, 0f);
				AddSelectableLabel("Retry", retryOffset, TappedRetry,
							SBTextAlignment.Center, 
							0.92399997f)
					.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f)
					.ApplyConcavity(-35f)
					.MarkAsNextFirstResponder();
			}
		
			// Only non-premium players see the count, 0.115 below Retry; a count of 1 gives "1
			// Retry Remaining" and 3 gives "3 Retries Remaining".
			int numberOfRetries = SBDataSaveController.SharedInstance.NumberOfRetriesAvailable();
			if (!SBDataSaveController.SharedInstance.HasUnlockedPremium() && numberOfRetries > 0)
			{
				string retryString = numberOfRetries == 1 ? "1 Retry Remaining" : numberOfRetries + " Retries Remaining";
				
				AddNonSelectableLabel(retryString, retryOffset - new Vector3(0, 0.115f, 0),
							SBTextAlignment.Center, 
							0.370f, 1.02f);
			}
			
			// This Controller can be provided information about game galaxy info, like which level the player is on, etc.
			SBGameOverInformation gameOverInfo = this.ContextObjectOfType<SBGameOverInformation>(false);
			// Without context info, the level line is simply left out.
			if (gameOverInfo != null)
			{
				string levelString = "Level " + gameOverInfo.levelNumber + " of " + gameOverInfo.totalLevels;
				
				SF3DTextGameObject subLabel = AddNonSelectableLabel(levelString, new Vector3(0f, 0f - 0.3939131f, 0),
							SBTextAlignment.Center, 
							0.400f, 1.1f, 0.5f, SBUITextType.Normal);
							
				// Letters are split into three groups scaled 0.9, 1.2 and 0.7; the middle group
				// ends one index later for two-digit levels, and the outer groups are then shifted
				// toward each other.
				GameObject aGroupObj = subLabel.GroupAndScaleLettersInRange(0, 4, 0.9f);
				int endOfAGroupIndex = gameOverInfo.levelNumber >= 10 ? 6 : 5;
				subLabel.GroupAndScaleLettersInRange(5, endOfAGroupIndex, 1.2f);
				GameObject lavelGroupObj = subLabel.GroupAndScaleLettersInRange(endOfAGroupIndex + 1, subLabel.LetterGameObjects.Count - 1, 0.7f);
				
				aGroupObj.transform.Translate(0.095f, 0f, 0f);
				lavelGroupObj.transform.Translate(-0.19f, 0f, 0f);
			}
			
			AnimateIn();
			
		}
		else
		{
			// With no premium and no retries, the player chooses between reviving by ad and
			// restarting the area, beside a premium offer.
			currentMenuPresentationType = GameOverMenuPresentationType.NonPremiumNoRetries;
			
			bool hasAnAdAvailable = SFAdManager.SharedInstance.VideoAdIsAvailable();

			// Without an ad, both columns spread 0.03 further apart and drop by 0.11; for example,
			// Go Premium moves from (0.2, 0.2409) to (0.23, 0.1309).
			float xOffset = hasAnAdAvailable ? 0f : 0.03f;
			float yOffset = hasAnAdAvailable ? 0f : 0.11f;
			
			// Revive with ad, or restart the galaxy location.
			if (hasAnAdAvailable)
			{
				AddSelectableLabel("Revive", new Vector3(-0.274f, 0.2478261f, 0f), TappedWatchAdToRevive,
							SBTextAlignment.Center, 
							0.800f)
					.ApplyConcavity()
					.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);
				
				AddNonSelectableLabel("Watch\nshort ad", new Vector3(-0.2685f, 0.05478261f, 0f),
							SBTextAlignment.Center, 
							0.504f)
					.ApplyConcavity();
			}
			else
			{
				AddSelectableLabel("Restart Area", new Vector3(-0.2f - xOffset, 0.2478261f - yOffset, 0f), TappedRestartGalaxyLocation,
							SBTextAlignment.Center, 
							0.64f)
					.ApplyConcavity();
			
				AddNonSelectableLabel("Retry Galaxy\nLocation", new Vector3(-0.2f - xOffset, 0.05478261f - yOffset, 0f),
							SBTextAlignment.Center, 
							0.45f)
					.ApplyConcavity();
			}
			
			AddSelectableLabel("Go Premium", new Vector3(0.2f + xOffset, 0.2408696f - yOffset, 0f), TappedGetPremium,
							SBTextAlignment.Center, 
							0.800f)
						.ApplyConcavity();
			
			AddNonSelectableLabel("Remove Ads &\nUnlimited Retries", new Vector3(0.210f + xOffset, 0.05652174f - yOffset, 0f),
							SBTextAlignment.Center, 
							0.504f)
						.ApplyConcavity();
			
			// With an ad this is the fifth label; without one there are four, matching the counts
			// that AnimateInReviveWithAdSequence accepts.
			if (hasAnAdAvailable)
			{
				AddSelectableLabel("Restart Galaxy Location", new Vector3(0f, 0f - 0.2886956f, 0f), TappedRestartGalaxyLocationFromAdPrompt,
							SBTextAlignment.Center, 
							0.532f) 
						.ApplyConcavity();
			}
			
			AnimateInReviveWithAdSequence();
		}
		
	}
	
	public override void Update ()
	{
		base.Update();
		
	}
	
	// Like the normal animate, but this sequence is used when the player has died and is on the "Revive with Ad" prompt.
	void AnimateInReviveWithAdSequence()
	{
		// Any count other than four or five logs a warning and falls back to the standard
		// animation.
		if (AddedSubLabels.Count == 4 || AddedSubLabels.Count == 5)
		{
			NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.Paused, 0.5f);
			StartCoroutine(co_AnimateInReviveWithAdSequence());
		}
		else
		{
			Debug.LogWarning("Unexpected number of sub labels, expected 4 or 5, were: " + AddedSubLabels.Count);
			AnimateIn();
		}
	}
	
	/// <summary>
	/// Hides every label first, then reveals them in creation order, one every 0.2 seconds, so five
	/// labels take about a second.
	/// </summary>
	IEnumerator co_AnimateInReviveWithAdSequence()
	{
		foreach (SF3DTextGameObject textGameObj in AddedSubLabels)
		{
			textGameObj.gameObject.SetActive(false);
		}
		
		foreach (SF3DTextGameObject textGameObj in AddedSubLabels)
		{
			textGameObj.gameObject.SetActive(true);
			
			textGameObj.Animate(SF3DTextAnimationType.ScaleRandomRotateIn);
			
			yield return SFTimeController.WaitForSeconds(0.2f);
		}
	}
	
	/// <summary>
	/// Lets the countdown trigger Retry without a label; TappedRetry ignores its argument.
	/// </summary>
	void ForceTapRetry()
	{
		TappedRetry(null);
	}
	
	/// <summary>
	/// Undoes the LoadView menu settings, animates out with no delay and then requests the retry.
	/// </summary>
	public void TappedRetry(SF3DTextGameObject textGameObj)
	{
		SFTouchPadInputController.SetForceMenuButtonToStayNavigateBack(true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		AnimateOut(0f);
	
		ContinueToRetryLevel();
	}
	
	public void TappedMainMenu(SF3DTextGameObject textGameObj)
	{
		AnimateOut(0f);
		NavController.GameOverTappedMainMenu();
	}
	
	public void TappedGalaxyMap(SF3DTextGameObject textGameObj)
	{
		NavController.BeginGalaxyMapTransition();
		SBMusicController.SharedInstance.PauseMenuPressedGalaxyMap();
	}

	public void TappedGetPremium(SF3DTextGameObject textGameObj)
	{
		NavController.PushViewController<SBNavigationPremiumUnlockController>(true);
	}

	public void TappedWatchAdToRevive(SF3DTextGameObject textGameObj)
	{
		SFAdManager.SharedInstance.PlayVideoAd(VideoAdBeganPlaying, VideoAdSuccessfullyFinishedPlaying, this);
		AnimateOutAllLabels(true);
	}

	void VideoAdBeganPlaying()
	{
		// Started on the shared game controller rather than on this view.
		SBGameController.SharedInstance.StartCoroutine(co_VideoAdBeganPlaying());
	}
	
	IEnumerator co_VideoAdBeganPlaying()
	{
		// Unity's WaitForSeconds follows Time.timeScale, unlike the SFTimeController waits used
		// elsewhere here.
		yield return new WaitForSeconds(0.5f);
		
		if (continuePostAdPlayLabel == null)
		{
			continuePostAdPlayLabel = 
				AddSelectableLabel("Retry", new Vector3(0f, 0f, 0f), TappedContinuePostAd,
							SBTextAlignment.Center, 
							0.800f)
					.ApplyConcavity();
		}
	}

	void VideoAdSuccessfullyFinishedPlaying()
	{
		// A finished ad restores retries before Retry is offered.
		SBDataSaveController.SharedInstance.RestoreRetriesAvailable();
		
		if (continuePostAdPlayLabel == null)
		{
			continuePostAdPlayLabel = 
				AddSelectableLabel("Retry", new Vector3(0f, 0f, 0f), TappedContinuePostAd,
							SBTextAlignment.Center, 
							0.800f)
					.ApplyConcavity();
		}
		// The animation runs on every finish, whether the label was created just now or by the
		// start callback.
		continuePostAdPlayLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn);
	}

	/// <summary>
	/// Reached only after an ad, when the other labels are already out, so only this label and the
	/// dark background animate out before retrying.
	/// </summary>
	public void TappedContinuePostAd(SF3DTextGameObject textGameObj)
	{
		textGameObj.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f);
		AnimateDarkBackgroundOut();
		
		ContinueToRetryLevel();
	}
	
	/// <summary>
	/// Both restart buttons push the same prompt with this controller as its context, which is how
	/// the prompt's Yes reaches PlayerTappedYesToConfirmRestartLocation.
	/// </summary>
	public void TappedRestartGalaxyLocation(SF3DTextGameObject textGameObj)
	{
		MainNavController.PushViewController<SBNavigationConfirmRestartGalaxyLocationPromptView>(true, this);
	}
	
	void TappedRestartGalaxyLocationFromAdPrompt(SF3DTextGameObject textGameObj)
	{
		MainNavController.PushViewController<SBNavigationConfirmRestartGalaxyLocationPromptView>(true, this);
	}
	
	public void PlayerTappedYesToConfirmRestartLocation()
	{
		// Runs on the shared game controller because this view animates out partway through the
		// sequence.
		SBGameController.SharedInstance.StartCoroutine(co_PlayerTappedYesToConfirmRestartLocation());
	}
	
	IEnumerator co_PlayerTappedYesToConfirmRestartLocation()
	{
		// Collider input stays blocked while the prompt pops, this view animates out after 0.25
		// seconds, and 0.35 seconds more pass; the restart is requested at about 0.6 seconds.
		SFInputController.SharedInstance.BeginPreventingColliderInput();
		
		MainNavController.PopViewController(true, true);
		
		yield return SFTimeController.WaitForSeconds(AnimationDuration() / 2f);
		
		AnimateOut();
		
		yield return SFTimeController.WaitForSeconds(AnimationDuration() / 2f + 0.1f);
		
		SFInputController.SharedInstance.StopPreventingColliderInput();
		
		NavController.GameOverTappedRestartGalaxyLocation();
	}
	
	/// <summary>
	/// Shared by Retry and the post-ad continue; the music is told the ship is recovering before
	/// play resumes.
	/// </summary>
	void ContinueToRetryLevel()
	{
		SBMusicController.SharedInstance.ShipWillRecover();
		NavController.GameOverMenuTappedRetry();
	}

	public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated) 
	{
		base.ViewNavigationStateWillChange(viewState, animated);
		
		// Catch and transition out of completely opaque version of the premium purchase view.
		if (viewState == SFNavigationViewControllerState.PopIn && SBDataSaveController.SharedInstance.HasUnlockedPremium())
		{
			// Only non-premium layouts are rebuilt, because the retry layout already offers Retry
			// and Main Menu.
			if (currentMenuPresentationType == GameOverMenuPresentationType.NonPremiumNoRetries ||
				currentMenuPresentationType == GameOverMenuPresentationType.NonPremiumWithRetries)
			{
				// The old labels go first; Retry appears 0.2 seconds later and Main Menu 0.3
				// seconds after that.
				RemoveAndDestroyAllSubviews();
				StartCoroutine(co_BeginPostPremiumPurchaseView());
			}
		}
	}
	
	IEnumerator co_BeginPostPremiumPurchaseView()
	{
		yield return SFTimeController.WaitForSeconds(0.2f);
		
		AddSelectableLabel("Retry", new Vector3(0f, 0.167f, 0f), TappedRetry,
							SBTextAlignment.Center, 
							0.93599993f)
					.ApplyConcavity()
					.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.6f);
		
		yield return SFTimeController.WaitForSeconds(0.3f);
		
		AddSelectableLabel("Main Menu", new Vector3(0f, -0.183f, 0f), TappedMainMenu,
							SBTextAlignment.Center, 
							0.792f)
					.ApplyConcavity()
					.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.6f);
	}
	
	/// <summary>
	/// Polls once per frame. A hand held under 1, 2 and 3 seconds shows 3, 2 and then 1; reaching 3
	/// seconds forces Retry, and any break resets the count.
	/// </summary>
	IEnumerator co_LeapMotionCheckToRetry()
	{
		// Create countdown labels.
		leapMotionCountdownLabels = new List<SF3DTextGameObject>();
		// Labels are added as 3, 2, 1, so index 0 holds the 3.
		int countdownNum = 3;
		while (countdownNum > 0)
		{
			leapMotionCountdownLabels.Add(AddNonSelectableLabel(countdownNum.ToString(), new Vector3(0f, -0.3f, 0f), SBTextAlignment.Center, 1.1f));
			
			// First letter is for width.
			leapMotionCountdownLabels[leapMotionCountdownLabels.Count - 1].LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = false;
			
			countdownNum--;
		}
		
		while (true)
		{
			// Check consistently to see if hand is over the leap.
			bool handIsOverLeap = false;
			
			if (handIsOverLeap)
			{
				// Hand is over leap.
				leapMotionRestartTimer = 0f;
				
				// Time hand as been over leap.
				leapMotionContinueTimer += SFTime.realDeltaTime;
				
				// Make all countdown labels invisible.
				foreach (SF3DTextGameObject countDownNum in leapMotionCountdownLabels)
				{
					// First letter is for width.
					countDownNum.LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = false;
				}
				
				// Make the appropriate countdown or retry label visible.
				if (leapMotionContinueTimer < 1f)
				{
					// 3 
					leapMotionCountdownLabels[0].LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = true;
				}
				else if (leapMotionContinueTimer < 2f)
				{
					// 2
					leapMotionCountdownLabels[1].LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = true;
				}
				else if (leapMotionContinueTimer < 3f)
				{
					// 1
					leapMotionCountdownLabels[2].LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = true;
				}
				
				// Tap Retry
				if (leapMotionContinueTimer >= 3f)
				{
					// StopAllCoroutines also ends this loop at its next yield, so Retry is forced
					// once.
					StopAllCoroutines();
					ForceTapRetry();
				}
			}
			else
			{
				// Reset timer counting.
				leapMotionContinueTimer = 0f;
				leapMotionRestartTimer += SFTime.realDeltaTime;
				
				// Make all countdown labels invisible.
				foreach (SF3DTextGameObject countDownNum in leapMotionCountdownLabels)
				{
					// First letter is for width.
					countDownNum.LetterGameObjects[0].GetComponent<MeshRenderer>().enabled = false;
				}
			}
			
			yield return SFTimeController.WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Confirmation prompt: Yes calls back into the game over controller found in its context, and
	/// No only dismisses the prompt.
	/// </summary>
	class SBNavigationConfirmRestartGalaxyLocationPromptView : SBNavigationViewController
	{
		public override string Title {
			get {
				return "Retry Location";
			}
		}
		
		public override void LoadView ()
		{
			AddNonSelectableLabel("You will restart from the first level\nof this location. Are you sure?", 
					new Vector3(0f, 0.0626087f, 0f), 
					SBTextAlignment.Center).ApplyConcavity();
			
			AddSelectableLabel("Yes", new Vector3(-0.2f, 0f, 0f) + new Vector3(0f, -0.253913f, 0f), TappedYes,
							SBTextAlignment.Center, 
							0.700f)
						.ApplyConcavity();
			
			AddSelectableLabel("No", new Vector3(0.2f, 0f, 0f) + new Vector3(0f, -0.253913f, 0), TappedNo,
							SBTextAlignment.Center, 
							0.700f)
						.ApplyConcavity();
		}
		
		void TappedYes(SF3DTextGameObject textObj)
		{
			// Yes does nothing unless a game over controller is in this view's context.
			if (this.ContextObjectOfType<SBNavigationGameOverViewController>(false))
			{
				this.ContextObjectOfType<SBNavigationGameOverViewController>(true).PlayerTappedYesToConfirmRestartLocation();	
			}
		}
		
		void TappedNo(SF3DTextGameObject textObj)
		{
			// Pops only the prompt, returning to the unchanged game over view.
			MainNavController.PopViewController(true, true);
		}
	}
}
