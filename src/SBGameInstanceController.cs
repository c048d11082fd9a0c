/*
 * Runs one game instance. It owns the gameplay, navigation and multiplayer controllers and a
 * lazily created context, passes the frame callbacks to them, and routes input to whichever side
 * is active. Animated switches between main navigation and gameplay go through a warp skybox
 * transition. An End… method records the target in transitionToGameState and starts the warp. The
 * warp controller then calls back at the switch point, the load point and the end, where old
 * content is cleared, gameplay or the menu is built, and the target is reset to None. Galaxy map
 * callbacks hide, show and lock content and turn a chosen destination into a warp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements both transition delegate interfaces; BeginWarpTransition passes this object to the
/// warp controller as the receiver of its callbacks.
/// </summary>
public class SBGameInstanceController : SFSystemObject, SBWarpGalaxyMapTransitionControllerDelegate, SBWarpSkyboxTransitionDelegate
{
	/// <summary>
	/// Static count of constructed instances; the shown code increments it but never decrements it.
	/// It sets GameInstanceId and decides whether gameplay and navigation get a per-instance
	/// spatial offset.
	/// </summary>
	static int totalGameInstancesCreated;
	/// <summary>
	/// Level set state that the next warp into gameplay will load. It is set by the direct
	/// BeginGameplay path, EndNavigationAndTransitionToGameplay,
	/// EndGameplayAndWarpToNewGameplayWithTransition and ShouldWarpToLocationInfo. It is read at
	/// the load point, for load units and for the credits skip button.
	/// </summary>
	SBLevelSetGameplayStateModel LevelSetGameplayTransitionToState;
	
	/// <summary>
	/// The constructor doesn't assign CameraController; SetMainCameraController must be called
	/// before any Begin or transition method that dereferences it.
	/// </summary>
	public SBGameInstanceController(SBMainCameraController mainCam)
	{
		// A null camera is only logged, not rejected, so navigation is built with a null camera.
		if(mainCam == null)
		{
			SFDebug.LogWarning("mainCam is null, nav will get null main cam...");
		}
		
		// Incrementing before assigning makes the first instance's id 1, the second 2, and so on;
		// the assert fires for any instance after the first.
		totalGameInstancesCreated++;
		SFDebug.Assert(totalGameInstancesCreated == 1, "More than one instance created!!!");
		
		GameInstanceId = totalGameInstancesCreated;
		// The context is created before the controllers, so GameInstanceContext is already set
		// when they receive this instance.
		LoadContext();
		
		//contorllers
		GameplayController = new SBGameplayController(this);
		NavigationController = new SBMainNavigationController(this, mainCam);
		
		MultiplayerController = new SBMultiplayerController(this);
	}
	
	//properties
	public SBMainGameState GameState{get; private set;}
	/// <summary>
	/// SBMainGameState.None means no warp is in progress; each End… method asserts this before
	/// starting a new one.
	/// </summary>
	public SBMainGameState transitionToGameState{get; private set;}
	public bool IsTransitioningBetweenStates
	{
		get
		{
			// The flag stays true from the start of a warp until WarpTransitionWillEnd resets the
			// target to None.
			return transitionToGameState != SBMainGameState.None;
		}
	}
	
	//controllers
	public SBGameplayController GameplayController{get; private set;}
	public SBMainNavigationController NavigationController{get; private set;}
	public SBMultiplayerController MultiplayerController{get; private set;}
	
	//context
	public SBGameInstanceContext GameInstanceContext{get; private set;}
	public SBMainCameraController CameraController{get; private set;}
	
	public int GameInstanceId{get; private set;}
	
	//helpers
	public static bool MultipleInstancesAreRunning
	{
		get
		{
			// True only after the constructor has run more than once.
			return totalGameInstancesCreated > 1;
		}
	}
	
	#region update
	
	/// <summary>
	/// Gameplay updates before navigation, then multiplayer, then the ReplayKit check.
	/// </summary>
	public void Update()
	{
		GameplayController.Update();
		NavigationController.Update();
		
		MultiplayerController.Update();
		
		UpdateReplayKitLogic();
	}
	
	public void FixedUpdate()
	{
		GameplayController.FixedUpdate();
	}
	
	public void LateUpdate()
	{
		GameplayController.LateUpdate();
		NavigationController.LateUpdate();
	}
	
	/// <summary>
	/// Polls the ReplayKit manager for a pending live button press or an error. It does nothing
	/// during a warp or galaxy map. In gameplay it shows recording options, except on a completed
	/// last level whose level set complete view hasn't finished animating in. In navigation it
	/// pushes the record view once.
	/// </summary>
	public void UpdateReplayKitLogic()
	{
		if(Vellelix.iOS.ReplayKitManager.SharedInstance.liveButtonPressPendingResponse || Vellelix.iOS.ReplayKitManager.SharedInstance.ErrorOccured())
		{
			if(transitionToGameState != SBMainGameState.None || SBWarpGalaxyMapTransitionController.PlayerIsTransitioningOrInGalaxyMapMode())
			{
				//do nothing
			}
			else if(GameState == SBMainGameState.Gameplay)
			{
				// The level set complete screen counts only after its animation in has finished;
				// until then the branches below decide.
				if((NavigationController.RootViewControllerIsType<SBNavigationLevelSetCompleteViewController>() && NavigationController.RootViewControllerIfOfType<SBNavigationLevelSetCompleteViewController>().HasFinishedAnimatingIn()))
				{
					GameplayController.ShouldShowRecordingOptionsView();
				}
				else if(GameplayController.CurrentContext != null && GameplayController.CurrentContext.LevelHasBeenCompleted && GameplayController.CurrentContext.LevelIndex + 1 == GameplayController.CurrentContext.TotalNumberOfLevelsInSet)
				{
					//it's the last level, and we're complete. wait for SBNavigationLevelSetCompleteViewController, everything else handled in SBGameplayViewController
				}
				else
				{
					// Example: LevelIndex 2 of 5 completed gives 3 != 5, so the options show at
					// once; LevelIndex 4 gives 5 == 5, so the branch above waits instead.
					GameplayController.ShouldShowRecordingOptionsView();
				}
			}
			else if(GameState == SBMainGameState.MainNavigation && NavigationController.NumberOfViewControllersInStack() > 0 && !NavigationController.CurrentViewControllerIsType<SBNavigationReplayKitVideoRecordViewController>())
			{
				// The view is pushed only when the stack isn't empty and the record view isn't
				// already current, so repeated polls don't stack duplicates.
				NavigationController.PushViewController<SBNavigationReplayKitVideoRecordViewController>();
			}
			// The pending press is reset whenever the outer condition held, so a press made during
			// a transition is dropped rather than deferred.
			Vellelix.iOS.ReplayKitManager.SharedInstance.ResetLiveButtonPendingResponse();
		}
	}
	#endregion
	
	#region functionality
	public void SetMainCameraController(SBMainCameraController camController)
	{
		CameraController = camController;
	}

	/// <summary>
	/// Toggles rendering of the main camera, the UI camera and the UI light together; enabling only
	/// logs a warning besides re-enabling them.
	/// </summary>
	public void SetHasGameControllerFocus(bool hasFocus)
	{
		CameraController.GetComponent<Camera>().enabled = hasFocus;
		CameraController.UICameraController.GetComponent<Camera>().enabled = hasFocus;
		CameraController.UICameraController.uiDirectionalLight.enabled = hasFocus;
		
		if(hasFocus)
		{
			SFDebug.LogWarning("SetHasGameControllerFocus, this logic was disabled...");
		}
	}
	#endregion
	
	#region beginning calls
	/// <summary>
	/// With an intro controller present, the intro takes the camera and the menu background starts.
	/// Without one, the assert fires and navigation begins directly.
	/// </summary>
	public void BeginIntro()
	{
		if(SBIntroController.SharedInstance != null)
		{
			LoadContext();
			SBIntroController.SharedInstance.gameInstance = this;
			SBIntroController.SharedInstance.BeginWithCameraController(CameraController);
			
			CameraController.BeginBackgroundVisualsForMainMenu();
		}
		else
		{
			SFDebug.Assert(false, "SBIntroController.SharedInstance is null!");
			BeginNavigation();
		}
	}
	
	/// <summary>
	/// Both arguments null means a direct start. A non-null loadingContext comes from the warp load
	/// point, and the skybox is then left to the warp rather than set here.
	/// </summary>
	public void BeginGameplay(SBLevelSetGameplayStateModel levelSetGamepalyState = null, SBLoadingContext loadingContext = null)
	{
		// Gameplay forces the menu button to navigate back and keeps the screen awake;
		// BeginNavigation reverses both.
		SFTouchPadInputController.SetForceMenuButtonToStayNavigateBack(true);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		GameState = SBMainGameState.Gameplay;
		
		SFDebug.Assert(CameraController != null, "game inst null main camera");
		
		SBGalaxyLocationVisualAssetModel skyboxVisualData;
		// On a direct start, the state comes from the data model and is stored so a later
		// EndAndRestartGameplayWithTransition has a target. The player paddle is placed at the
		// start level's spawn pose.
		if(levelSetGamepalyState == null)
		{
			levelSetGamepalyState = SBDataModelController.SharedInstance.LevelSetDataForGameplayDirect();
			LevelSetGameplayTransitionToState = levelSetGamepalyState;
			levelSetGamepalyState.LevelSetModel.Validate();
			
			SFPositionRotation spawnPosRot = SBGameplayLevelStaticTransitionController.StartingPositionRotationForLevel(levelSetGamepalyState.LevelSetModel, levelSetGamepalyState.StartLevel);
			LoadContext().PlayerPaddleController.transform.position = spawnPosRot.Position;
			LoadContext().PlayerPaddleController.transform.rotation = spawnPosRot.Rotation;
		}
		
		// A menu quick play reuses the skybox already in use when one exists; otherwise the asset
		// for the state's skybox type is fetched.
		if(levelSetGamepalyState.IsMenuQuickPlay && GameplayController.CurrentSkyboxVisualData() != null)
		{
			skyboxVisualData = GameplayController.CurrentSkyboxVisualData();
			Log("Using prior skybox visual data");
		}
		else
		{
			skyboxVisualData = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(levelSetGamepalyState.SkyboxType, true);
			Log("Using new skybox visual data for skybox " + levelSetGamepalyState.SkyboxType);
		}
		
		// The skybox material is swapped in only for a non-quick-play start outside a warp; a warp
		// supplies a loadingContext.
		if(levelSetGamepalyState.IsMenuQuickPlay == false && loadingContext == null)
		{
			skyboxVisualData.PerformHueSatAdjustmentOnFullResSkyboxIfNeeded();
			RenderSettings.skybox = skyboxVisualData.SkyboxMaterial;
		}
		
		if(totalGameInstancesCreated > 1)
		{
			// Example: GameInstanceId 2 gives normalizedId 1 and shifts every level by (10, 3, 0);
			// the rotation is identity. With one instance the levels are not shifted.
			int normalizedId = GameInstanceId - 1;
			Vector3 gameplayOffset = Vector3.zero;
			Quaternion offsetRotation = Quaternion.identity;
			gameplayOffset = new Vector3(normalizedId * 10.0f, normalizedId * 3.0f, 0.0f);
			offsetRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			levelSetGamepalyState.LevelSetModel.ShiftAllLevelsByPositionAndRotation(gameplayOffset, offsetRotation);
		}
		
		GameplayController.BeginNewGameplaySession(CameraController, LoadContext(), levelSetGamepalyState, loadingContext, skyboxVisualData);
		// Gameplay lighting is set up here only outside a quick play and when the gameplay
		// controller reports it isn't already in a gameplay location.
		if(levelSetGamepalyState.IsMenuQuickPlay == false && GameplayController.IsActivelyInGameplayLocation() == false)
		{
			CameraController.WorldLightingContorller.SetupLightingForGameState(SBMainGameState.Gameplay, skyboxVisualData);
		}
		
		if(levelSetGamepalyState.IsMenuQuickPlay == false || GameState == SBMainGameState.MainNavigation)
		{
			CameraController.WillBeginGameplayWithVisualData(skyboxVisualData);
		}
		
		// The navigation controller animates only the UI camera during gameplay and is told the
		// new state; BeginNavigation turns the UI-only flag back off.
		NavigationController.SetAnimateUICameraOnly(true);
		NavigationController.GameStateChanged(GameState);
		
		if(loadingContext == null)
		{
			CameraController.BeginBackgroundVisuals();
		}
		
		// Saving is conservative for the length of gameplay and switched back in BeginNavigation.
		SBDataSaveController.SharedInstance.SetSaveConservatively(true);
		
	}//end method
	
	/// <summary>
	/// Reverses the gameplay settings and starts navigation with the shared context.
	/// </summary>
	public void BeginNavigation()
	{
		SFTouchPadInputController.SetForceMenuButtonToStayNavigateBack(false);
		
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		
		SBDataSaveController.SharedInstance.SetSaveConservatively(false);
		
		GameState = SBMainGameState.MainNavigation;
		
		// The world lighting rotation and the main menu skybox material and rotation are reset
		// only when not in a gameplay location; the same check guards the lighting setup below.
		if(GameplayController.IsActivelyInGameplayLocation() == false)
		{
			CameraController.WorldLightingContorller.SetWorldLightingRotation(Quaternion.identity);
			
			RenderSettings.skybox = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu(), true).SkyboxMaterial;
			SBMainCameraController.SetSkyboxToRotation(RenderSettings.skybox, SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu(), true).skyboxRotation);
			CameraController.BeginBackgroundVisualsForMainMenu();
		}
		
		SFDebug.Assert(CameraController != null, "game inst null main camera");
		
		NavigationController.BeginNavigation(CameraController, LoadContext());
		
		if(GameplayController.IsActivelyInGameplayLocation() == false)
		{
			CameraController.WorldLightingContorller.SetupLightingForGameState(SBMainGameState.MainNavigation, null);
		}
		
		NavigationController.GameStateChanged(GameState);
		
		NavigationController.SetAnimateUICameraOnly(false);
		
	}
	
	#endregion
	
	public Vector3 NavigationGameInstanceOffset()
	{
		// Example: GameInstanceId 3 of several gives (80, 0, 0); a single instance gets no offset.
		Vector3 value = totalGameInstancesCreated == 1 ? Vector3.zero : new Vector3(40 * (GameInstanceId - 1), 0.0f, 0.0f);
		return value;
	}
	
	//restarting at same level functions
	public void PlayerTappedRetry()//levelset complete restart current
	{
		GameplayController.RestartCurrentLevel();
	}
	
	public void PlayerTappedMainMenu()//levelset complete return to main menu
	{
		GameplayController.PrepareShipToReturnToMenu();
	}
	
	public void PlayerTappedRetryGalaxyLocation()
	{
		GameplayController.PrepareShipToRetryGalaxyLocation();
	}
	
	public void PlayerTappedNewGalaxyLocationFromGameOver()
	{
		GameplayController.PrepareShipToTryDifferentGalaxyLocation();
	}
	
	#region switch between main navigatioon and gameplay with transition
	
	/// <summary>
	/// Stops gameplay, puts every paddle into the between-states state and warps to the main menu
	/// skybox at the origin with identity rotation.
	/// </summary>
	public void EndGameplayAndTransitionToMainMenu()//main menu now starts at 0
	{
		SFDebug.Assert(transitionToGameState == SBMainGameState.None, "transition to state at start isn't none");
		
		transitionToGameState = SBMainGameState.MainNavigation;
		
		GameplayController.StopGameplay();
		GameInstanceContext.SetAllPaddlesToState(SBPaddleState.MovingBetweenGameStatesActive);
		BeginWarpTransition(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu(), Quaternion.identity, Vector3.zero);
		
	}
	
	/// <summary>
	/// Restarts the stored level set through a warp. StartupState is cleared, and the warp ends at
	/// the level set's entry pose within the current skybox.
	/// </summary>
	public void EndAndRestartGameplayWithTransition()
	{
		SFDebug.Assert(transitionToGameState == SBMainGameState.None, "transition to state at start isn't none");
		SFDebug.Assert(LevelSetGameplayTransitionToState != null, "null LevelSetGameplayTransitionToState");
		
		transitionToGameState = SBMainGameState.Gameplay;
		
		GameplayController.StopGameplay();
		LevelSetGameplayTransitionToState.StartupState = null;
		GameInstanceContext.SetAllPaddlesToState(SBPaddleState.MovingBetweenGameStatesActive);
		BeginWarpTransition(SBObjectCache.SharedInstance.CurrentSkyboxType, LevelSetGameplayTransitionToState.LevelSetModel.EntryRotation, LevelSetGameplayTransitionToState.LevelSetModel.EntryPosition);
	}
	
	/// <summary>
	/// Unlike the two methods above, this one doesn't call StopGameplay itself. It stores the given
	/// state as the warp target.
	/// </summary>
	public void EndGameplayAndWarpToNewGameplayWithTransition(SBLevelSetGameplayStateModel levelSetGameplayState)//used for eedge case where you're in gameplay and complete a galaxylocation
	{
		SFDebug.Assert(transitionToGameState == SBMainGameState.None, "transition to state at start isn't none");
		
		transitionToGameState = SBMainGameState.Gameplay;
		LevelSetGameplayTransitionToState = levelSetGameplayState;
		
		GameInstanceContext.SetAllPaddlesToState(SBPaddleState.MovingBetweenGameStatesActive);
		
		BeginWarpTransition(levelSetGameplayState.LevelSetModel.SkyboxType, levelSetGameplayState.LevelSetModel.EntryRotation, levelSetGameplayState.LevelSetModel.EntryPosition);
	}
	
	/// <summary>
	/// The warp ends at the level set's entry pose. If the state has a StartupState, it ends
	/// instead at the spawn pose of that startup level, after the startup state is validated.
	/// </summary>
	public void EndNavigationAndTransitionToGameplay(SBLevelSetGameplayStateModel levelSetGameplayState)
	{
		
		SFDebug.Assert(transitionToGameState == SBMainGameState.None, "transition to state at start isn't none");
		
		transitionToGameState = SBMainGameState.Gameplay;
		LevelSetGameplayTransitionToState = levelSetGameplayState;
		
		GameInstanceContext.SetAllPaddlesToState(SBPaddleState.MovingBetweenGameStatesActive);
		
		Quaternion endRotation = levelSetGameplayState.LevelSetModel.EntryRotation;
		Vector3 endPosition = levelSetGameplayState.LevelSetModel.EntryPosition;
		if(levelSetGameplayState.StartupState != null)
		{
			levelSetGameplayState.ValidateStartupState();
			
			SFPositionRotation spawnPosRot = SBGameplayLevelStaticTransitionController.StartingPositionRotationForLevel(levelSetGameplayState.LevelSetModel, levelSetGameplayState.StartupState.StartLevel);
			endPosition = spawnPosRot.Position;
			endRotation = spawnPosRot.Rotation;
		}
		
		BeginWarpTransition(levelSetGameplayState.SkyboxType, endRotation, endPosition);
	}
	
	/// <summary>
	/// The warp runs from the current skybox's visual asset to the target's. It is given the
	/// camera, the context, the end pose, this delegate, and both the target and current game
	/// states.
	/// </summary>
	void BeginWarpTransition(SBSkyboxType transitionToSkyboxType, Quaternion endRotation, Vector3 endPosition)
	{
		// The gameplay controller is warned before the new warp controller is taken from the
		// object cache.
		GameplayController.WillBeginSkyboxWarpTransition();
		
		SBWarpSkyboxTransitionController warpTransitionController = SBObjectCache.SharedInstance.NewWarpTransitionController();
		
		SBGalaxyLocationVisualAssetModel transitionFromVisualAssetModel = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.CurrentSkyboxType, false);
		SBGalaxyLocationVisualAssetModel transitionToVisualAssetModel = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(transitionToSkyboxType, true);
		
		
		warpTransitionController.BeginWarpTransition(CameraController, GameInstanceContext, 
			transitionFromVisualAssetModel, transitionToVisualAssetModel, 
			endPosition, endRotation, 
			this, transitionToGameState, GameState);
		
	}
	
	
	
	#region delegate
	public void WarpTransitionWillBegin(SBWarpSkyboxTransitionController warpTransitionController)
	{
		CameraController.WarpTransitionWillBegin(warpTransitionController);
	}
	
	
	
	public void WarpTransitionShouldFadeOutCurrentVisualsToPercentage(SBWarpSkyboxTransitionController warpTransitionController, float percentage)
	{
		CameraController.WarpTransitionShouldFadeOutCurrentVisualsToPercentage(warpTransitionController, percentage);
	}
	
	/// <summary>
	/// At the switch point, every paddle's damage look and state are reset and the world lighting
	/// rotation returns to identity. The outgoing content is then cleared: gameplay objects when
	/// leaving gameplay, otherwise navigation views.
	/// </summary>
	public void WarpTransitionReachedSwitchPoint(SBWarpSkyboxTransitionController warpTransitionController)
	{
		CameraController.WarpTransitionReachedSwitchPoint(warpTransitionController);
		
		foreach(SBPaddleController paddle in GameInstanceContext.AllPaddleControllers())
		{
			paddle.ColorizeForDamage(SBPaddleDamageType.None, 0.5f, 0.0f);
			paddle.SetToDamagedState(SBShipDamageState.Undamaged);
		}
		
		if(transitionToGameState == SBMainGameState.MainNavigation)
		{
			CameraController.WorldLightingContorller.SetupLightingForGameState(transitionToGameState, null);
		}
		CameraController.WorldLightingContorller.SetWorldLightingRotation(Quaternion.identity);
		
		if(transitionToGameState == SBMainGameState.Gameplay)
		{
			if(GameState == SBMainGameState.Gameplay)
			{
				GameplayController.ClearAllGameplayObjects();
			}
			else
			{
				NavigationController.ClearAllNavigationViews();
			}
		}
		else if(transitionToGameState == SBMainGameState.MainNavigation)
		{
			// When returning to the menu, paddles move to the between-levels state and the menu
			// background starts before the warp ends.
			GameplayController.ClearAllGameplayObjects();
			GameInstanceContext.SetAllPaddlesToState(SBPaddleState.MovingBetweenLevelsActive);
			CameraController.BeginBackgroundVisualsForMainMenu();
		}
	}
	
	/// <summary>
	/// Load units tell the warp how much loading it must wait for: zero for the menu, one per level
	/// for gameplay.
	/// </summary>
	public int WarpTransitionNumberOfLoadUnits(SBWarpSkyboxTransitionController warpTransitionController)
	{
		if(transitionToGameState == SBMainGameState.MainNavigation)
		{
			return 0;
		}
		else if(transitionToGameState == SBMainGameState.Gameplay && LevelSetGameplayTransitionToState != null)
		{
			return LevelSetGameplayTransitionToState.LevelSetModel.NumberOfLevels;
		}
		else
		{
			// Reached when the target is gameplay without a stored state, or when no transition is
			// pending; the error is logged and a fallback of 10 is returned.
			Debug.LogError("No LevelSetGameplayTransitionToState!");
			return 10;	
		}
		
		
	}
	
	/// <summary>
	/// Gives a start that skipped the warp the same music cue and credits skip check as the load
	/// point.
	/// </summary>
	public void StartupDidSkipDirectlyToGamelay()
	{
		SBMusicController.SharedInstance.WarpToGameplayTransitionWillEnd();
		CheckForAddingSkipToCamera();
	}
	
	/// <summary>
	/// Gameplay starts at the load point, inside the warp, with the stored state and the warp's
	/// loadingContext. The player is also credited with a completed warp.
	/// </summary>
	public void WarpTransitionReachedLoadPoint(SBWarpSkyboxTransitionController warpTransitionController, SBLoadingContext loadingContext)
	{
		if(transitionToGameState == SBMainGameState.Gameplay)
		{
			CameraController.WarpTransitionWillEnd(warpTransitionController);
			
			BeginGameplay(LevelSetGameplayTransitionToState, loadingContext);
			
			SBAchievementsManager.SharedInstance.PlayerCompletedWarp();
			
			CheckForAddingSkipToCamera();
			
		}
	}
	
	/// <summary>
	/// For gameplay, the background visuals and music start. For navigation, the menu is preloaded
	/// and the camera placed 150 units back along z from the navigation start. Paddles are set
	/// relative to the camera, and both animate in over 3 seconds.
	/// </summary>
	public void WarpTransitionWillEnd(SBWarpSkyboxTransitionController warpTransitionController)
	{
		if(transitionToGameState == SBMainGameState.Gameplay)
		{
			CameraController.BeginBackgroundVisuals();
			
			SBMusicController.SharedInstance.WarpToGameplayTransitionWillEnd(LevelSetGameplayTransitionToState);
		}
		else
		{
			//spline to new position
			CameraController.WarpTransitionWillEnd(warpTransitionController);
			
			NavigationController.PreloadMainMenu();
			
			CameraController.transform.localPosition = NavigationController.CameraStartPosition() + new Vector3(0.0f, 0.0f, -150.0f);
			foreach(SBPaddleController paddle in GameInstanceContext.AllPaddleControllers())
			{
				paddle.transform.localPosition = CameraController.transform.localPosition + NavigationController.ShipNavigationPosition();
			}
			NavigationController.TransitionInPaddlesAndCamera(GameInstanceContext.AllPaddleControllers(), CameraController, 3.0f, false);
			
			SBMusicController.SharedInstance.WarpBackToNavigationTransitionWillEnd();
		}
		
		// Clearing the target here is what lets the next End… method pass its assert.
		transitionToGameState = SBMainGameState.None;
	}
	
	/// <summary>
	/// The skip button is added only when the stored target is the end game credits location.
	/// </summary>
	void CheckForAddingSkipToCamera()
	{
		if(this.LevelSetGameplayTransitionToState != null && 
			this.LevelSetGameplayTransitionToState.GalaxyLocationType == SBGalaxyLocationType.EndGameCredits)
		{
			CameraController.UICameraController.AddSkipButton(TappedCameraSkipButton, true, 3.0f);
		}
	}

	void TappedCameraSkipButton()
	{
		StopCurrentLevelTransitionAndReturnToMainMenu();
	}
	
	/// <summary>
	/// The callback swap means a tap made after the return is already scheduled only hides the
	/// button.
	/// </summary>
	void TappedCameraSkipButtonAfterWillEndAnyways()
	{
		CameraController.UICameraController.AnimateOutSkipButton();
	}

	/// <summary>
	/// For the credits, the skip button is repointed and the return to the main menu is scheduled 2
	/// seconds after the last object animation.
	/// </summary>
	public void LevelTransitionerWillFinishLastObjectAnimation()
	{
		if(LevelSetGameplayTransitionToState != null && LevelSetGameplayTransitionToState.GalaxyLocationType == SBGalaxyLocationType.EndGameCredits)
		{
			CameraController.UICameraController.SetSkipButtonCallBack(TappedCameraSkipButtonAfterWillEndAnyways);
			
			SBGameController.SharedInstance.StartCoroutine(co_DelayedStopCurrentLevelTransitionAndReturnToMainMenu(2.0f));
		}
	}
	
	IEnumerator co_DelayedStopCurrentLevelTransitionAndReturnToMainMenu(float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay);
		
		StopCurrentLevelTransitionAndReturnToMainMenu();
	}
	
	
	
	/// <summary>
	/// Unpauses first. During a level transition, it cancels the transition, restores the ship's
	/// tilt over 0.4 seconds, warps to the menu and hides the skip button. Otherwise it asks
	/// gameplay to go to the menu when the next level starts.
	/// </summary>
	public void StopCurrentLevelTransitionAndReturnToMainMenu()
	{
		if(SFTimeController.SharedInstance.Paused)
		{
			SFTimeController.SharedInstance.SwitchPaused();
		}
		if(GameplayController.levelTransitionIsActivelyOccuring)
		{
			GameplayController.CancelAndStopCurrentLevelTransition();
			GameInstanceContext.PlayerPaddleController.SpaceShipController.RestoreLevelTransitionTiltDegreesOverDuration(0.4f);
			EndGameplayAndTransitionToMainMenu();
			CameraController.UICameraController.AnimateOutSkipButton();
		}
		else
		{
			GameplayController.ForceToMainMenuOnLevelStart();
		}
	}
	
	
	
	
	
	/// <summary>
	/// The galaxy map handlers null-check each controller and the context before forwarding.
	/// </summary>
	public void OtherContentShouldDisableResponders(SBWarpGalaxyMapTransitionController transitioner)
	{
		if(NavigationController != null)
		{
			NavigationController.SetContentRespondersEnabled(false);
		} 
		
		if(GameplayController != null)
		{
			GameplayController.SetContentRespondersEnabled(false);
		}
	}
	
	
	public void OtherContentShouldHide(SBWarpGalaxyMapTransitionController transitioner)
	{
		if(NavigationController != null)
		{
			NavigationController.SetContentVisibility(false);
		} 
		
		if(GameplayController != null)
		{
			GameplayController.SetContentVisibility(false);
		} 
		
		if(GameInstanceContext != null)
		{
			GameInstanceContext.SetContentVisibility(false);
		}
	}
	
	
	
	public void OtherContentShouldBecomeVisible(SBWarpGalaxyMapTransitionController transitioner)
	{
		if(transitioner.WarpToInfo == null)
		{
			// With no WarpToInfo, the music returns to the menu only from navigation or an active
			// level set complete screen.
			if(GameState == SBMainGameState.MainNavigation || GameplayController.LevelSetCompleteIsActive())
			{
				SBMusicController.SharedInstance.GalaxyMapIsReturningToMainMenu();
			}
		}
		
		
		
		if(NavigationController != null)
		{
			NavigationController.SetContentVisibility(true);
		} 
		
		if(GameplayController != null)
		{
			GameplayController.SetContentVisibility(true);
		} 
		
		if(GameInstanceContext != null)
		{
			GameInstanceContext.SetContentVisibility(true);
		}
	}
	
	public void OtherContentShouldEnableResponders(SBWarpGalaxyMapTransitionController transitioner)
	{
		if(NavigationController != null)
		{
			NavigationController.SetContentRespondersEnabled(true);
		}
		
		if(GameplayController != null)
		{
			GameplayController.SetContentRespondersEnabled(true);
		}
	}
	
	/// <summary>
	/// Clears the temporary unlock of all locations, then either animates out the current menu view
	/// or tears gameplay down. Tearing down stops gameplay, unpauses and pops all navigation views.
	/// </summary>
	public void ShouldPrepareToWarpToLocationInfo(SBWarpToGalaxySystemInfoModel warpToInfo)
	{
		
		SBDataModelController.SharedInstance.temporarilyUnlockAllLocations = false;
		
		if(GameState == SBMainGameState.MainNavigation)
		{
			NavigationController.AnimateOutCurrentViewController(0.4f);
		}
		else
		{
			GameplayController.StopGameplay();
			
			if(SFTimeController.SharedInstance.Paused)
			{
				SFTimeController.SharedInstance.SwitchPaused();
			}
			
			NavigationController.PopAllAndDestroyAfterDelay();
			
			if(GameInstanceContext.PlayerPaddleController.IsDestroyed())
			{
				// A destroyed player paddle is rechecked after 0.7 seconds instead of being
				// restored at once.
				SBGameController.SharedInstance.StartCoroutine(co_DelayedCheckToRestorePaddle());
			}
		}
	}
	
	IEnumerator co_DelayedCheckToRestorePaddle()
	{
		yield return SFTimeController.WaitForSeconds(0.7f);
		
		// The recheck starts restoration only if the paddle is still destroyed at that moment.
		if(GameInstanceContext.PlayerPaddleController.IsDestroyed())
		{
			GameInstanceContext.PlayerPaddleController.BeginRestorationSequence(true);
		}
	}
	
	/// <summary>
	/// From navigation, a main menu target goes through EndGameplayAndTransitionToMainMenu and any
	/// other target into gameplay. From gameplay, the target state is stored first, and an active
	/// level set complete screen finishes its neutron absorb before the warp starts through the
	/// callback.
	/// </summary>
	public void ShouldWarpToLocationInfo(SBWarpToGalaxySystemInfoModel warpToInfo)
	{
		if(GameState == SBMainGameState.MainNavigation)
		{
			if(warpToInfo.SystemModel.SystemLocationType == SBGalaxyLocationType.MainMenu)
			{
				EndGameplayAndTransitionToMainMenu();
			}
			else
			{
				EndNavigationAndTransitionToGameplay(SBDataModelController.SharedInstance.LevelSetGameplayStateForWarpToInfo(warpToInfo, true));
			}
		}
		else
		{
			LevelSetGameplayTransitionToState = SBDataModelController.SharedInstance.LevelSetGameplayStateForWarpToInfo(warpToInfo, true);
			if(GameplayController.LevelSetCompleteIsActive())
			{
				GameplayController.BeginNeutronAbsorbAndFinishWithCallback(BeginWarpToNextGalaxyLocation);
			}
			else
			{
				BeginWarpToNextGalaxyLocation();
			}
		}
	}
	
	void BeginWarpToNextGalaxyLocation()
	{
		// Reads the state stored by ShouldWarpToLocationInfo; its WarpToInfo decides between the
		// menu and a new gameplay location.
		if(LevelSetGameplayTransitionToState.WarpToInfo.SystemModel.SystemLocationType == SBGalaxyLocationType.MainMenu)
		{
			EndGameplayAndTransitionToMainMenu();
		}
		else
		{
			EndGameplayAndWarpToNewGameplayWithTransition(LevelSetGameplayTransitionToState);
		}
	}
	
	/// <summary>
	/// Only gameplay can ask the galaxy map to wait before its transition begins; navigation
	/// returns no delay.
	/// </summary>
	public float DelayToBeginGalaxyMapTransition(SBWarpGalaxyMapTransitionController transitioner)
	{
		if(GameState == SBMainGameState.Gameplay)
		{
			return GameplayController.DelayToBeginGalaxyMapTransition(transitioner);
		}
		else
		{
			return 0.0f;
		}
	}
	
	#endregion delegate
	
	#endregion
	
	/// <summary>
	/// Creates the context from the main player model on first use and returns the same object
	/// afterwards, so repeated calls in BeginGameplay don't rebuild it.
	/// </summary>
	SBGameInstanceContext LoadContext()
	{
		if(GameInstanceContext == null)
		{
			GameInstanceContext = new SBGameInstanceContext(SBDataModelController.SharedInstance.MainPlayerModel());
		}
		
		return GameInstanceContext;
	}
	
	/// <summary>
	/// Every connected peer gets a paddle in the context, but gameplay is told about it only while
	/// GameState is Gameplay.
	/// </summary>
	public void DidConnectToPeerId(int peerId)
	{
		SBPaddleController spaceShip = GameInstanceContext.CreateNewPaddleWithOwnerId(null, peerId);
		
		if(GameState == SBMainGameState.Gameplay)
		{
			GameplayController.AddMultiplayerAddedPaddle(spaceShip, peerId);
		}
	}
	
	public void AllNetworkPlayersAreConnected()
	{
		SFDebug.Log("AllNetworkPlayersAreConnected unimplemented");
	}
	
	#region input
	/// <summary>
	/// The intro controller, when present, receives every position input as well as the active
	/// side.
	/// </summary>
	public void PositionInputActive(SFInputPositionArray inputPosArray)
	{
		if(SBIntroController.SharedInstance != null)
		{
			SBIntroController.SharedInstance.PositionInputActive(inputPosArray);
		}
		
		// Navigation gets input whenever it presents a view controller, even during gameplay, so
		// gameplay receives input only when navigation has none.
		if(GameState == SBMainGameState.MainNavigation || NavigationController.IsPresentingAViewController())//nav controller is first because in gameplay it can responde to tutorial input
		{
			NavigationController.PositionInputActive(inputPosArray);
		}
		else if(GameState == SBMainGameState.Gameplay)
		{
			GameplayController.PositionInputActive(inputPosArray);
		}
	}
	
	public void KeyboardInputActive(KeyCode keyCode)
	{
		if(GameState == SBMainGameState.MainNavigation || NavigationController.IsPresentingAViewController())//nav controller is first because in gameplay it can responde to tutorial input
		{
			NavigationController.KeyboardInputActive(keyCode);
		}
		else if(GameState == SBMainGameState.Gameplay)
		{
			GameplayController.KeyboardInputActive(keyCode);
		}
	}
	
	public void KeyboardInputEnded(KeyCode keyCode)
	{
		if(GameState == SBMainGameState.MainNavigation || NavigationController.IsPresentingAViewController())//nav controller is first because in gameplay it can responde to tutorial input
		{
			NavigationController.KeyboardInputEnded(keyCode);
		}
		else if(GameState == SBMainGameState.Gameplay)
		{
			GameplayController.KeyboardInputEnded(keyCode);
		}
	}
	
	#endregion
}
