/*
 * LoadView reads an optional stats context object. It picks the title by priority (galaxy boss,
 * then challenge, then plain location) and picks the buttons by galaxy-boss state and intro-system
 * progress. It then plays the music cue and animates in. When stats are missing, the default title
 * is shown and the ore and time labels are left out. HasFinishedAnimatingIn is true only from
 * kAnimateDuration after AnimateIn until AnimateOut starts.
 */
using UnityEngine;

// The end-of-location results: ore collected and time taken, then on to the main menu or the galaxy map, or, after the
// galaxy boss, on to the game completion.
public class SBNavigationLevelSetCompleteViewController : SBNavigationViewController
{
	bool hasFinishedAnimatingIn;

	public override string Title
	{
		get
		{
			return "Location Complete";
		}
	}

	public override bool ShouldDisplayNavigationBar()
	{
		return false;
	}

	public override void LoadView()
	{
		SBStatLevelSetLocationEndEvent levelSetStats = this.ContextObjectOfType<SBStatLevelSetLocationEndEvent>(false);
		// A null stats object counts as not a galaxy boss and not a challenge.
		bool isGalaxyBossLevel = levelSetStats != null && levelSetStats.IsGalaxyBossLevel;

		string titleString = "Location Complete!";
		if (isGalaxyBossLevel)
		{
			titleString = "Galaxy Complete!";
		}
		else if (levelSetStats != null && levelSetStats.challengeType != SBLocationChallengeType.None)
		{
			titleString = "Challenge Complete!";
		}
		SF3DTextGameObject titleLabel = AddNonSelectableLabel(titleString, new Vector3(0f, 0.297f, 0f), SBTextAlignment.Center, 0.85f, 1f, 0.5f, SBUITextType.Normal).ApplyConcavity(-35f);
		titleLabel.SetMaterialColors(new Color(0.6029412f, 0.7379946f, 1f, 1f), Color.white);

		if (levelSetStats != null)
		{
			AddNonSelectableLabel("Iridium Ore Collected: " + levelSetStats.TotalOreCollected(), new Vector3(0f, 0.1f, 0f), SBTextAlignment.Center, 0.45f).ApplyConcavity(-35f);
			AddNonSelectableLabel("Time: " + StringForDuration(levelSetStats.TotalDuration()), new Vector3(0f, 0f, 0f), SBTextAlignment.Center, 0.45f).ApplyConcavity(-35f);
		}

		float buttonsY = -0.25f;
		if (isGalaxyBossLevel)
		{
			AddSelectableLabel("Continue", new Vector3(0f, buttonsY, 0f), TappedContinueToGameCompletion, SBTextAlignment.Center, 0.84f)
				.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f)
				.ApplyConcavity(-35f)
				.MarkAsNextFirstResponder();
		}
		else if (SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem())
		{
			AddSelectableLabel("Main Menu", new Vector3(-0.25f, buttonsY, 0f), TappedMainMenu, SBTextAlignment.Center, 0.6f)
				.ApplyConcavity(-35f);

			AddSelectableLabel("Galaxy Map", new Vector3(0.25f, buttonsY, 0f), TappedGalaxyMap, SBTextAlignment.Center, 0.6f)
				.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f)
				.ApplyConcavity(-35f)
				.MarkAsNextFirstResponder();
		}
		else
		{
			AddSelectableLabel("Main Menu", new Vector3(0f, buttonsY, 0f), TappedMainMenu, SBTextAlignment.Center, 0.84f)
				.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f)
				.ApplyConcavity(-35f)
				.MarkAsNextFirstResponder();
		}

		SBMusicController.SharedInstance.LevelCompleteViewWillShow();

		AnimateIn();
	}

	string StringForDuration(float duration)
	{
		// Seconds are floored and minutes are not folded into hours: 125.7 gives "2:05", and 3725
		// gives "62:05".
		int totalSeconds = Mathf.FloorToInt(duration);
		return string.Format("{0}:{1:00}", totalSeconds / 60, totalSeconds % 60);
	}

	#region Animation
	public bool HasFinishedAnimatingIn()
	{
		return hasFinishedAnimatingIn;
	}

	public override bool AnimateIn()
	{
		hasFinishedAnimatingIn = false;

		NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.LevelSetCompletePrompt, kAnimateDuration);
		AnimateInAllLabels();
		// The flag is set only by this delayed call, so a caller polling HasFinishedAnimatingIn
		// sees false for the whole animation.
		PerformMethodAfterDelay(DidFinishAnimatingIn, kAnimateDuration, true);

		return true;
	}

	void DidFinishAnimatingIn()
	{
		hasFinishedAnimatingIn = true;
	}

	public override bool AnimateOut(float delay = 0)
	{
		hasFinishedAnimatingIn = false;

		AnimateDarkBackgroundOut();
		AnimateOutAllLabels(false);

		return true;
	}
	#endregion

	#region Taps
	void TappedMainMenu(SF3DTextGameObject textGameObj)
	{
		// Input is disabled before the hand-off so a second tap cannot start another navigation
		// while the view animates out.
		ViewShouldDisableInputResponders();
		AnimateOut();
		SBMusicController.SharedInstance.LevelCompleteWillAnimateOut();

		NavController.LevelSetCompleteTappedMainMenu();
	}

	void TappedGalaxyMap(SF3DTextGameObject textGameObj)
	{
		NavController.BeginGalaxyMapTransition();
		SBMusicController.SharedInstance.LevelCompleteViewTappedGalaxyMap();
	}

	void TappedContinueToGameCompletion(SF3DTextGameObject textGameObj)
	{
		ViewShouldDisableInputResponders();
		AnimateOut();
		SBMusicController.SharedInstance.LevelCompleteWillAnimateOut();

		NavController.LevelSetCompleteTappedGameCompletion();
	}
	#endregion
}
