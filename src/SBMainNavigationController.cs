/*
 * Runs the game's menu navigation layer. It creates the SFNavigationController object that holds
 * the view stack when needed, pushes the main menu, pause, game-over, reward and option screens,
 * and passes taps from those screens to the game instance controller. It also moves the player's
 * ship during menus. When a view appears, the ship is tweened to a spot set by that view and
 * tilted out and back, and the tilt's progress drives the plasma trail. Meanwhile Update re-aims
 * the ship at the navigation pivot every frame. mainNavController can be null, so several entry
 * points call LoadNavigationControllerGameObject before using it. The quick-play controller exists
 * only between BeginMenuQuickPlay and MenuQuickPlayDidEnd; while it is set, the ship stops
 * following navigation and pause requests go to the quick-play pause screen.
 */
using System;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections.Generic;
using DG.Tweening;

public class SBMainNavigationController : SBNavigationController
{
	/// <summary>
	/// The game instance whose state, cameras, offsets and gameplay controller are read here, and
	/// whose transition methods each menu action calls.
	/// </summary>
	SBGameInstanceController gameInstance;
	/// <summary>
	/// Set in the constructor and replaced in BeginNavigation. The ship tween and plasma-trail code
	/// reaches the player paddle through it, and the ship effects are skipped while it is null.
	/// </summary>
	SBGameInstanceContext gameInstanceContext;
	
	/// <summary>
	/// Non-null only while a menu quick play runs. Update ticks it, and it can override
	/// IsPresentingAViewController and redirect ShowPauseMenu.
	/// </summary>
	SBMenuQuickPlayController quickPlayModeController;
	/// <summary>
	/// Static, so the pre-release note is pushed at most once per process, whatever the number of
	/// instances of this class.
	/// </summary>
	private static bool havePresentedAlphaNote = false;
		
	public SBMainNavigationController (SBGameInstanceController instanceController, SBMainCameraController mainCamContoller) : base(mainCamContoller)
	{
		gameInstance = instanceController;
		gameInstanceContext = instanceController.GameInstanceContext;
	}
	
	/// <summary>
	/// Ship offset from the navigation origin: tablets sit lower on y (-3.35 instead of -2.9), and
	/// z is -3.1 on both. It is added whole in ShipNavigationPosition and applied per component
	/// along a view's forward and up axes in NavigationViewControllerWillAppear.
	/// </summary>
	public static Vector3 MenuShipNavigationOffset ()
	{
		return SFEngineController.DeviceIsTablet() 
			? new Vector3(0.0f, -3.35f, -3.1f) 
				: new Vector3(0.0f, -2.9f, -3.1f);
	}
	
		
	public void Update ()
	{
        // The ship is re-aimed every frame, but only while ShipShouldFollowNavigation holds.
        if (ShipShouldFollowNavigation())
        {
            UpdateShipMenuNavEffect();
        }
        
        // The quick-play controller is a plain object, so it gets its per-frame tick from here.
        if (quickPlayModeController != null)
            quickPlayModeController.Update();
	}
	
	public void LateUpdate ()
	{

	}
	
	// SBMainNavigationController owns the nav controller so these methods are here
	
	public void GameStateChanged (SBMainGameState gameState)
	{
		Log ("SBMainNavController - GameStateChanged: " + gameState);

		// why can this be null ? apparently when getting into the options list, then touching continue
		if (mainNavController == null)
		{
			LoadNavigationControllerGameObject();
			Debug.LogWarning("mainNavController was null on GameStateChanged");
		}
		
		// Both flags track whether the new state is Gameplay: entering gameplay sets them, and any
		// other state clears them.
		mainNavController.AnimateUICameraOnly = (gameState == SBMainGameState.Gameplay);		
		mainNavController.ShouldResetPositionOnFirstPush = gameState == SBMainGameState.Gameplay;
        // Cleared so that a pop from the previous state no longer counts in
        // ShipShouldFollowNavigation until the next view appears.
        lastAppearingViewControllerWasPopped = false;
	}
		
	public void SetAnimateUICameraOnly (bool animateUICamOnly)
	{
		// seeing this null somehow
		if (mainNavController == null)
		{
			LoadNavigationControllerGameObject();
            // During the first five frames the object is created silently; only later calls log
            // the warning.
            if (Time.frameCount > 5)
            {
			    Debug.LogWarning("mainNavController was null on SetAnimateUICameraOnly");
            }
		}

		mainNavController.AnimateUICameraOnly = animateUICamOnly;		
	}
	
	#region Nav actions
	
	public SBMainGameState GameState
	{
		get
		{
			return gameInstance.GameState;
		}
	}
		
	/// <summary>
	/// Does nothing if the object exists. Otherwise it places the new object at the instance's
	/// navigation offset, so each game instance's menus sit at their own position, and wires it to
	/// the main camera and the UI camera.
	/// </summary>
	protected override void LoadNavigationControllerGameObject ()
	{
		if (mainNavController == null)
		{
			GameObject sfController = new GameObject("_SF Navigation Controller");			
			sfController.transform.position = gameInstance.NavigationGameInstanceOffset();
			
			mainNavController = sfController.AddComponent<SFNavigationController>();
			mainNavController.SetCameras(gameInstance.CameraController.GetComponent<Camera>(), gameInstance.CameraController.UICameraController);
        }
	}
	
	/// <summary>
	/// Builds the main menu as the only view on the stack, pushed without animation, and returns it
	/// so the caller can drive its intro.
	/// </summary>
	public SBNavigationMainMenuController PreloadMainMenu ()
	{	
		LoadNavigationControllerGameObject();
		
		// don't let the push of the first view controller reset the controller
		mainNavController.ShouldResetPositionOnFirstPush = false;
		
		// Leftover views are destroyed at once rather than after a delay, so the main menu ends up
		// alone on the stack.
		if (mainNavController.NumberOfViewsInStack > 0)
		{
			Debug.LogWarning("Attempt to push main menu when views are on stack, forcing reset");
			mainNavController.PopAllAndDestroyImmediately();
		}
		
		// add view
		
		SBNavigationMainMenuController mainMenuController = AddNavigationViewController<SBNavigationMainMenuController>();
		
		// Re-runs the lazy creation after AddNavigationViewController; when the object still
		// exists this does nothing.
		LoadNavigationControllerGameObject();
		mainNavController.PushViewController(mainMenuController, SFNavigationPushAnimationType.Ignore);
        
		// hack - reset to defaults, because the 0 frame push doesn't perform the positioning
		mainNavController.ResetToDefaultPosition();
        
        return mainMenuController;
	}
	
#endregion // NAV
	
	#region Game State Transitions
				
	public void BeginNavigation (SBMainCameraController cameraController, SBGameInstanceContext gameInstContext)
	{
		// A suspended quick play on the current view means the stack and the ship are both left
		// untouched.
		bool isSuspended = (null != CurrentSBViewController() ? CurrentSBViewController().IsQuickPlaySuspended() : false);
		// The main menu is pushed unless it is already current. For example, a current options
		// view or an empty stack causes a push, and a current main menu does not.
		if (!isSuspended 
			&& (mainNavController == null
			|| mainNavController.CurrentViewController == null
			|| mainNavController.CurrentViewController.GetType() != typeof(SBNavigationMainMenuController)))
		{
			base.PushViewController(SBNavigationViewControllerType.MainMenu);
		}
		
		gameInstanceContext = gameInstContext;

		if (!isSuspended)
		{
			gameInstanceContext.PlayerPaddleController.SetToPaddleState(SBPaddleState.MainMenuWaiting);

			// get correct ship position right away, or it'll be animated up
			gameInstanceContext.PlayerPaddleController.gameObject.transform.position = ShipNavigationPosition();
			gameInstanceContext.PlayerPaddleController.gameObject.transform.rotation = ShipNavigationRotation();
		}
	}


    /// <summary>
    /// Coroutine for the caller to start. It waits 0.2 seconds through SFTimeController, then
    /// pushes the input-and-control options screen.
    /// </summary>
    public IEnumerator DelayedAutoLoadTestMenu()
    {
        yield return SFTimeController.WaitForSeconds(.2F, true);
        PushViewController<SBNavigationOptionsInputAndControlViewController>(true);
    }

    /// <summary>
    /// Dereferences mainNavController without a check, so the navigation object must already exist.
    /// </summary>
    public GameObject NavigationGameObject()
    {
        return mainNavController.gameObject;
    }

    /// <summary>
    /// Camera target pose for TransitionInPaddlesAndCamera: 10 units back on z, with no rotation.
    /// </summary>
    public Vector3 CameraStartPosition ()
	{
		return new Vector3 (0.0f, 0.0f, -10.0f);
	}
	
	public Quaternion CameraStartRotation ()
	{
		return Quaternion.identity;
	}
	
	public Vector3 CameraPositionForCurrentViewController ()
	{
		return mainNavController.CameraPositionForCurrentNavView();
	}
	
	public Quaternion CameraRotationForCurrentViewController ()
	{
		return mainNavController.CameraRotationForCurrentNavView();
	}
    
    /// <summary>
    /// A running quick play can override the answer. Otherwise it is true whenever the stack has a
    /// current view.
    /// </summary>
    public bool IsPresentingAViewController()
    {
        if (quickPlayModeController != null && quickPlayModeController.IsPresentingAViewControllerShouldBeOveridden())
        {
            return quickPlayModeController.IsPresentingAViewControllerValue();
        }
        
        return mainNavController != null && mainNavController.CurrentViewController != null;
    }
	
	/// <summary>
	/// Moves every paddle to the ship navigation pose and the camera to its start pose over the
	/// same duration, with zero delay. Collider input stays blocked from here until the camera
	/// tween completes. Only the camera tween has a completion callback.
	/// </summary>
	public void TransitionInPaddlesAndCamera (List<SBPaddleController> paddleControllers, SBMainCameraController cameraController, float duration, bool fromIntroController)
	{
		SFInputController.SharedInstance.BeginPreventingColliderInput();
	

		cameraController.GatherUICam(true);
		
		foreach (SBPaddleController paddleController in paddleControllers)
		{
			TweenParms paddleTrans1 = new TweenParms();
		
			// Every paddle gets the same target, the ship navigation pose, written to its local
			// position and rotation.
			paddleTrans1.Prop("localPosition", gameInstance.NavigationController.ShipNavigationPosition());
			paddleTrans1.Prop("localRotation", gameInstance.NavigationController.ShipNavigationRotation());
			
			// other parameters
			paddleTrans1.Ease(EaseType.EaseOutQuint);	// ease function
			paddleTrans1.Delay(0.0f);	// seconds of delay before starting
			
			// start the tween, there are then a ton of other functions that can be called (stop, start etc.)
			HOTween.To(paddleController.transform, duration, paddleTrans1);					
		}
				        

		TweenParms cameraTrans = new TweenParms();
		
		cameraTrans.Prop("localPosition", gameInstance.NavigationController.CameraStartPosition());
		cameraTrans.Prop("localRotation", gameInstance.NavigationController.CameraStartRotation());
		
		// Coming from the intro, the camera eases in and out. Otherwise it uses the same
		// EaseOutQuint as the paddles.
		cameraTrans.Ease(fromIntroController ? EaseType.EaseInOutCubic : EaseType.EaseOutQuint);	// ease function
		
		cameraTrans.Delay(0.0f);

        cameraTrans.OnComplete(TransitionInDidFinish);

		HOTween.To(cameraController.transform, duration, cameraTrans);		
	}
	
	/// <summary>
	/// The order matters: the game instance enters navigation first, collider input is re-enabled
	/// next, and only then may the pre-release note be pushed on top.
	/// </summary>
	void TransitionInDidFinish (TweenEvent tweenEvent)
	{			
	 	// notify game instance controller that we're about go into full navigation mode
		gameInstance.BeginNavigation();	
		
		SFInputController.SharedInstance.StopPreventingColliderInput();
		
		TransitionToNavigationDidComplete();		
	}
	
	public void TransitionToNavigationDidComplete ()
	{
		// Pushed only when the notes are enabled and the static flag is still false; setting the
		// flag first blocks any later push.
		if (SBGameController.ShowPreReleaseNotes() && !havePresentedAlphaNote)
		{
			// stop future pops
			havePresentedAlphaNote = true;

			base.PushViewController (SBNavigationViewControllerType.PreReleaseNote, true);
		}
	}
	

	/// <summary>
	/// Used when startup bypasses the intro. It starts the title music, sets the skybox rotation to
	/// the main menu location's, and tells the root main menu the intro ends in 0.75 seconds. The
	/// root lookup result is used without a check, so the main menu must be the root.
	/// </summary>
	public void StartupDidSkipDirectlyToNavigation ()
	{
		// in case the music doesn't exist yet, try it here
		SBMusicController.SharedInstance.IntroSequenceReadyForTitleTrack();

		mainCameraController.SetSkyboxRotation(SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu(), true).skyboxRotation);
		
		RootViewControllerIfOfType<SBNavigationMainMenuController>().IntroWillCompleteInDuration(0.75f);
	}

	
	#endregion
	
	#region Quick Play Global Menu Button Reactions

	/// <summary>
	/// Any existing quick-play controller is replaced after a warning. From here on, Update ticks
	/// the new one and ShipShouldFollowNavigation returns false.
	/// </summary>
	public override void BeginMenuQuickPlay(SBNavigationViewController fromViewController, SBMenuQuickPlayOptions quickPlayOptions)
	{
		if (quickPlayModeController != null)
		{
			Debug.LogWarning("this.quickPlayModeController not null on BeginMenuQuickPlay");
		}
		
		quickPlayModeController = new SBMenuQuickPlayController();
		quickPlayModeController.BeginQuickPlayTransition(fromViewController, quickPlayOptions, mainCameraController, gameInstance);
	}
	
	// hides the ship
	public void MenuQuickPlayDidEnd ()
	{
		// show the ship again
		gameInstance.BeginNavigation();                
        mainCameraController.DecoupleUICam();
		
		// Clearing the field lets the ship follow navigation again and sends later pause requests
		// back to the normal pause menu.
		quickPlayModeController = null;
	}
	
	#endregion
	
	#region Events from the navigator

	/// <summary>
	/// Switches the menu button to back-navigation, then starts a new galaxy-map transitioner from
	/// the object cache, with the game instance as its delegate.
	/// </summary>
	public override void BeginGalaxyMapTransition ()
	{
		// change back button
		SFTouchPadInputController.SetMenuButtonToNavigateBack();
		
		SBWarpGalaxyMapTransitionController mapTransitioner = SBObjectCache.SharedInstance.NewGalaxyMapTransitionController();
		mapTransitioner.TransitionDelegate = gameInstance;
		mapTransitioner.StartTransition(gameInstance.CameraController, gameInstance.CameraController.UICameraController, gameInstance.GameInstanceContext, gameInstance.GameState);	
	}
	
	public void SetContentRespondersEnabled (bool enableResponders)
	{
		mainNavController.SetEnableResponders(enableResponders);

		if (enableResponders)
		{
			// With fewer than two views (only the root, or none), enabling responders also makes
			// the menu button exit the application; with more, the button is left as it was.
			if (NumberOfViewControllersInStack() < 2)
			{
				SFTouchPadInputController.SetMenuButtonToApplicationExit();
			}
		}
	}
	
	public void SetContentVisibility (bool showContent)
	{
		// Hides or shows the menus by deactivating or activating the whole navigation object.
		mainNavController.gameObject.SetActive(showContent);
	}

	#region MAIN MENU
	
	public override void MainMenuTappedNewGame ()
	{
		BeginTransitionFromMainMenuToGameplay(SBDataModelController.SharedInstance.LevelSetGameplayStateForNewGame(true));
	}
	
	public override void MainMenuTappedContinueGame ()
	{
		// The three saved mid-gameplay values are read separately and combined by the data model
		// into the resume state.
		SBLevelSetGameplayStartupState prevLevelStartupState = SBDataSaveController.SharedInstance.PreviousMidGameplayStartupState();
		SBGalaxyLocationType prevGalaxyLocation = SBDataSaveController.SharedInstance.PreviousMidGameplayGalaxyLocation();
		SBLocationChallengeType prevChallengeType = SBDataSaveController.SharedInstance.PreviousMidGameplayChallengeType();
		BeginTransitionFromMainMenuToGameplay(SBDataModelController.SharedInstance.LevelSetGameplayStateForResumeGame(prevGalaxyLocation, prevChallengeType, prevLevelStartupState, true));
	}
		
	public void BeginTransitionFromMainMenuToGameplay (SBLevelSetGameplayStateModel levelSetGameplayStateInfo)
	{
		// The current menu view is animated out before the game instance leaves navigation for
		// gameplay.
		AnimateOutCurrentViewController(0.0f);

		gameInstance.EndNavigationAndTransitionToGameplay(levelSetGameplayStateInfo);
	}
	#endregion
		
	#region lost one life
	
	public void ShowGameOver (SBGameOverInformation gameOverInfo)
	{
		// The game-over view receives the info as its argument. The camera is told an interrupt
		// menu is showing, and each game-over action below pairs with a matching hide or
		// transition.
		PushViewController<SBNavigationGameOverViewController>(false, gameOverInfo);
		mainCameraController.WillShowGameplayInterruptMenu();
	}

	// gameover view controller taps
	
	public override void GameOverMenuTappedRetry ()
	{
		// restart gameplay with same startup conditinos
		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		// Like the other game-over and pause actions, retry first pops the whole stack with a
		// one-second destroy delay, then hands control to the game instance.
		gameInstance.PlayerTappedRetry();
		mainCameraController.WillHideGameplayInterruptMenu();
	}
	
	public override void GameOverTappedMainMenu ()
	{
		// return to main menu
		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		gameInstance.PlayerTappedMainMenu();
		
		// The tap is reported first, then the gameplay-to-menu transition starts.
		gameInstance.EndGameplayAndTransitionToMainMenu();
	}
	
	public override void GameOverTappedRestartGalaxyLocation ()
	{
		// return to main menu - uses last gameplay state info
		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		gameInstance.PlayerTappedRetryGalaxyLocation();
		gameInstance.EndAndRestartGameplayWithTransition();
	}
	
	#endregion	
	
	#region PAUSE MENU

	public void ShowPauseMenu (bool levelGameplayHasBegun)
	{
		// if we're already showing a pause menu, ignore this
		if (mainNavController != null && mainNavController.CurrentViewController != null && mainNavController.CurrentViewController.GetType().IsSubclassOf(typeof(SBNavigationGameplayInterruptBaseViewController)))
        {
            Debug.Log("Ignoring ShowPauseMenu, either null somewhere or current view controller is gameplay interrupt");
			return;
		}
		
		if (quickPlayModeController == null)
		{
			// In normal play any existing views are destroyed at once, so the pause menu becomes
			// the only view.
			if (NumberOfViewControllersInStack() > 0)
			{
				// forces off current before transitioning in
				mainNavController.PopAllAndDestroyImmediately();
			}
			
			// Before level gameplay has begun, the pause menu gets a callback that stops the level
			// transition and returns to the main menu.
			if (levelGameplayHasBegun)
			{
				PushViewController<SBNavigationPauseMenuViewController>();
			}
			else
			{
				System.Action callback = gameInstance.StopCurrentLevelTransitionAndReturnToMainMenu;
				PushViewController<SBNavigationPauseMenuViewController>(false, callback);
			}
			
			mainCameraController.WillShowGameplayInterruptMenu();
		}
		else
		{
			// During quick play, the quick-play pause view is pushed over the existing views with
			// the quick-play controller, and the camera is not notified.
			SBNavigationQuickPlayPauseViewController pauseController =	PushViewController<SBNavigationQuickPlayPauseViewController>(false, quickPlayModeController);
			quickPlayModeController.WillShowPauseViewController(pauseController);
		}
		
		// pause gameplay
		if (!SBGameInstanceController.MultipleInstancesAreRunning)
		{
			SFDebug.Assert(SFTimeController.SharedInstance.Paused == false, "tapped pause but already paused?");
			SFTimeController.SharedInstance.SwitchPaused(true);	
		}

	}
	
	public override void PauseMenuTappedContinue ()
	{
		// unpause gameplay
		if (!SBGameInstanceController.MultipleInstancesAreRunning)
		{
			SFDebug.Assert(SFTimeController.SharedInstance.Paused == true, "tapped continue but not paused?");
			SFTimeController.SharedInstance.SwitchPaused(true);
		}

		if (quickPlayModeController != null)
		{
			// During quick play, the current view is passed back only if it is the quick-play
			// pause view. Any other view only logs a warning and the stack is left as is.
			if (mainNavController.CurrentViewController.GetType() == typeof(SBNavigationQuickPlayPauseViewController))
			{
				quickPlayModeController.WillHidePauseViewController((SBNavigationQuickPlayPauseViewController)mainNavController.CurrentViewController);
			}
			else
			{
				Debug.LogWarning("this.mainNavController.CurrentViewController isn't quick play, is " + mainNavController.CurrentViewController);
			}
		}
		else
		{
			// Outside quick play, the whole stack is popped with a one-second destroy delay.
			mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		}
        
		mainCameraController.WillHideGameplayInterruptMenu();
	}
	
	public override void PauseMenuTappedMainMenu ()
	{
		if (!SBGameInstanceController.MultipleInstancesAreRunning)
		{
			SFDebug.Assert(SFTimeController.SharedInstance.Paused == true, "tapped pause screen main menu but not paused?");
			SFTimeController.SharedInstance.SwitchPaused(true);
		}

		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		gameInstance.EndGameplayAndTransitionToMainMenu();
	}

	public override void PauseMenuTappedRetrySystem ()
	{
		if (!SBGameInstanceController.MultipleInstancesAreRunning)
		{
			SFDebug.Assert(SFTimeController.SharedInstance.Paused == true, "tapped pause screen main menu but not paused?");
			SFTimeController.SharedInstance.SwitchPaused(true);
		}
		
		// return to main menu - uses last gameplay state info
		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		gameInstance.EndAndRestartGameplayWithTransition();
	}

	#endregion
	
	#region REWARD info
	
	public void ShowLevelSetCompleteInfo (SBLevelSetGameplayStateModel gameplayStateModel, SBStatLevelSetLocationEndEvent levelSetTotalStats)
	{
		// AnimateUICameraOnly is cleared before the reward screen is pushed.
		SetAnimateUICameraOnly(false);
		
		// set game is completed for final galaxy boss levelset items
		if (gameInstance.GameplayController.CurrentContext != null 
			&& gameInstance.GameplayController.CurrentContext.IsBossBattle() 
			&& gameInstance.GameplayController.CurrentContext.GameAreaController.BossControllers[0].BossModel.IsAGalaxyBoss)
		{
			levelSetTotalStats.IsGalaxyBossLevel = true;	
		}
		else
		{
			Debug.LogWarning("this.gameInstance.GameplayController.CurrentContext is null: " + gameInstance.GameplayController.CurrentContext);
		}
		
		PushViewController(SBNavigationViewControllerType.LevelSetComplete, false, levelSetTotalStats);
	}
	
	public override void LevelSetCompleteTappedMainMenu ()
	{
        mainNavController.PopAllAndDestroyAfterDelay(1.0f);
		gameInstance.GameplayController.LevelSetCompleteMenuDone();
	}
	
	public override void LevelSetCompleteTappedGameCompletion ()
	{
		mainNavController.PopAllAndDestroyAfterDelay(1.0f);
        gameInstance.GameplayController.LevelSetCompleteGameCompletionDone();
    }
	
	#endregion
	
	#region MULTIPLAYER
	
	public void BeginNewAutoConnectMultiplayerSession (SFMultiplayerConnectionType connectionType, SFMultiplayerModeType connectionMode, int autoConnectNumPlayers)
	{
		// Starts looking for players. SwitchPaused is called only if time is currently paused,
		// then the stack is popped after a 0.1-second delay.
		gameInstance.MultiplayerController.BeginLookingAsModeForNumberOfPlayers(connectionType, connectionMode, autoConnectNumPlayers);

		// hide the menu
		if (SFTimeController.SharedInstance.Paused)
		{
			SFTimeController.SharedInstance.SwitchPaused(true);
		}
		mainNavController.PopAllAndDestroyAfterDelay(0.1f);		
	}
	#endregion
	
	#endregion
	
	
	#region Navigation Flow Events

	/// <summary>
	/// False during quick play and true in MainNavigation. Otherwise it is true only when the root
	/// is the level-set-complete view and either the last appearance was a pop or more than one
	/// view is stacked. For example, a first push of that root alone gives false; pushing a second
	/// view gives 2 views and true; popping back to the root gives true through the pop flag.
	/// </summary>
	public bool ShipShouldFollowNavigation ()
	{
		// don't follow navigation whild in a quick play transition out
		if (quickPlayModeController != null)
		{
			return false;
		}
		
		return (GameState == SBMainGameState.MainNavigation || 
				(RootViewControllerIsType<SBNavigationLevelSetCompleteViewController>() 
			     && (lastAppearingViewControllerWasPopped || mainNavController.NumberOfViewsInStack > 1)));
	}
	
	public Vector3 ShipNavigationPosition ()
	{	
		// Example on a phone with the instance at the origin: (0, -2.9, -3.1) + (0, 0, 0) = (0,
		// -2.9, -3.1).
		return MenuShipNavigationOffset() + gameInstance.NavigationGameInstanceOffset();
	}
	
	public Quaternion ShipNavigationRotation ()
	{
		// A fixed pitch about x only; 341.429 degrees equals -18.571 degrees.
		return Quaternion.Euler(341.429f, 0.0f, 0.0f);
	}
		
    /// <summary>
    /// Set on each appearance; UpdateShipMenuNavEffect aims the ship only once this is non-null.
    /// </summary>
    private SBNavigationViewController currentAppearingNavViewController;
    /// <summary>
    /// True when the latest appearance came from a pop. ShipShouldFollowNavigation reads it, and
    /// GameStateChanged resets it.
    /// </summary>
    private bool lastAppearingViewControllerWasPopped;
    
    public override void NavigationViewControllerWillAppear (SBNavigationViewController navViewController, bool pushed, bool animated)
    {		
        currentAppearingNavViewController = navViewController;
        // Recorded before the ShipShouldFollowNavigation check below, so this appearance already
        // counts.
        lastAppearingViewControllerWasPopped = !pushed;
        
        if (animated && gameInstanceContext != null && gameInstance != null && ShipShouldFollowNavigation())
		{
			// final result for the ship
			Vector3 preferredShipPosition = navViewController.transform.position
					                    	+ (navViewController.transform.forward * MenuShipNavigationOffset().z)
					                    	+ (navViewController.transform.up * MenuShipNavigationOffset().y);

            // Example: a view transition of 0.5 seconds gives a 1-second move. The tilt takes 0.5
            // seconds out, and ShipTiltTweenDidFinish reuses that for the return, so the tilt
            // round trip matches the move.
            float duration = navViewController.TransitionAnimationDuration * 2.0f;

            // A pushed view tilts the ship to -30 degrees on z; a popped view tilts it to +30.
            float tiltDegs = 30.0f;
            if (pushed)
            {
                tiltDegs *= -1.0f;
            }

            float delay = 0.0f;

            TweenParms posParms = new TweenParms();
            
            // The target is the view's position moved by the offset's z along its forward axis and
            // by its y along its up axis. On a phone that is -3.1 along forward and -2.9 along up,
            // behind and below the view.
            posParms.Prop("position", preferredShipPosition);
            posParms.Ease(EaseType.EaseOutCubic);
            posParms.Delay(delay);
            // The position tween uses HOTween's time-scale-independent update. The tilt's
            // SetUpdate(Normal, true) likewise makes DOTween ignore Time.timeScale, so both run
            // while time is paused.
            posParms.UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate);
            HOTween.To(gameInstanceContext.PlayerPaddleController.transform, duration, posParms);

			// Tilts out over half the move duration. Each update feeds DidUpdateOfPaddleTiltUp,
			// and completion starts the tilt back in ShipTiltTweenDidFinish.
			Tween thisTween = DOTween.To(() => gameInstanceContext.PlayerPaddleController.SpaceShipController.LevelTransitioningTiltDegrees,
			          x => gameInstanceContext.PlayerPaddleController.SpaceShipController.LevelTransitioningTiltDegrees = x,
			          new Vector3(0.0f, 0.0f, tiltDegs), duration / 2.0f);
			thisTween.SetEase(Ease.InOutSine).
                                SetDelay(delay).OnComplete(()=>{ShipTiltTweenDidFinish(thisTween);}).
								OnUpdate(()=>{DidUpdateOfPaddleTiltUp(thisTween);}).SetUpdate(DG.Tweening.UpdateType.Normal, true);
        }
    }


	void ShipTiltTweenDidFinish (Tween tweenFinished)
    {                
		// Tilts back to zero over the same duration as the finished tilt-out, with the same ease
		// and time-scale independence.
		Tween tiltDownTween = DOTween.To(() => gameInstanceContext.PlayerPaddleController.SpaceShipController.LevelTransitioningTiltDegrees,
		     x => gameInstanceContext.PlayerPaddleController.SpaceShipController.LevelTransitioningTiltDegrees = x,
		      Vector3.zero, tweenFinished.Duration());
		tiltDownTween.SetEase(Ease.InOutSine).
			OnComplete(()=>{DidFinishPaddleTilt();}).
			OnUpdate(()=>{DidUpdateOfPaddleTiltDown(tiltDownTween);}).SetUpdate(DG.Tweening.UpdateType.Normal, true);
    }
	
	void DidUpdateOfPaddleTiltUp (Tween tween)
	{
		// index particles along x rotation - we have to start around the middle
		float currentTilt = tween.Elapsed() / tween.Duration();
		gameInstanceContext.PlayerPaddleController.SetPlasmaTrailIdleUpToPecentage(currentTilt);
	}
	
	void DidUpdateOfPaddleTiltDown (Tween tween)
	{
		// index particles along x rotation - we have to start around the middle
		float currentTilt = 1.0f - (tween.Elapsed() / tween.Duration());
		
		gameInstanceContext.PlayerPaddleController.SetPlasmaTrailIdleUpToPecentage(currentTilt);
	}
	
	void DidFinishPaddleTilt ()
	{
		// Forces the trail to exactly 0, since the last update callback can stop short of the end.
		gameInstanceContext.PlayerPaddleController.SetPlasmaTrailIdleUpToPecentage(0.0f);
	}
	
	public void UpdateShipMenuNavEffect ()
	{		
		if (currentAppearingNavViewController != null && gameInstanceContext != null && !gameInstance.IsTransitioningBetweenStates)
		{
			// Aims the ship at a point 18.3 units above the navigation pivot along the navigation
			// object's up axis, with that axis as the ship's up. Skipped before any view has
			// appeared and while the game instance is between states.
			gameInstanceContext.PlayerPaddleController.transform.LookAt(mainNavController.NavigationPivotPosition() + (mainNavController.transform.up * 18.3f), mainNavController.transform.up);
		}
	}
	
	#endregion
	
	#region Event delegate
	
	/// <summary>
	/// Input delegate callbacks: position and key events are accepted and ignored.
	/// </summary>
	public void PositionInputActive (SFInputPositionArray inputPosArray)
	{
	}
	
	public void KeyboardInputActive (KeyCode keyCode)
	{
        // it seems best for now not to navigate via keyboard on Mac
    }
    
    public void KeyboardInputEnded (KeyCode keyCode)
    {
       
    }
    
	#endregion	
}
