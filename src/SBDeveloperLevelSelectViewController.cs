/*
 * Two developer screens pick a starting level. The first lists every location from
 * AllMainGameGalaxyLocationTypesExcludingFinalSystem plus FinalSystem, and tapping one pushes the
 * second screen with an SBGalaxyMapSystemModel for that location as its context object. The second
 * reads that model back and lays out one numbered label per level of the location's level set.
 * Tapping a number hands a debug gameplay state to the main menu and saves it as mid-game
 * progress. A third screen nudges the left and right touch-input bounds stored in settings and
 * redraws a readout after each change.
 */
using UnityEngine;

public class SBDeveloperLevelSelectViewController : SBNavigationOptionsBaseViewController
{
	public override void LoadView()
	{	
		// FinalSystem is added once after the loop, which places it at the end of the list.
		foreach (SBGalaxyLocationType locationType in SBDataSaveController.SharedInstance.AllMainGameGalaxyLocationTypesExcludingFinalSystem())
		{
			AddSelectableLabelForSystemType(locationType);
		}
		AddSelectableLabelForSystemType(SBGalaxyLocationType.FinalSystem);
	}
	
	void AddSelectableLabelForSystemType(SBGalaxyLocationType locationType)
	{
		// The lambda captures this call's own locationType parameter, so each label's tap reports
		// its own location.
		AddSelectableLabelAutoAligned(locationType.ToString(), textObject => {TappedButtonForLocationType(locationType);}, SBTextAlignment.Center, 0.5f);
	}
	
	protected override Vector3 NextLabelAutoAlignPosition()
	{
		// Stacks auto-aligned labels downward: each label already in AddedSubLabels lowers the
		// next one by 0.09. For example, with 3 present the next sits at y = 0.35 - 0.27 = 0.08.
		return new Vector3(0, 0.35f - (AddedSubLabels.Count *  0.09f), 0);
	}	
	
	void TappedButtonForLocationType(SBGalaxyLocationType locationType)
	{	
		Debug.Log("Tapped location: " + locationType);
		// The model built here becomes the pushed screen's context object.
		// SBDeveloperLevelSelectLevelNumberViewController reads it in Title, LoadView and
		// TappedLevelNumberLabel.
		NavController.PushViewController<SBDeveloperLevelSelectLevelNumberViewController>(true, new SBGalaxyMapSystemModel(locationType));
	}
}

public class SBDeveloperLevelSelectLevelNumberViewController : SBNavigationOptionsBaseViewController
{
	SF3DTextGameObject mainTextLabel;
	/// <summary>
	/// Set by the Challenge Mode label and passed into the debug gameplay state. Nothing on this
	/// screen clears it, so once tapped it stays true for every later level tap.
	/// </summary>
	bool challengeMode;
	
	public override string Title
	{
		get
		{
			return this.ContextObjectOfType<SBGalaxyMapSystemModel>(true).SystemLocationType.ToString();
		}
	}
	
	public override void LoadView()
	{	
		// Context object
		SBGalaxyMapSystemModel systemModel = this.ContextObjectOfType<SBGalaxyMapSystemModel>(true);
		
		// main label
		mainTextLabel = AddNonSelectableLabel(this.ContextObjectOfType<SBGalaxyMapSystemModel>(true).SystemLocationType.ToString(), new Vector3(0, -0.35f, 0), SBTextAlignment.Center, 0.8f, 1, 0.5f, SBUITextType.NormalMidBright);

		// Challenge Label
		AddSelectableLabel("Challenge Mode", new Vector3(0, 0.3f, 0), textGameObj => {challengeMode = true;}, SBTextAlignment.Center, 0.8f, 1, 0.5f, true);
		
		// Other Labels
		SBLevelSetModel levelSetModel = SBDataModelController.SharedInstance.LevelSetGameplayStateForResumeGame(systemModel.SystemLocationType, SBLocationChallengeType.None, new SBLevelSetGameplayStartupState(0), false).LevelSetModel;
		// The level count comes from a resume-game state built for this location with no challenge
		// type. The grid is eight labels wide, 0.0875 apart starting at x = -0.35, with rows 0.15
		// apart. For example, i = 10 gives column 2, row 1, so x = -0.175 and y = -0.15.
		for (int i = 0; i < levelSetModel.NumberOfLevels; i++)
		{
			int xIndex = i % 8;
			int yIndex = i / 8;
			// The label text is the one-based level number, which TappedLevelNumberLabel parses
			// back into an index.
			AddSelectableLabel((i + 1).ToString(), new Vector3(-0.35f + (xIndex * 0.0875f), yIndex * -0.15f, 0), TappedLevelNumberLabel, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		}
	}
	
	void TappedLevelNumberLabel(SF3DTextGameObject textLabel)
	{
		SBGalaxyMapSystemModel systemModel = this.ContextObjectOfType<SBGalaxyMapSystemModel>(true);
		// Relies on the tapped label's text being the number written in LoadView; subtracting 1
		// restores the zero-based index, so label "5" gives 4.
		int levelIndex = int.Parse(textLabel.Text) - 1;
		
		// save the level start index
        if (NavController.RootViewControllerIfOfType<SBNavigationMainMenuController>() != null)
        {
		            // The debug state is handed over only when the navigation root is the main
		            // menu, but the save below happens either way.
		            NavController.RootViewControllerIfOfType<SBNavigationMainMenuController>().SetupDebugTestForGameplayState(SBDataModelController.SharedInstance.DebugNewLevelSetGameplayState(
		            systemModel.SystemLocationType, levelIndex, true, challengeMode));
        }
        // Saves mid-game progress at levelIndex with challenge type None, whatever challengeMode
        // holds.
        SBDataSaveController.SharedInstance.SavePreviousMidGameplayState(systemModel.SystemLocationType, SBLocationChallengeType.None, levelIndex, 1, 0, 0);
		
		string notification = "Added level num: " + (levelIndex + 1).ToString() + " challenge: " + challengeMode.ToString();
		// The result is shown through the main label created in LoadView.
		LogInPlaceOfLabel(notification, mainTextLabel);
	}
}

public class SBNavigationDeveloperPaddleInputTesterController : SBNavigationOptionsBaseViewController
{
	/// <summary>
	/// Readout of the current bounds, replaced on every change by UpdateBoundsLog.
	/// </summary>
	SF3DTextGameObject logLabel;
	public override void LoadView()
	{
		// yIndex-- is a post-decrement, so the five buttons land at y = 0.25, 0.125, 0, -0.125 and
		// -0.25.
		int yIndex = 2;
		AddSelectableLabel("Left Bound +", new Vector3(0, 0.125f * yIndex--, 0), LeftBoundIncrease, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		AddSelectableLabel("Left Bound -", new Vector3(0, 0.125f * yIndex--, 0), LeftBoundDecrease, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		AddSelectableLabel("Right Bound +", new Vector3(0, 0.125f * yIndex--, 0), RightBoundIncrease, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		AddSelectableLabel("Right Bound -", new Vector3(0, 0.125f * yIndex--, 0), RightBoundDecrease, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		AddSelectableLabel("Test Bounds", new Vector3(0, 0.125f * yIndex--, 0), TestBounds, SBTextAlignment.Center, 0.7f, 1, 0.5f, true);
		AddSelectableLabel("Reset", new Vector3(-0.4f, 0, 0), TappedBoundsReset, SBTextAlignment.Center, 0.5f, 1, 0.5f, true);
		UpdateBoundsLog();
	}

	void TappedTempCeption(SF3DTextGameObject textLabel)
	{
		NavController.PushViewController(SBNavigationViewControllerType.Options);
	}
	
	void TempTappedPreReleaseNote(SF3DTextGameObject textLabel)
	{
		NavController.PushViewController(SBNavigationViewControllerType.PreReleaseNote);
	}
	
	void LeftBoundIncrease(SF3DTextGameObject textLabel)
	{
		// Each tap moves the stored bound by 0.05, and no limit is applied here.
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound) + 0.05f);
		UpdateBoundsLog();
	}
	
	void LeftBoundDecrease(SF3DTextGameObject textLabel)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound) - 0.05f);
		UpdateBoundsLog();
	}
	
	void RightBoundIncrease(SF3DTextGameObject textLabel)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound) + 0.05f);
		UpdateBoundsLog();
	}
	
	void RightBoundDecrease(SF3DTextGameObject textLabel)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound) - 0.05f);
		UpdateBoundsLog();
	}
	
	void TappedBoundsReset(SF3DTextGameObject textLabel)
	{
		// Puts both bounds back to their settings defaults.
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound, SBSettingsController.DefaultSettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound));
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound, SBSettingsController.DefaultSettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound));
		UpdateBoundsLog();
	}

	void TestBounds(SF3DTextGameObject textLabel)
	{
		NavController.BeginMenuQuickPlay(this, new SBMenuQuickPlayOptions());
	}

	void UpdateBoundsLog()
	{
		if (logLabel != null)
		{
			// The previous readout is destroyed first so labels do not pile up at the same
			// position.
			Destroy(logLabel.gameObject);
		}
		logLabel = AddNonSelectableLabel("Left: " + SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputLeftBound) + "Right: " + SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputRightBound), new Vector3(0, -0.45f, 0), SBTextAlignment.Center, 0.6f, 1, 0.5f, SBUITextType.NormalMidBright);
	}
}
