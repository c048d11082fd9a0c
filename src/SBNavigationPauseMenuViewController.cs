/*
 * Pause screen shown during gameplay. On load it notifies the music controller, reads an optional
 * System.Action context object and lays out labels curved with ApplyConcavity; on Motion Leap
 * builds it shows only an instruction text. Continue, Main Menu and Galaxy Map hand control to the
 * navigation controller, the first two after animating the menu out. Update lets the Apple TV menu
 * button act as Continue. The context callback, when present, changes both the layout and what
 * Main Menu does.
 */
using UnityEngine;

public class SBNavigationPauseMenuViewController : SBNavigationGameplayInterruptBaseViewController
{
	/// <summary>
	/// Optional callback taken from the context. When set, Main Menu resumes play and then invokes
	/// it, and no Galaxy Map label is added.
	/// </summary>
	System.Action betweenLevelMainMenuCallback;
	public override string Title
	{
		get
		{
			return "Pause Menu";
		}
	}
	
	public override void LoadView()
	{
		SBMusicController.SharedInstance.PauseMenuWillAppear();
		
		betweenLevelMainMenuCallback = this.ContextObjectOfType<System.Action>(false);
		
		if (SFEngineController.IsMotionLeapBuild())
		{
			// Motion Leap
			AddNonSelectableLabel("Place your hand\nover the motion leap\nto continue.", new Vector3(0, 0, 0), SBTextAlignment.Center, 0.85f, 1, 0.5f, SBUITextType.NormalMidBright);
		}
		else
		{
			// embed the labels on to a half-sphere for nicer look and nicer fitting on larger spacings
			bool replayKitIsAvailable = Vellelix.iOS.ReplayKit.replayKitAvailableOnDevice;
			float labelSphereYRotation = -35f;
			float labelSphereZRotation = -8f;
			
			// Continue and Options are always available
			AddSelectableLabel("Continue", new Vector3(0, 0.3f, 0), TappedContinue, SBTextAlignment.Center, 0.85f, 1, 0.5f, true).ApplyConcavity(labelSphereYRotation, 0 ,labelSphereZRotation);
			AddSelectableLabel("Options", new Vector3(0, -0f, 0), TappedOptions, SBTextAlignment.Center, 0.85f, 1, 0.5f, true).ApplyConcavity(labelSphereYRotation, 0 ,labelSphereZRotation);
			
			// Galaxy Map takes the bottom slot and Main Menu shrinks to the left side only when
			// the intro system is completed and no callback was given. Otherwise Main Menu keeps
			// the bottom slot.
			bool equalSpacingNavigationBarLayout = SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem() && betweenLevelMainMenuCallback == null;
			
			
			if (equalSpacingNavigationBarLayout)
			{
				AddSelectableLabel("Galaxy Map", new Vector3(0, -0.3f, 0), TappedGalaxyMap, SBTextAlignment.Center, 0.85f, 1, 0.5f, true).ApplyConcavity(-15f, 0 , -30f);
				AddSelectableLabel("Main Menu", new Vector3(-0.376f, 0, 0), TappedMainMenu, SBTextAlignment.Center, 0.425f, 1, 0.5f, true).ApplyConcavity(-15f, 0 , -30f);
			}
			else
			{
				AddSelectableLabel("Main Menu", new Vector3(0, -0.3f, 0), TappedMainMenu, SBTextAlignment.Center, 0.85f, 1, 0.5f, true).ApplyConcavity(-15f, 0 , -30f);
			}
			
			if (replayKitIsAvailable)
			{
				// Sits at x = 0.376, mirroring the left-hand Main Menu position used in the
				// equal-spacing layout.
				AddSelectableLabel("Recording\nOptions", new Vector3(0.376f, 0, 0), TappedRecordingOptions, SBTextAlignment.Center, 0.425f, 1, 0.5f, true).ApplyConcavity(-15f, 0 , -30f);
			}
		}
		AnimateIn();
	}

    public override void Update()
    {
        base.Update();
        // Responds only while this is the sole controller on the stack, so the menu button does
        // not resume play while Options or another pushed screen is on top. hasBegunAnimatingOut
        // blocks a second Continue during the exit animation.
        if (SFEngineController.DeviceIsAppleTV()
            && NavController.NumberOfViewControllersInStack() == 1
            && !this.hasBegunAnimatingOut && SFInputController.SharedInstance.TouchPadController().MenuButtonClickEnded())
            ForceTappedContinue();
    }
	
	void TappedHiddenButton(SF3DTextGameObject textLabel)
	{
		Debug.Log("tapped hidden button");
		SBGameController.SharedInstance.SetGameDebugModeEnabled(!SBDebugController.SharedInstance.debugConsoleAccessible);
	}
	
	public void ForceTappedContinue()
	{
		// Passing null works because TappedContinue never reads its label argument.
		TappedContinue(null);
	}
	
	public void TappedContinue(SF3DTextGameObject textGameObj)
	{
		SBMusicController.SharedInstance.PauseMenuWillDisappear();
		AnimateOut(0);
		NavController.PauseMenuTappedContinue();
	}
	
	public void TappedOptions(SF3DTextGameObject textGameObj)
	{
		NavController.PushViewController<SBNavigationOptionsController>();
	}
	
	public void TappedMainMenu(SF3DTextGameObject textGameObj)
	{
		SBMusicController.SharedInstance.PauseMenuPressedMainMenu();
		AnimateOut(0);
		if (betweenLevelMainMenuCallback == null)
		{
			NavController.PauseMenuTappedMainMenu();
		}
		else
		{
			// Resumes gameplay first, then runs the callback.
			NavController.PauseMenuTappedContinue();
			betweenLevelMainMenuCallback();
		}
	}
	
	public void TappedRetrySystem(SF3DTextGameObject textGameObj)
	{
		AnimateOut(0);
		NavController.PauseMenuTappedRetrySystem();
	}
	
	public void TappedRecordingOptions(SF3DTextGameObject textGameObj)
	{
		NavController.PushViewController<SBNavigationReplayKitVideoRecordViewController>();
	}
	
	public void TappedGalaxyMap(SF3DTextGameObject textGameObj)
	{
		NavController.BeginGalaxyMapTransition();
		SBMusicController.SharedInstance.PauseMenuPressedGalaxyMap();
	}
	
	public void TappedMultiplayer(SF3DTextGameObject textGameObj)
	{
		NavController.PushViewController(SBNavigationViewControllerType.Multiplayer);
	}
	
	public void TappedPushTest(SF3DTextGameObject textGameObj)
	{
		NavController.PushViewController(SBNavigationViewControllerType.PauseMenu);
	}
}
