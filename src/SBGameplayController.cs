/*
 * Runs one gameplay session over a level set: setup, then each level's path transition, play, and
 * completion or ship destruction, then the level-set-complete sequence. BeginNewGameplaySession
 * prepares player info, the HUD, stats and the starting level, precaches one gameplay context per
 * level, and starts a path transition. The transition controller has this object as its delegate,
 * and its callbacks hand the camera, HUD and paddles to the new game area. Update steps the
 * current context each frame, begins the level once it reports ready, and routes to
 * PlayerHasCompletedCurrentLevel or PlayerPaddleIsOutOfHealth. Touch, tilt, Leap Motion, touch pad
 * and keyboard input all end in ApplyMovementInput and the cannon and missile press handlers, and
 * keyboardInputModifier carries key and hand states into the next PositionInputActive call, which
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class SBGameplayController :  SBGameplayLevelTransitionDelegate
{
	private const float kPaddleTransitionToGameAreaDuration = 1f;

	/// <summary>
	/// Owning instance. It supplies the game state that Update checks, the camera, the navigation
	/// and multiplayer controllers, and the GameInstanceContext that holds the paddles and player
	/// model.
	/// </summary>
	private SBGameInstanceController gameInstance;

	private SBControlHUDController ControlHUDController;

	/// <summary>
	/// Created once in the constructor with this object as its delegate. It is stepped from Update,
	/// FixedUpdate and LateUpdate, and it receives the speed-up presses from PositionInputActive.
	/// </summary>
	private SBGameplayLevelStaticTransitionController levelTransitionController;

	/// <summary>
	/// Created lazily on the first Leap Motion update and then reused for every later update.
	/// </summary>
	private SBLeapMotionGameplayInterface leapGameplayInterface;

	/// <summary>
	/// Index into currentLevelSet.LevelModels and LevelPathTransitions. It is set from the startup
	/// state or to 0 at session start and is raised by one each time a non-last level is completed.
	/// </summary>
	private int currentLevelNum;

    /// <summary>
    /// Null until BeginNewGameplaySession runs; currentLevelSet and most save and analytics calls
    /// read from it.
    /// </summary>
    private SBLevelSetGameplayStateModel currentLevelSetGameplayState;

	private SBGalaxyLocationVisualAssetModel skyboxVisualData;

	/// <summary>
	/// Non-null only after the last level of a set is completed; LevelSetCompleteIsActive and the
	/// visibility and warp handlers test it.
	/// </summary>
	private SBGameAreaLevelSetCompleteController levelSetCompleteController;

	/// <summary>
	/// Replaced by a fresh event at the start of every level transition, then filled and reset when
	/// the level ends by completion or destruction.
	/// </summary>
	private SBStatLevelPlayDetailsEvent currentLevelPlayStats;

	/// <summary>
	/// Accumulates per-level stats across the whole set. It is cleared at session start, recreated
	/// for non-quick-play sessions, and also counts retries and input-mode frames.
	/// </summary>
	private SBStatLevelSetLocationEndEvent levelSetTotalStats;

	/// <summary>
	/// True from the start of a path transition until the transition controller reports that the
	/// transition is nearing its end.
	/// </summary>
	public bool levelTransitionIsActivelyOccuring { get; private set; }

	/// <summary>
	/// Set when the last level completes or the ship is destroyed, so Update and gameplay input
	/// stop re-running completion and death handling. RestartCurrentLevel and
	/// BeginNewGameplaySession clear it.
	/// </summary>
	private bool shouldSuspendUpdateChecks;

	private SBOffscreenRenderersController offscreenRenderersController;

	/// <summary>
	/// Number of levels completed in a row without losing the ship; the ore multiplier is 1 + 0.1
	/// per level. Ship destruction resets it to 0, and it is saved with mid-gameplay progress.
	/// </summary>
	private int oreMultiplierLevel;

	/// <summary>
	/// True from the moment a transition nearly ends until the level begins; during that window
	/// Update keeps polling the smoothed tilt value.
	/// </summary>
	private bool isInBetweenPaddleTransitionFinishingAndLevelStarting;

	/// <summary>
	/// Requests a pause half a second after the first transition starts. Any call to
	/// PauseIfAvailable clears it, so an earlier manual pause cancels the delayed one.
	/// </summary>
	private bool pauseOnFirstTransition;

	/// <summary>
	/// Menu-time stamp set by ForceToMainMenuOnLevelStart. If a level begins less than 2 seconds
	/// later, gameplay ends and the game goes to the main menu; 0 means no request.
	/// </summary>
	private float forceToMainMenuOnStartMenuTime;
	
    private SBGameInstanceContext GameInstanceContext
    {
        get { return gameInstance.GameInstanceContext; }
    }
    
    /// <summary>
    /// Requires a loaded level set, because currentLevelSet is null before a session starts and
    /// this would then throw.
    /// </summary>
    private SBLevelModel currentLevelModel
	{
		get { return currentLevelSet.LevelModels[currentLevelNum]; }
	}

	/// <summary>
	/// Null when no level set gameplay state is loaded.
	/// </summary>
	public SBLevelSetModel currentLevelSet
	{
		get { return currentLevelSetGameplayState != null ? currentLevelSetGameplayState.LevelSetModel : null; }
	}
	
	public SBGameplayContext CurrentContext { get; private set; }
	
	private SBPlayerInfoController PlayerInfoController { get; set; } 
	
	/// <summary>
	/// Peer player info keyed by peer id; a second Add for the same peer id throws.
	/// </summary>
	private Dictionary<int, SBPlayerInfoController> PeerPlayerInfoControllers = new Dictionary<int, SBPlayerInfoController>();

    /// <summary>
    /// Holds a context at the index of its level number, so NewGameplayContextForLevel can look a
    /// level up directly by index.
    /// </summary>
    private List<SBGameplayContext> gameplayContextPrecache = new List<SBGameplayContext>();
    
    /// <summary>
    /// Last paddle position value applied, centred on 0 with roughly -0.5 to 0.5 for the normal
    /// range. It is zeroed when a transition nears its end.
    /// </summary>
    private float lastAppliedMovementInputPositionValue;
    
    /// <summary>
    /// True while a touch on the paddle strip is driving the paddle. Tilt and Leap Motion movement
    /// are skipped while it is set, and later touches count as deliberate without the movement
    /// test.
    /// </summary>
    private bool paddlePositionInputIsActive;
	
	private Vector3 preContentVisiblityGameAreaPosition = Vector3.zero;

    /// <summary>
    /// Start point and time of the latest paddle-strip touch, used to tell a drag from a stationary
    /// tap.
    /// </summary>
    private Vector2 lastPaddleMovementBeganPercentagePosition;
	
	private float lastPaddleMovementBeganTime;
	
	/// <summary>
	/// Gameplay time at which the tilt sensor first reported it needed recentring; 0 means it
	/// currently does not.
	/// </summary>
	private float lastNeedToRecalibrateTiltModeStartTime;

	/// <summary>
	/// Swipe state for the two weapon button indices used below, 0 for the charged weapon and 1 for
	/// rapid fire. It is reset whenever a new gameplay context is built.
	/// </summary>
	private SBWeaponSwipeDetector swipeDetector = new SBWeaponSwipeDetector(2);

    private SBKeyboardToPositionInputModifierType keyboardInputModifier;
	
	/// <summary>
	/// Drives the pause-tap state machine in UpdatePauseDetectionForTouchPoint; it returns to None
	/// once every touch has ended.
	/// </summary>
	private SBPauseButtonTapState pauseButtonTapState;

	/// <summary>
	/// Records that a missile press was sent, so the release is reported once per press rather than
	/// every frame without a press.
	/// </summary>
	private bool previousPressingMissileButton;

    public SBGameplayController(SBGameInstanceController instanceController)
    {
        this.gameInstance = instanceController;
        // The transition controller exists for the whole life of this object, so the null checks
        // on it elsewhere only matter if it is cleared later.
        levelTransitionController = new SBGameplayLevelStaticTransitionController();
        levelTransitionController.Delegate = this;
    }

    /// <summary>
    /// Per-frame driver. It steps the current context, starts the level once it is ready, and then
    /// checks the end-of-level outcomes, input, HUD and lighting.
    /// </summary>
    public void Update()
    {
        // Suspended handling and any main state other than gameplay skip the whole frame,
        // including input polling and transition updates.
        if (shouldSuspendUpdateChecks || gameInstance.GameState != SBMainGameState.Gameplay) {
            return;
        }

        if (this.CurrentContext != null) {
            CurrentContext.Update();

            // Before the level begins, the context is polled each frame until it reports
            // readiness, and then BeginGameplayContextLevel starts the level.
            if (!CurrentContext.LevelGameplayHasBegun) {
				if (CurrentContext.IsReadyForLevelBegin()) {
					BeginGameplayContextLevel();
				} else {
					if (isInBetweenPaddleTransitionFinishingAndLevelStarting) {
						SFInputController.SharedInstance.SmoothedTiltValue();
                    }
				}
			} else if (!SBDebugController.SharedInstance.haltLevelTransitions) {
				// Game over is tested before completion, so a frame in which both hold is handled
				// as ship destruction.
				if (PlayerInfoController.IsGameOver()) {
					PlayerPaddleIsOutOfHealth();
				} else if (CurrentContext.LevelHasBeenCompleted) {
					PlayerHasCompletedCurrentLevel();
				} else if (CurrentContext.ShouldShowHUDButtons() && !SFTimeController.SharedInstance.Paused) {
					SetControlHudMainButtonsVisible(CurrentContext.GameplayInputShouldBeEnabled());
				}
			}
		}

		UpdateAccelerometerInput();
		
		if (PlayerInfoController != null) {
			PlayerInfoController.Update();
		}

        if (PeerPlayerInfoControllers != null && PeerPlayerInfoControllers.Count > 0) {
			foreach (SBPlayerInfoController controller in PeerPlayerInfoControllers.Values) {
				controller.Update();
			}
		}
		
		if (levelTransitionController != null) {
			levelTransitionController.Update();
        }
        
        // The world lighting rotation follows the player paddle only while the lighting controller
        // is itself in the gameplay state.
        if (this.GameInstanceContext.PlayerPaddleController != null && gameInstance.CameraController.WorldLightingContorller.LightingGameState == SBMainGameState.Gameplay) {
            gameInstance.CameraController.WorldLightingContorller.SetWorldLightingRotation(GameInstanceContext.PlayerPaddleController.transform.rotation);
        }

		UpdateControlHudUI();
		
		// The touch pad gives no touch position array, so input is driven here once a frame with
		// null, which takes the touch pad branches in PositionInputActive.
		if (SFEngineController.DeviceIsAppleTV()) {
			PositionInputActive(null);
		}
	}

	public void FixedUpdate()
	{
		if (levelTransitionController != null) {
			levelTransitionController.FixedUpdate();
		}
	}
	
	public void LateUpdate()
	{
		if (levelTransitionController != null) {
			levelTransitionController.LateUpdate();
		}
	}
	
	/// <summary>
	/// Fills the missile and cannon indicator bars only while a level is being played, and then
	/// always refreshes the touch input bar.
	/// </summary>
	private void UpdateControlHudUI()
	{
		if (ControlHUDController != null && CurrentContext != null && CurrentContext.LevelGameplayHasBegun && !CurrentContext.LevelHasBeenCompleted) {
			if (CurrentContext.MissileIsEnabled()) {
				ControlHUDController.MissileButton.SetIndicatorBarPercentage(PlayerInfoController.CurrentChargedWeaponEnergyPercentage(), true);
			}
			if (CurrentContext.CannonIsEnabled()) {
				// The cannon bar shows stored energy for weapons charged by block hits and the
				// remaining rapid fire for the others.
				if (PlayerInfoController.IsCurrentRapidFireWeaponChargedByBlockHits()) {
					ControlHUDController.CannonButton.SetIndicatorBarPercentage(PlayerInfoController.CurrentRapidFireWeaponEnergyPercentage(), true);
				} else {
					ControlHUDController.CannonButton.SetIndicatorBarPercentage(PlayerInfoController.RapidFirePercentageLeft(), true);
				}
			}
		}
		
		// Movement values are centred on 0, so adding 0.5 gives the bar a 0 to 1 scale; a centred
		// paddle at 0 shows as 0.5.
		UpdateTouchInputBar(lastAppliedMovementInputPositionValue + 0.5f);
	}

    /// <summary>
    /// Builds a fresh gameplay context for every level and stores it at its level index. Each game
    /// area is placed 10 units in front of the camera and only the newest is left active, so each
    /// gets rendered in turn; with a loading context this happens one level per frame with progress
    /// reported. Without a loading context there are no yields, so StartCoroutine runs the whole
    /// loop at once.
    /// </summary>
    IEnumerator PrecacheAllLevels(SBLoadingContext loadingContext = null, SFUnityNoParameterMethod finishCallback = null)
    {
		// Leftover contexts from an earlier session have their game areas returned to the pool
		// before the list is rebuilt.
		if (this.gameplayContextPrecache.Count > 0) {
			Debug.LogWarning("!!! gameplayContextPrecache.Count is " + this.gameplayContextPrecache.Count);
            ClearGameplayContextPrecache();
        }

        SBGameplayContext previouslyCreatedContext = null;

        for (int i=0; i < currentLevelSet.NumberOfLevels; i++ ) {
			if (loadingContext != null) {
				loadingContext.DidLoadAnotherUnit();
				yield return SFTimeController.WaitForEndOfFrame();
			}
        	
            // allowFromCache is false here, so every level gets a newly built context rather than
            // an earlier cached one.
            var newGameplayContext = NewGameplayContextForLevel(i, false);
            gameplayContextPrecache.Add(newGameplayContext);

            newGameplayContext.GameAreaController.transform.position = gameInstance.CameraController.transform.position + gameInstance.CameraController.transform.forward * 10;
            
            // Turning off the previous area keeps only one precached game area active at a time.
            if (previouslyCreatedContext != null) {
                previouslyCreatedContext.GameAreaController.gameObject.SetActive(false);
            }

            newGameplayContext.GameAreaController.gameObject.SetActive(true);
            
            previouslyCreatedContext = newGameplayContext;
        }

        // wait one more frame to allow all the blocks to render
        if (loadingContext != null) {
			yield return SFTimeController.WaitForEndOfFrame();
        }

		// The last area is switched off too, so no precached level remains visible;
		// NewGameplayContextForLevel activates the one taken from the cache.
		if (previouslyCreatedContext != null) {
			previouslyCreatedContext.GameAreaController.gameObject.SetActive(false);
		}

		// The finish callback runs before loading is marked complete, so the first level
		// transition is already under way when loading ends.
		if (finishCallback != null) {
			finishCallback();
		}

		if (loadingContext != null) {
			loadingContext.MarkLoadingComplete();
		}
    }

    /// <summary>
    /// Creates the offscreen renderer object and its block glow and edge reflector renderers on
    /// first use and shares that single controller with every context built later.
    /// </summary>
    SBOffscreenRenderersController OffscreenRenderersController()
    {
        if (offscreenRenderersController == null) {
            var offscreenObj = new GameObject("Offscreen Renderings");
            
            offscreenRenderersController = offscreenObj.AddComponent<SBOffscreenRenderersController>();
            offscreenRenderersController.CreateBlockGlowRenderer();
            offscreenRenderersController.CreateEdgeReflectorRenderer();
        }

        return offscreenRenderersController;
    }

    /// <summary>
    /// Returns each cached game area to the object pool and empties the list. Contexts with no game
    /// area are dropped without pooling.
    /// </summary>
    void ClearGameplayContextPrecache()
    {
        foreach (var oldContext in gameplayContextPrecache) {
            if (oldContext.GameAreaController != null) {
                SBObjectCache.SharedInstance.GameAreaObjectPool.DoneWithObjectInstance(oldContext.GameAreaController); 
            }
        }
        gameplayContextPrecache.Clear();
    }

    IEnumerator ActivateGameAreaAfterDelay(SBGameAreaController gameAreaContoller, float delay)
    {
        yield return SFTimeController.WaitForSeconds(delay, true);

        gameAreaContoller.gameObject.SetActive(true);
    }

    /// <summary>
    /// Uses the precached context for levelNum when allowed and present; the entry stays in the
    /// list. With a zero delay its game area is activated at once, otherwise a coroutine activates
    /// it after the delay. Otherwise a new context is built at the origin, and the last-level flag
    /// is levelNum == NumberOfLevels - 1, so with 10 levels only index 9 is last.
    /// </summary>
    private SBGameplayContext NewGameplayContextForLevel(int levelNum, bool allowFromCache, float delayToActivate = 0f)
    {
    	SBGameplayContext context;
        if (allowFromCache && levelNum < gameplayContextPrecache.Count) {
            context = gameplayContextPrecache[levelNum];
            
            if (delayToActivate == 0f) {
                context.GameAreaController.gameObject.SetActive(true);
            } else {
                SBGameController.SharedInstance.StartCoroutine(ActivateGameAreaAfterDelay(context.GameAreaController, delayToActivate));
            }
        } else {
            // The stats objects passed here are whatever the fields hold at creation time, which
            // during precaching may belong to an earlier level. CreateAndBeginTransitionToLevel
            // overwrites them on the context it uses.
            context = new SBGameplayContext(
				PlayerInfoController,
				PeerPlayerInfoControllers,
				this.currentLevelSet.LevelModels[levelNum],
                this.currentLevelSetGameplayState.ChallengeModel, 
				levelNum,
				this.currentLevelSet.NumberOfLevels,
				levelNum == (this.currentLevelSet.NumberOfLevels - 1),
				Vector3.zero,
				Quaternion.identity,
				SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(currentLevelSetGameplayState.SkyboxType, true),
				currentLevelPlayStats,
				levelSetTotalStats,
				OffscreenRenderersController(),
                gameInstance.CameraController,
                null);
        }
        
        return context;
    }

    /// <summary>
    /// Starts the transition to currentLevelNum. If a pause on the first transition was requested,
    /// it also schedules that pause for half a second later.
    /// </summary>
    void CreateAndBeginTransitionToStartingLevel()
    {	
		this.CreateAndBeginTransitionToLevel(this.currentLevelNum);
		
		if (pauseOnFirstTransition) {
            SBGameController.SharedInstance.StartCoroutine(co_PauseIfAvailableAfterDelay(.5f));
        }
	}

	public void SetToPauseOnFirstTransition()
	{
		pauseOnFirstTransition = true;
	}

    IEnumerator co_PauseIfAvailableAfterDelay(float delay)
    {
        // The flag is checked again after the wait because PauseIfAvailable clears it, so a pause
        // the player opened in the meantime is not followed by a second one.
        yield return SFTimeController.WaitForSeconds(delay, true);
        
        if (pauseOnFirstTransition) {
            PauseIfAvailable();
        }
    }
	
	/// <summary>
	/// Starts the path transition and sets up the context that waits for it, then returns the
	/// transition's full duration. The path transition is taken from currentLevelNum, so callers
	/// pass currentLevelNum as levelNum to keep the path and the game area on the same level.
	/// </summary>
	private float CreateAndBeginTransitionToLevel(int levelNum)
	{
		// Only levels after the first animate the paddles' position change along the path.
		SBLevelTransitionData bayBeginTransitionData = this.BeginPathTranistionToLevelForPaddles(this.currentLevelNum, GameInstanceContext.AllPaddleControllers(), (currentLevelNum>0));
		
		// Each level's stats start with the health percentage the player has when the transition
		// begins.
		currentLevelPlayStats = new SBStatLevelPlayDetailsEvent(currentLevelSetGameplayState.GalaxyLocationType, levelNum, PlayerInfoController.HealthPercentageLeft());
		// Fallback so the stats can still be attached; its 999 seconds seeds the set's total
		// duration.
		if (levelSetTotalStats == null) {
			Debug.LogError("Had to create level set stats mid gameplay...");
			CreateLevelSetTotalStats(999f); // this is bad, just to avoid crashing
		}
		
		// The game area is switched on 2.1 seconds into the transition rather than at once.
		CurrentContext = NewGameplayContextForLevel(levelNum, true, 2.1f);
        // Both stats objects are assigned again here because a precached context holds the ones
        // that existed when the cache was built.
        CurrentContext.LevelSetLocationPlayStats = levelSetTotalStats;
        CurrentContext.LevelPlayStats = currentLevelPlayStats;
		// The game area starts at the position and rotation where the path transition ends, offset
		// by the level's depth.
		CurrentContext.SetGameAreaStartPointPositionAndRotation(bayBeginTransitionData.PositionRotation.Position, bayBeginTransitionData.PositionRotation.Rotation, currentLevelSet.LevelModels[levelNum].Depth);
		
		// The level start waits for the full transition, which includes the extra second added in
		// BeginPathTranistionToLevelForPaddles.
		CurrentContext.GameAreaController.SetDelayToLevelStart(bayBeginTransitionData.FullDuration);
		
		swipeDetector.Reset();
		
		// Music cue: the last level of a set ending in a boss gets the boss cue, and otherwise any
		// level within the last six reaches the secondary loop. With 10 levels and no boss, levels
		// 4 to 9 trigger it.
		if (levelNum == (currentLevelSet.NumberOfLevels - 1) && currentLevelSet.LastLevel.IsBossLevel) {
			SBMusicController.SharedInstance.WillBeginTransitionToBossLevel();
		} else if (levelNum >= (currentLevelSet.NumberOfLevels - 6)) {
			SBMusicController.SharedInstance.GameplayReachedSecondaryLoopPoint();
		}
		
		// Returned so the multiplayer controller can be told how long the new context's transition
		// will take.
		return bayBeginTransitionData.FullDuration;
	}

    /// <summary>
    /// Builds a menu quick-play level from the set's first level at the options' position and
    /// rotation. No challenge, no stats and no path transition are used, and no context comes from
    /// the precache.
    /// </summary>
    void  CreateLevelForQuickMenuPlay(SBMenuQuickPlayOptions quickPlayOptions)
    {

		Vector3 gameAreaPosition = quickPlayOptions.gameAreaPosition;
        Quaternion gameAreaRotation = quickPlayOptions.gameAreaRotation;
            
        CurrentContext = new SBGameplayContext(
			PlayerInfoController,
			PeerPlayerInfoControllers,
			this.currentLevelSet.LevelModels[0],
            null, 
			0, 
			0, 
			false,
			gameAreaPosition, 
			gameAreaRotation,
			SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(currentLevelSetGameplayState.SkyboxType, false),
			null, 
			null,
			OffscreenRenderersController(),
			gameInstance.CameraController,
            quickPlayOptions);

        swipeDetector.Reset();

        // The in-area indicator bars follow the options, so a quick play can leave out health,
        // cannon, missile or ore.
        CurrentContext.GameAreaController.UIController.SetupIndicatorBars(quickPlayOptions.allowHealthBar, quickPlayOptions.allowCannon, quickPlayOptions.allowMissile, quickPlayOptions.allowOreCollection);
    }

	public void EndQuickMenuPlay()
	{
		// Ends the quick-play level with the twist-towards-centre end animation.
		CurrentContext.GameAreaController.EndLevel(true, true, SBGameAreaCompleteAnimationType.TwistTowardsCenter, false, true);
		
		// in reality we wouldnt have to call this, but if we don't we see some ghosting of the music menu UI behind the game UI
		if (ControlHUDController != null) {
			ControlHUDController.HideAllAndDestroy();
		}
	}
	
	/// <summary>
	/// Level 0 and below give 1; each level adds 0.1, so level 3 gives 1.3.
	/// </summary>
	private float OreMultiplierForMultiplierLevel(int multiplierLevel)
	{
		if (multiplierLevel <= 0) {
			return 1;
		}
		
		return 1f + (.1f * multiplierLevel);
	}
	
	/// <summary>
	/// Base ore for the current level without the multiplier. A completed boss battle yields the
	/// level's full OreChunks; otherwise the ore available for collection is clamped to
	/// 0..OreChunks, so 45 available of 40 chunks counts as 40. CurrentContext must be non-null.
	/// </summary>
	private int NonBonusBaseOreToBeCollected()
	{
        if (CurrentContext != null && CurrentContext.IsBossBattle() && CurrentContext.LevelHasBeenCompleted) {
            return currentLevelModel.OreChunks;
        }

		int amountDestroyed = CurrentContext.GameAreaController.IridiumOreController.AmountOfOreAvailableForCollection();
		int changedAmountDestroyed = Mathf.Clamp(amountDestroyed, 0, currentLevelModel.OreChunks);
		
		return changedAmountDestroyed;
	}
	
	/// <summary>
	/// Base ore times the current multiplier, rounded up. For example, 23 base ore at multiplier
	/// level 2 gives 23 * 1.2 = 27.6, which becomes 28.
	/// </summary>
	private int TotalOreToBeCollected()
	{
		float oreMultiplier = OreMultiplierForMultiplierLevel(oreMultiplierLevel);
		int nonBonusBaseOreToBeCollected = NonBonusBaseOreToBeCollected();
		float preCeiledTotalOre = nonBonusBaseOreToBeCollected * oreMultiplier;
		return Mathf.CeilToInt(preCeiledTotalOre);
	}
	
	/// <summary>
	/// Handles a completed level. Stats are recorded, the ore sequence is started, and then either
	/// the next level's transition begins or, on the last level, the set-complete sequence is
	/// built.
	/// </summary>
	private void PlayerHasCompletedCurrentLevel()
	{
        // Quick-play levels do nothing on completion here; EndQuickMenuPlay ends them.
        if (this.CurrentContext.MenuQuickPlayOptions != null) {
            return;
        }

        if (CurrentContext.GameAreaController == null) {
            return;
        }

        // While a boss intro is still playing, the method returns without changing state, so
        // Update calls it again on the following frames until the intro is over.
        if (CurrentContext.GameAreaController.IsBossBattle() && CurrentContext.GameAreaController.BossControllers[0].IsPerformingIntro()) {
            return;
        }
        
        // Duration covers only this level's play time from the moment the level began.
        float levelDuration = SFTime.gameplayTime - CurrentContext.LevelGameplayBegunTimestamp;

		if (currentLevelPlayStats != null) {
			currentLevelPlayStats.duration = levelDuration; //overall duration is better but we dont actually have that that way, rather just how long this level took
			currentLevelPlayStats.oreCollected = TotalOreToBeCollected();
			SBAchievementsManager.SharedInstance.PlayerLaunchedNumberOfMissiles(currentLevelPlayStats.chargedShotsFired);
			SBAchievementsManager.SharedInstance.PlayerDestroyedNumberOfBlocks(CurrentContext.GameAreaController.NumberOfDestroyableBlocksAtLevelStart());
            SBAchievementsManager.SharedInstance.PlayerBeatLevelIndexAtHealthUnits(currentLevelNum, PlayerInfoController.RemainingHealthOrbUnits());
			// levelSetTotalStats must exist here; after its stats are added and sent, the
			// per-level stats are reset so a later destruction cannot send them twice.
			levelSetTotalStats.AddLevelPlayStats(currentLevelPlayStats, false);
			SBAnalyticsManager.SendLevelCompleted(currentLevelPlayStats, false); // really this is sent wrong, should have 10 sets of analytics level playing logs
			currentLevelPlayStats.Reset();
		}

		if (ControlHUDController != null) {
			SetControlHudMainButtonsVisible(false);
			
			// Ore for boss levels is not started here; the boss death sequence calls
			// BeginOreAnimationSequenceAndSaveOre itself later.
			if (!CurrentContext.IsBossBattle() && !CurrentContext.OreAndScoreSummaryShouldBePrevented()) {
				BeginOreAnimationSequenceAndSaveOre(0f);
			}
		}

		// There are more levels. The current context is ended and dropped before currentLevelNum
		// is raised, because the next transition reads currentLevelNum and builds the new context
		// from it.
		if (((currentLevelNum + 1) < currentLevelSet.NumberOfLevels)) {
			CurrentContext.EndLevel();
			CurrentContext = null;
		    currentLevelNum += 1;
			float transitionToNextLevelDuration = CreateAndBeginTransitionToLevel(currentLevelNum);

        	if (gameInstance.MultiplayerController.IsActive) {
        	    gameInstance.MultiplayerController.WillBeginNewGameplayContext(CurrentContext, transitionToNextLevelDuration);
        	}
            
            // Saved progress points at the level just started, with the multiplier already raised
            // by the ore sequence. Completing level 3 of 10 saves level 4, so a resume starts
            // there.
            SBDataSaveController.SharedInstance.SavePreviousMidGameplayState(
				currentLevelSetGameplayState.GalaxyLocationType,
                currentLevelSetGameplayState.ChallengeType,
				currentLevelNum,
				PlayerInfoController.HealthPercentageLeft(),
				oreMultiplierLevel,
				LevelSetTotalDurationSoFar());
		} else {
            // Last level: updates stop so the completion branch is not entered again while the
            // final animations run.
            shouldSuspendUpdateChecks = true;
			
			if (levelSetTotalStats != null) {
                levelSetTotalStats.isPremium = SBDataSaveController.SharedInstance.HasUnlockedPremium();
				SBAnalyticsManager.SendLevelSetLocationFinished(levelSetTotalStats);
			}
			
			if (currentLevelSetGameplayState == null || currentLevelSetGameplayState.WarpToInfo == null || currentLevelSetGameplayState.WarpToInfo.SystemModel == null) {
				string errorMessage = "this.currentLevelSetGameplayState is null! Very bad if not in Gameplay scene!";
				bool keepErrorMessage = false;
				if (!keepErrorMessage) {
					Debug.LogError(errorMessage);
				} else {
					Debug.LogWarning(errorMessage);
				}
			} else {
				
				// The location is marked completed and the mid-gameplay save is cleared, so a
				// later resume does not return to this finished set.
				SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(currentLevelSetGameplayState.WarpToInfo.SystemModel.SystemLocationType, currentLevelSetGameplayState.ChallengeType);
				SBDataSaveController.SharedInstance.ClearPreviousMidGameplayStateInfo();
				
				if (levelSetTotalStats == null) {
					Debug.LogError("Can't submit PlayerCompletedGalaxyLocation achievement event, can't report ball misses, levelSetTotalStats is null");
				} else if (CurrentContext == null) {
					Debug.LogError("Can't submit PlayerCompletedGalaxyLocation achievement event, this.CurrentContext is null!");
				} else if (CurrentContext.LevelPlayStats == null) {
					Debug.LogError("Can't submit PlayerCompletedGalaxyLocation achievement event, this.CurrentContext.LevelPlayStats is null!");
                } else {
                    SBAchievementsManager.SharedInstance.PlayerCompletedGalaxyLocation(currentLevelSetGameplayState.WarpToInfo.SystemModel.SystemLocationType, currentLevelSetGameplayState.ChallengeType, currentLevelSetGameplayState.LevelSetModel.ContainsBossLevel(), levelSetTotalStats.ballMisses, CurrentContext.LevelPlayStats.ballMisses, LevelSetTotalDurationSoFar());
                }
			}
			
			CurrentContext.GameAreaController.EndNonBlockGameplayObjects(true, true); // gotta find a better way, because this isnt supposed to be here. If the following call is made before this call, ballscontroller isn't added and thus doesn't get the EndGame called because it hadn't been loaded yet (during a boss battle!)
			CurrentContext.GameAreaController.BonusesLogicController.LevelWillEnd();
			
			// The set-complete controller gets its own object at the game area's world pose. It is
			// then moved along its local z axis by -(FieldDepth / 2 - 6), so a depth of 40 gives a
			// 14-unit move.
			GameObject gameCompleteObject = new GameObject("LevelSetComplete Controller");
			SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource(gameCompleteObject, CurrentContext.GameAreaController.gameObject, Space.World);
			gameCompleteObject.transform.Translate(0, 0, -1f * ((CurrentContext.GameAreaController.FieldDepth / 2) - (6)));
			levelSetCompleteController = gameCompleteObject.AddComponent<SBGameAreaLevelSetCompleteController>();
			levelSetCompleteController.SetupFinalAnimation(this, GameInstanceContext, gameInstance.CameraController);
			
			// Boss levels hand the controller to the boss death sequence along with the ore
			// callback. Other levels end the area UI and start the final animation directly.
			if (CurrentContext.IsBossBattle()) {
                if (CurrentContext.GameAreaController.BossControllers[0].BossModel.IsAGalaxyBoss) {
                    levelSetCompleteController.SetupForPulsar();
                }

				CurrentContext.BeginBossDeathSequence(levelSetCompleteController, BeginOreAnimationSequenceAndSaveOre, levelSetTotalStats.repeatedPlay);
				SBMusicController.SharedInstance.BossWillBeginDeathSequence();
			} else {
				CurrentContext.GameAreaController.UIController.LevelDidEnd(false);
				levelSetCompleteController.BeginFinalAnimation(levelSetTotalStats.repeatedPlay, null);
				SBMusicController.SharedInstance.NonBossLastLevelCompleted();
			}
		}
	}

	/// <summary>
	/// Saves the earned ore at once and then starts the HUD and game area animations for it. Ore is
	/// computed before the multiplier is raised, so this level pays at the old multiplier and the
	/// HUD then shows the new one.
	/// </summary>
	private void BeginOreAnimationSequenceAndSaveOre(float delay)
	{
		int oreToBeCollected = TotalOreToBeCollected();
		int baseOre = NonBonusBaseOreToBeCollected();
		
		SBDataSaveController.SharedInstance.PlayerEarnedOre(oreToBeCollected);
		
        // For the HideAndSeek challenge at IntroSystemV2, the multiplier is not advanced and -1 is
        // passed to the HUD as the multiplier.
        bool monorailPrevention = (currentLevelSetGameplayState != null && currentLevelSetGameplayState.ChallengeType == SBLocationChallengeType.HideAndSeek && currentLevelSetGameplayState.GalaxyLocationType == SBGalaxyLocationType.IntroSystemV2);
        // The last level of a set does not raise the multiplier.
        if (!CurrentContext.GameAreaController.IsLastLevel && !monorailPrevention) {
			oreMultiplierLevel++;
		}
		
		float oreMultiplier = OreMultiplierForMultiplierLevel(oreMultiplierLevel);
		if (monorailPrevention) {
		    oreMultiplier = -1;
		}

        // The bonus splash is suppressed while the level's tutorial is the ore multiplier bonus
        // one.
        bool inhibitOreBonusSplash = (currentLevelModel.TutorialModel != null && currentLevelModel.TutorialModel.TutorialType == SBLevelTutorialInfoType.OreMultiplierBonus);
        
        // The bonus shown is total minus base; with 28 total and 23 base, 5 is shown as bonus.
        ControlHUDController.BeginTopBarScoreAndOreSequence(oreMultiplier, SBDataSaveController.SharedInstance.PlayerAvailableOre(), baseOre, (oreToBeCollected - baseOre), delay, !inhibitOreBonusSplash);
        
        CurrentContext.GameAreaController.PrepareForOreCollectionAnimation(delay);
	}
	
	/// <summary>
	/// Handles the ship running out of health: stats, ship destruction, a multiplier reset, saved
	/// progress, and the timed game over screen.
	/// </summary>
	private void PlayerPaddleIsOutOfHealth()
	{
        // Set first so Update does not call this method again on the next frame.
        shouldSuspendUpdateChecks = true;

        ControlHUDController.EndNearDeathIndicator();
		
		// If the level has already ended, the editor is paused and the method stops with updates
		// still suspended.
		if (CurrentContext.GameAreaController.EndLevelHasOccured) {
			Debug.LogWarning("PlayerPaddleIsOutOfHealth called when EndLevelHasOccured is true");
			Debug.Break();
			return;
		}
		
		// A destroyed ship earns no ore, and the blocks destroyed count is the number at level
		// start minus those remaining.
		if (currentLevelPlayStats != null) {
			currentLevelPlayStats.duration = SFTime.gameplayTime - CurrentContext.LevelGameplayBegunTimestamp; //overall duration is better but we dont actually have that that way, rather just how long this level took
			currentLevelPlayStats.oreCollected = 0;
			SBAchievementsManager.SharedInstance.PlayerLaunchedNumberOfMissiles(currentLevelPlayStats.chargedShotsFired);
			SBAchievementsManager.SharedInstance.PlayerDestroyedNumberOfBlocks(CurrentContext.GameAreaController.NumberOfDestroyableBlocksAtLevelStart() - CurrentContext.GameAreaController.NumberOfDestroyableBlocksRemaining());
			
			SBAchievementsManager.SharedInstance.PlayerWasDestroyed(currentLevelNum);
			
			levelSetTotalStats.AddLevelPlayStats(currentLevelPlayStats, true);
			SBAnalyticsManager.SendLevelCompleted(currentLevelPlayStats, true); // really this is sent wrong, should have 10 sets of analytics level playing logs
			currentLevelPlayStats.Reset();
		}
		
		CurrentContext.StopLevelGameplayForShipDestruction();
		GameInstanceContext.PlayerPaddleController.BeginDestructionSequence();
		
		float totalTimeBeforeOreMultiplierIsShown = 0;
		// The multiplier is reset and the HUD reset animation plays only when there was a
		// multiplier to lose.
		if (oreMultiplierLevel != 0) {
			
			oreMultiplierLevel = 0;
			ControlHUDController.BeginTopBarScoreResetSequence(OreMultiplierForMultiplierLevel(oreMultiplierLevel));
		}
		
        // Premium players resume at the same level with full health and no multiplier. Others keep
        // their level and set duration only at IntroSystemV2 and otherwise restart from level 0
        // with zero duration, and that save is written immediately.
        if (SBDataSaveController.SharedInstance.HasUnlockedPremium()) {
            SBDataSaveController.SharedInstance.SavePreviousMidGameplayState(
				currentLevelSetGameplayState.GalaxyLocationType,
                currentLevelSetGameplayState.ChallengeType,
				currentLevelNum,
				1f,
				0,
				LevelSetTotalDurationSoFar());
        } else {
            int levelNumToSave = (currentLevelSetGameplayState.GalaxyLocationType == SBGalaxyLocationType.IntroSystemV2) ? (currentLevelNum) : 0;
            float levelSetDuration = (currentLevelSetGameplayState.GalaxyLocationType == SBGalaxyLocationType.IntroSystemV2) ? (LevelSetTotalDurationSoFar()) : 0f;
            SBDataSaveController.SharedInstance.SavePreviousMidGameplayState(
				currentLevelSetGameplayState.GalaxyLocationType,
                currentLevelSetGameplayState.ChallengeType,
				levelNumToSave,
				1f,
				0,
				levelSetDuration);
            SBDataSaveController.SharedInstance.SaveMidGameProgressImmediately();
        }
		
        // Both timers run on gameplay time: the buttons hide when the explosion finishes, and the
        // game over screen follows 0.25 seconds later.
        SFTimeController.SharedInstance.AddTimerEventCallback(ControlHUDController.HideMainButtons, ControlHUDController, SBPaddleSpaceShipDestructionController.ExplosionSequenceDuration(), SFTimeType.Gameplay);
        SFTimeController.SharedInstance.AddTimerEventCallback(ShowGameOverScreen, SBGameController.SharedInstance, SBPaddleSpaceShipDestructionController.ExplosionSequenceDuration() + .25f + totalTimeBeforeOreMultiplierIsShown, SFTimeType.Gameplay);
	}
	
	/// <summary>
	/// Total set duration from the set stats, or 999 with an error when no stats exist.
	/// </summary>
	public float LevelSetTotalDurationSoFar()
	{
		if (levelSetTotalStats != null) {
			return levelSetTotalStats.TotalDuration();
		}

        Debug.LogError("No levelSetTotalStats at TotalDuration request");
        return 999f;
	}
	
	/// <summary>
	/// Reports the level number one-based, so index 4 of a 10-level set shows as level 5 of 10;
	/// without a level set, null is passed.
	/// </summary>
	private void ShowGameOverScreen()
	{
		SBGameOverInformation gameOverInfo = null;
        if (currentLevelSet != null) {
            gameOverInfo = new SBGameOverInformation();
            gameOverInfo.levelNumber = currentLevelNum + 1;
            gameOverInfo.totalLevels = currentLevelSet.NumberOfLevels;
        }
        
		gameInstance.NavigationController.ShowGameOver(gameOverInfo);
	}

	/// <summary>
	/// Restores health and the ship and resets the current level in place. Clearing the suspension
	/// flag lets Update resume, and the set stats count one more retry.
	/// </summary>
	public void RestartCurrentLevel()
	{	
		shouldSuspendUpdateChecks = false;
		PlayerInfoController.ResetHealth();
		
		GameInstanceContext.PlayerPaddleController.BeginRestorationSequence(false);
        CurrentContext.ResetLevel(null, true);	

		if (levelSetTotalStats != null) {
			levelSetTotalStats.retries++;
		}
	}
	
	public void PrepareShipToReturnToMenu()
	{
		GameInstanceContext.PlayerPaddleController.BeginRestorationSequence(true);
	}
	
	public void PrepareShipToRetryGalaxyLocation()
	{
		GameInstanceContext.PlayerPaddleController.BeginRestorationSequence(true);
	}
	
	public void PrepareShipToTryDifferentGalaxyLocation()
	{
		GameInstanceContext.PlayerPaddleController.BeginRestorationSequence(true);
	}
	
	/// <summary>
	/// Stops the current level, destroys the HUD and ends every level transition; the HUD reference
	/// is cleared so later HUD calls are skipped.
	/// </summary>
	public void StopGameplay()
	{
		if (CurrentContext != null) {
			CurrentContext.StopLevelGameplay(true);
		}
		
		if (ControlHUDController != null) {
			ControlHUDController.HideAllAndDestroy();
			ControlHUDController = null;
		}

		if (levelTransitionController != null) {
			levelTransitionController.EndAllLevelTransitions();
		}
	}
	
	/// <summary>
	/// The camera and paddle are unparented first, so that destroying the game area object, which
	/// also destroys its child objects, cannot take them with it.
	/// </summary>
	public void ClearAllGameplayObjects()
	{
		gameInstance.CameraController.transform.parent = null;
		GameInstanceContext.PlayerPaddleController.transform.parent = null;
		
		if (CurrentContext != null && CurrentContext.GameAreaController != null) {
			UnityEngine.Object.Destroy(CurrentContext.GameAreaController.gameObject);
			CurrentContext = null;
		}
		
		PlayerInfoController = null;
	}

	public void CancelAndStopCurrentLevelTransition() {
		if (levelTransitionController != null) {
			levelTransitionController.CancelAllLevelTransitions();
		}
	}
	
	/// <summary>
	/// Starts a session for the given level set. The HUD is rebuilt, the starting level and
	/// multiplier are taken from any saved startup state, and then either a quick-play level or the
	/// precache and first transition follow. The level set must be non-null and valid.
	/// </summary>
	public void BeginNewGameplaySession(SBMainCameraController cameraController, SBGameInstanceContext gameInstContext, SBLevelSetGameplayStateModel levelSetGameplayState, SBLoadingContext loadingContext, SBGalaxyLocationVisualAssetModel skyboxVisualDataIn)
	{
		SFDebug.Assert(levelSetGameplayState != null && gameInstContext != null, "something null, level set:" + levelSetGameplayState + "gameInstContext" + gameInstContext);
		SFDebug.Assert(levelSetGameplayState.LevelSetModel.Validate(), "level set is invalid");
		
		// Cleared so this session builds its own set stats instead of continuing the previous
		// session's.
		levelSetTotalStats = null;
		
		// A paused clock left from a previous session is switched before the new session is set
		// up.
		if (SFTimeController.SharedInstance.Paused) {
			SFTimeController.SharedInstance.SwitchPaused(true);
		}
		
		shouldSuspendUpdateChecks = false;

        skyboxVisualData = skyboxVisualDataIn;

        PlayerInfoController = new SBPlayerInfoController(gameInstContext.PlayerModel);
        
        this.currentLevelSetGameplayState = levelSetGameplayState;
        
        // Any HUD from an earlier session is destroyed. The new one is parented to the camera,
        // facing forward 3.5 units in front of it, so it moves with the view.
        if (ControlHUDController != null) {
            UnityEngine.Object.Destroy(ControlHUDController.gameObject);
        }
        
        ControlHUDController = SBObjectCache.SharedInstance.NewControlHUD();
        ControlHUDController.transform.parent = gameInstance.CameraController.transform;
        ControlHUDController.transform.localRotation = Quaternion.identity;
        ControlHUDController.transform.localPosition = new Vector3(0, 0, 3.5f);
		
		// The weapon buttons are switched without animation to the player's active weapons; None
		// leaves a button as the HUD created it.
		if (gameInstContext.PlayerModel.ActiveRapidFireWeapon != SBWeaponType.None) {
			ControlHUDController.SwitchRapidFireButtonToWeapon(gameInstContext.PlayerModel.ActiveRapidFireWeapon, SBControlHUDController.ButtonAnimateType.None);
		}
		if (gameInstContext.PlayerModel.ActiveChargedWeapon != SBWeaponType.None) {
			ControlHUDController.SwitchChargedFireButtonToWeapon(gameInstContext.PlayerModel.ActiveChargedWeapon, SBControlHUDController.ButtonAnimateType.None);
		}
		
		// Buttons start hidden; FinishLevelTransitionForPaddle shows them once a transition hands
		// over control.
		ControlHUDController.HideAllButtonsImmediately();

		if (levelSetGameplayState.StartupState != null) {
			this.PlayerInfoController.SetHealthPercentage(levelSetGameplayState.StartupState.StartHealthPercentage);
			this.oreMultiplierLevel = levelSetGameplayState.StartupState.StartOreMultiplierLevel;
			// A resumed session whose next ball miss would end the game starts with the ship shown
			// as nearly destroyed.
			if (PlayerInfoController.NextBallMissWillDepleteHealth()) {
				GameInstanceContext.PlayerPaddleController.SetToDamagedState(SBShipDamageState.NearlyDestroyed);
			}
			currentLevelNum = levelSetGameplayState.StartupState.StartLevel;
		} else {
			currentLevelNum = 0;
			this.oreMultiplierLevel = 0;
		}
		
		ControlHUDController.SetTopBarInitialValues(OreMultiplierForMultiplierLevel(oreMultiplierLevel), (SBDataSaveController.SharedInstance.PlayerAvailableOre()));
        
        ControlHUDController.SetUIColoring(skyboxVisualDataIn.HUDUIColor, skyboxVisualDataIn.HUDUIHighlightColor);
        
        if (levelSetGameplayState.IsMenuQuickPlay) {
            CreateLevelForQuickMenuPlay(levelSetGameplayState.QuickPlayOptions);
        } else {

            // Set stats are seeded with the resumed set duration, or 0 for a fresh start, so
            // durations carry across a resume.
            if (levelSetTotalStats == null) {
                CreateLevelSetTotalStats((levelSetGameplayState.StartupState != null) ? levelSetGameplayState.StartupState.StartLevelSetDuration : 0f);
            }
            SBAnalyticsManager.SendLevelSetLocationBegan(new SBStatLevelSetLocationBeginEvent(currentLevelSetGameplayState.GalaxyLocationType, currentLevelSetGameplayState.ChallengeType, SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted(currentLevelSetGameplayState.GalaxyLocationType, currentLevelSetGameplayState.ChallengeType)));
            SBAchievementsManager.SharedInstance.PlayerBeganNewLocation();
            
            // With a loading screen, levels are precached across frames and the first transition
            // starts from the finish callback. Otherwise the precache finishes inside
            // StartCoroutine, so the first transition can already take contexts from the cache.
            if (loadingContext != null) {
                loadingContext.LoadingMonoBehavior.StartCoroutine(PrecacheAllLevels(loadingContext, CreateAndBeginTransitionToStartingLevel));
            } else {
                SBGameController.SharedInstance.StartCoroutine(PrecacheAllLevels());
                CreateAndBeginTransitionToStartingLevel();
            }
        }
	}
	
	/// <summary>
	/// Creates the set stats for the current location and challenge, starting from the given
	/// duration. The galaxy boss flag is filled only when a boss context already exists at that
	/// time.
	/// </summary>
	private void CreateLevelSetTotalStats(float initialLevelSetDuration)
	{
		levelSetTotalStats = new SBStatLevelSetLocationEndEvent(
			currentLevelSetGameplayState.GalaxyLocationType, 
			currentLevelSetGameplayState.ChallengeType,
			SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted(currentLevelSetGameplayState.GalaxyLocationType, currentLevelSetGameplayState.ChallengeType));
		levelSetTotalStats.totalDuration = initialLevelSetDuration;
		
		if (CurrentContext != null && CurrentContext.IsBossBattle()) {
			levelSetTotalStats.IsGalaxyBossLevel = CurrentContext.GameAreaController.BossControllers[0].BossModel.IsAGalaxyBoss;
		}
	}

	/// <summary>
	/// Replaces the current level with the given model at the set's first level pose. Camera and
	/// paddle are handed over with no animation and no path transition, and grid updates start at
	/// once.
	/// </summary>
	public void ForceRecreateLevelForLevelBuilder(SBLevelModel levelModel)
	{
		if (this.CurrentContext != null) {
			CurrentContext.EndLevel();
			UnityEngine.Object.Destroy(this.CurrentContext.GameAreaController.gameObject);
		}
		
		CurrentContext = new SBGameplayContext(
			PlayerInfoController,
			PeerPlayerInfoControllers,
			levelModel,
            null,
			0,
			0,
			false,
			currentLevelSet.PositionForLevelAtIndex(0),
			currentLevelSet.RotationForLevelAtIndex(0),
			SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(currentLevelSetGameplayState.SkyboxType, false),
			null, 
			null,
			OffscreenRenderersController(),
			gameInstance.CameraController,
            null);

        swipeDetector.Reset();

		CurrentContext.GameAreaController.SetupCameraAndPaddle(gameInstance.CameraController, ControlHUDController, GameInstanceContext.PlayerPaddleController, 0f);
		CurrentContext.GameAreaController.BeginFieldGridUpdates();
	}
	
	/// <summary>
	/// Starts one path transition per paddle, giving the camera only to the player's paddle. The
	/// returned data is from the last paddle in the list, plus one second. For example, a
	/// 6.5-second transition is reported as 7.5. The list must not be empty.
	/// </summary>
	private SBLevelTransitionData BeginPathTranistionToLevelForPaddles(int levelNum, List<SBPaddleController> paddleControllers, bool animatePositionChange)
	{
		SFDebug.Assert(paddleControllers.Count > 0, "paddleControllers.Count == 0 in BeginPathTranistionToLevelForPaddles");
		
		SBLevelTransitionData transitionData = new SBLevelTransitionData();
		
		foreach (SBPaddleController paddleCont in paddleControllers) {
            SBMainCameraController cam = paddleCont == GameInstanceContext.PlayerPaddleController ? gameInstance.CameraController : null;
            
            SBLevelPathTransitionModel lpt = currentLevelSet.LevelPathTransitions[levelNum];

			transitionData = levelTransitionController.BeginNewTransitionWithPaddleAndCamera(lpt, paddleCont, cam, skyboxVisualData, 
			                                                                                 animatePositionChange,
                gameInstance.LevelTransitionerWillFinishLastObjectAnimation);
			
			this.levelTransitionIsActivelyOccuring = true;
		}

		transitionData.FullDuration += 1; //to be sure to satisfy issues with animtaion and callback order

		return transitionData;
	}
	
	/// <summary>
	/// Called when a paddle's transition is nearly over. It clears the transition flag, marks the
	/// wait for the level start, zeroes the movement value, and finishes the handover with a
	/// one-second paddle animation. The game area UI animates in only outside boss battles.
	/// </summary>
	public bool LevelTransitionIsNearingEndForPaddle(SBPaddleController paddleController)
	{
		levelTransitionIsActivelyOccuring = false;

        isInBetweenPaddleTransitionFinishingAndLevelStarting = true;
        lastAppliedMovementInputPositionValue = 0;

		FinishLevelTransitionForPaddle(paddleController, 1f, !CurrentContext.IsBossBattle());

		return true;
	}

	/// <summary>
	/// Runs the same handover as the nearing-end callback.
	/// </summary>
	public void LevelTransitionWillEndForPaddle(SBPaddleController paddleController)
	{	
		LevelTransitionIsNearingEndForPaddle(paddleController);
		
		levelTransitionIsActivelyOccuring = false;
	}
	
	/// <summary>
	/// Hands a finished transition to the game area. The player paddle gets the camera, HUD and
	/// weapon energy resets, while peer paddles only get set up to begin. Grid updates start, and
	/// the main buttons are shown if gameplay input is enabled.
	/// </summary>
	public void FinishLevelTransitionForPaddle(SBPaddleController paddleController, float paddleInAnimationDuration, bool animateInGameAreaUI)
	{
		if (paddleController.IsPlayerPaddle) {
			CurrentContext.GameAreaController.SetupCameraAndPaddle(gameInstance.CameraController, ControlHUDController, paddleController, paddleInAnimationDuration);
			CurrentContext.GameAreaController.FieldWaveController.LevelTransitionWillFinishIn(paddleInAnimationDuration);
			if (animateInGameAreaUI) {
				CurrentContext.GameAreaController.BeginGameAreaUIAnimateInFromPaddle(paddleController, paddleInAnimationDuration);
			}
			
			PlayerInfoController.ResetChargedWeaponEnergy();
			PlayerInfoController.ResetRapidFireWeaponEnergy();
			if (ControlHUDController != null) {
				ControlHUDController.MissileButton.ResetIndicatorBarAndPulsing();
				ControlHUDController.CannonButton.ResetIndicatorBarAndPulsing();
			}
		} else {
			CurrentContext.GameAreaController.SetupPaddleToBegin(paddleController, paddleInAnimationDuration);
		}
		
		CurrentContext.GameAreaController.BeginFieldGridUpdates();

        if (CurrentContext.GameplayInputShouldBeEnabled()) {
            SetControlHudMainButtonsVisible(true);
        }
	}
	
	/// <summary>
	/// Starts the level for the current context after resetting the global explosion count.
	/// </summary>
	public void BeginGameplayContextLevel()
	{
		SBBlockExplosionController.ResetNumberOfCurrentlyOccuringExplosions();
		
		isInBetweenPaddleTransitionFinishingAndLevelStarting = false;
		
		this.CurrentContext.BeginLevel(this.currentLevelModel);
		
		// A main-menu request made less than 2 seconds of menu time before the start ends
		// gameplay. For example, a request at 100.0 ends it at a start at 101.5 but not at one at
		// 102.5.
		if (forceToMainMenuOnStartMenuTime > 0 && (SFTime.menuTime - forceToMainMenuOnStartMenuTime) < 2f) {
			forceToMainMenuOnStartMenuTime = 0;
			gameInstance.EndGameplayAndTransitionToMainMenu();
		}
	}

	public void ForceToMainMenuOnLevelStart()
	{
		forceToMainMenuOnStartMenuTime = SFTime.menuTime;
	}

    /// <summary>
    /// Creates player info for the new peer and adds its paddle to the current context; a peer id
    /// that is already present makes Add throw.
    /// </summary>
    public void AddMultiplayerAddedPaddle(SBPaddleController paddleController, int peerId)
    {
        SBPlayerInfoController peerPlayerInfo = new SBPlayerInfoController(gameInstance.MultiplayerController.PlayerModelForPeerId(peerId));
        PeerPlayerInfoControllers.Add(peerId, peerPlayerInfo);
        CurrentContext.AddMultiplayerAddedPaddle(paddleController);
    }

    /// <summary>
    /// Tells the camera about the galaxy map transition. When a pause, game over or set-complete
    /// screen is on top, disabling also freezes the game area, hides buttons and bonus names, and
    /// animates the screen out; enabling reverses these steps.
    /// </summary>
    public void SetContentRespondersEnabled(bool enableResponders)
    {
		if (!enableResponders) {
			gameInstance.CameraController.WillBeginGameplayGalaxyMapTransition(IsActivelyInGameplayLocation());
		} else {
			gameInstance.CameraController.DidReturnFromGameplayGalaxyMapTransition(IsActivelyInGameplayLocation());
		}
        
        if (gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationPauseMenuViewController>() || gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationGameOverViewController>() || gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationLevelSetCompleteViewController>()) {
			SBNavigationViewController pauseVc = (SBNavigationViewController)gameInstance.NavigationController.CurrentViewController();
			if (!enableResponders) {
				if (CurrentContext != null && CurrentContext.GameAreaController != null) {
					CurrentContext.GameAreaController.enabled = false;
					if (ControlHUDController != null) {
						ControlHUDController.HideMainButtons();
					}
					CurrentContext.GameAreaController.BonusesLogicController.RemoveAllBonusNames();
				}
				
				pauseVc.AnimateOut(0);
			} else {
				pauseVc.AnimateIn();
				
				if (CurrentContext != null && CurrentContext.GameAreaController != null) {
					CurrentContext.GameAreaController.enabled = true;
					if (ControlHUDController != null) {
						ShowAllControlHudButtons();
					}
				}
			}
        } 	
	}
	
	/// <summary>
	/// Hides the game area by moving it far off to -10000 on each axis and restores it to the saved
	/// position; the set-complete controller gets the same visibility.
	/// </summary>
	public void SetContentVisibility(bool showContent)
	{
		if (CurrentContext != null && CurrentContext.GameAreaController != null) {
			if (!showContent) {
				preContentVisiblityGameAreaPosition = CurrentContext.GameAreaController.transform.position;
				CurrentContext.GameAreaController.transform.position = new Vector3(-10000, -10000, -10000);
			} else {
				// A saved position of zero is taken to mean nothing was stored before the area was
				// shown again.
				if (preContentVisiblityGameAreaPosition == Vector3.zero) {
					Debug.LogWarning("preContentVisiblityGameAreaPosition not set, will reset game area position to bad position...");
				}
				CurrentContext.GameAreaController.transform.position = preContentVisiblityGameAreaPosition;
			}
		}

		if (levelSetCompleteController != null) {
			levelSetCompleteController.SetContentVisibility(showContent);
		}
	}
	
	/// <summary>
	/// Returns 0.2 seconds while the pause or game over screen is current, and 0 otherwise.
	/// </summary>
	public float DelayToBeginGalaxyMapTransition(SBWarpGalaxyMapTransitionController transitioner)
	{
        if (gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationPauseMenuViewController>() || gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationGameOverViewController>()) {
			return 0.2f;
		}
		
		return 0;
	}
	
	/// <summary>
	/// True while the set-complete sequence exists or the navigation root is the pause or game over
	/// screen.
	/// </summary>
	public bool IsActivelyInGameplayLocation()
	{
        if (LevelSetCompleteIsActive()) {
			return true;
		}
		
        if (gameInstance.NavigationController.RootViewControllerIsType<SBNavigationPauseMenuViewController>() || gameInstance.NavigationController.RootViewControllerIsType<SBNavigationGameOverViewController>()) {
			return true;
		}
		
		return false;
	}
	
	public SBGalaxyLocationVisualAssetModel CurrentSkyboxVisualData()
	{
		return skyboxVisualData;
	}
	
	/// <summary>
	/// If a set-complete controller exists, a coroutine destroys it and clears navigation 1.5
	/// seconds later.
	/// </summary>
	public void WillBeginSkyboxWarpTransition()
	{
		if (levelSetCompleteController != null) {
			SBGameController.SharedInstance.StartCoroutine(co_EnsureDestructionOfLevelSetCompleteController());
		}
    }

    IEnumerator co_EnsureDestructionOfLevelSetCompleteController()
    {
		// Unity's WaitForSeconds counts scaled time, so this wait stretches or stops with the time
		// scale.
		yield return new WaitForSeconds(1.5f);
		
		if (levelSetCompleteController != null) {
			GameObject.Destroy(levelSetCompleteController.gameObject);
			gameInstance.NavigationController.PopAllAndDestroyAfterDelay(); // so that nothing shows up on the map for it
		}
	}
	
	public bool LevelSetCompleteIsActive()
	{
		return levelSetCompleteController != null;
	}
	
	/// <summary>
	/// Shows the set-complete info with this set's gameplay state and total stats once the final
	/// animation is ready for it.
	/// </summary>
	public void LevelSetCompleteAnimatorReadyForMenu()
	{
        gameInstance.NavigationController.ShowLevelSetCompleteInfo(currentLevelSetGameplayState, levelSetTotalStats);
	}

	/// <summary>
	/// Requires the set-complete controller; the callback runs when its absorb sequence ends.
	/// </summary>
	public void BeginNeutronAbsorbAndFinishWithCallback(SFUnityNoParameterMethod callback)
	{
		levelSetCompleteController.BeginNeutrinoAbsorbAndFinishSequence(callback);
	}

	public void LevelSetCompleteMenuDone()
	{
		BeginNeutronAbsorbAndFinishWithCallback(LevelSetCompleteFinishedAndWillDestroy);
	}
	
	public void LevelSetCompleteGameCompletionDone()
	{
		BeginNeutronAbsorbAndFinishWithCallback(LevelSetCompleteFinishedAndWillDestroyThenToGameCompletion);
	}
	
	/// <summary>
	/// Leap Motion builds restart gameplay, and other builds return to the main menu.
	/// </summary>
	public void LevelSetCompleteFinishedAndWillDestroy()
	{
        if (SFEngineController.IsMotionLeapBuild()) {
            gameInstance.EndAndRestartGameplayWithTransition();
        } else {
            gameInstance.EndGameplayAndTransitionToMainMenu();
        }
    }
    
    /// <summary>
    /// Warps to the gameplay state used for game completion.
    /// </summary>
    public void LevelSetCompleteFinishedAndWillDestroyThenToGameCompletion()
    {
        SBLevelSetGameplayStateModel gameplayModel = SBDataModelController.SharedInstance.LevelSetGameplayStateForGameCompletion(true);
        gameInstance.EndGameplayAndWarpToNewGameplayWithTransition(gameplayModel);
    }
    
    /// <summary>
    /// Shows the pause menu only when a context exists and no other view controller is being
    /// presented.
    /// </summary>
    public void ShouldPauseGameplay()
    {
        if (CurrentContext != null) {
            if (!gameInstance.NavigationController.IsPresentingAViewController()) {
                gameInstance.NavigationController.ShowPauseMenu(CurrentContext.LevelGameplayHasBegun);
            }
        }
    }
    
    /// <summary>
    /// Pauses first and then pushes the recording options screen unless it is already current.
    /// </summary>
    public void ShouldShowRecordingOptionsView()
    {
        ShouldPauseGameplay();
        
        if (gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationReplayKitVideoRecordViewController>()) {
            return;
        }
        gameInstance.NavigationController.PushViewController<SBNavigationReplayKitVideoRecordViewController>(true, null);
    }
    
    /// <summary>
    /// Show and hide are called only when the buttons' visibility actually changes, so the calls
    /// Update makes every frame do not repeat them.
    /// </summary>
    public void SetControlHudMainButtonsVisible(bool showButtons)
    {
        if (ControlHUDController != null) {
            if (showButtons) {
				if (!ControlHUDController.MainButtonsAreVisible()) {
					ShowAllControlHudButtons();
				}
            } else if (ControlHUDController.MainButtonsAreVisible()) {
                ControlHUDController.HideMainButtons();
            }
        }
    }

	/// <summary>
	/// Cannon and missile buttons honour the context's hidden flags. The missile bar is shown only
	/// for a charged weapon filled by block hits, and the cannon bar is always shown.
	/// </summary>
	private void ShowAllControlHudButtons()
	{
        ControlHUDController.ShowAllButtons(CurrentContext.CannonButtonShouldBeHidden(), CurrentContext.MissileButtonShouldBeHidden());
		ControlHUDController.MissileButton.SetIndicatorBarVisible(PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits());
		ControlHUDController.CannonButton.SetIndicatorBarVisible(true);
	}

	/// <summary>
	/// Leap Motion input is ignored while a touch is moving the paddle. Otherwise it resumes from
	/// pause when a hand is seen, pauses when no hand is seen, moves the paddle, and turns hand
	/// poses into keyboard-style modifiers.
	/// </summary>
	public void UpdateMotionLeapInput(SFLeapMotionInterface leapInterface)
	{
		if (paddlePositionInputIsActive) {
			return;
		}
		
		if (leapGameplayInterface == null) {
			leapGameplayInterface = new SBLeapMotionGameplayInterface();
		}
		leapGameplayInterface.UpdateWithLeapInterface(leapInterface);
		
		if (CurrentContext != null) {
			if (SFTimeController.SharedInstance.Paused) {
				if (leapGameplayInterface.NumberOfHands > 0) {
					if (gameInstance.NavigationController.CurrentViewController() != null && gameInstance.NavigationController.CurrentViewController().GetType() == typeof(SBNavigationPauseMenuViewController)) {
						((SBNavigationPauseMenuViewController)gameInstance.NavigationController.CurrentViewController()).ForceTappedContinue();
					}
				}
			} else { //if game isnt paused
				if (leapGameplayInterface.NumberOfHands == 0) {
					// With no hand visible, the pause menu opens only on the first level or once
					// the level has begun, so transitions between later levels are not
					// interrupted.
					if (currentLevelNum == 0 || CurrentContext.LevelGameplayHasBegun) {
						gameInstance.NavigationController.ShowPauseMenu(true);
						return;
					}
				}
				
				if (Input.GetKeyUp(KeyCode.R)) {
					gameInstance.NavigationController.GameOverTappedRestartGalaxyLocation();
				}
				
				float horizPercentagePosition = leapGameplayInterface.CurrentHorizontalPercentagePosition();
				
				ApplyMovementInput(horizPercentagePosition, SBPaddleMovementInputType.LeapMotion);
				
				SBLeapHandState currentHandState = leapGameplayInterface.CurrentHandState();
				SBLeapHandState previousHandState = leapGameplayInterface.PreviousHandState();
				// Pointing forward fires the cannon, and a clenched fist charges a missile.
				if (currentHandState == SBLeapHandState.PointingForward) {
					keyboardInputModifier = SBKeyboardToPositionInputModifierType.FireCannon;
				} else if (currentHandState == SBLeapHandState.FistClenched) {
					keyboardInputModifier = SBKeyboardToPositionInputModifierType.ChargeMissile;
				}
				
				// Opening a clenched fist cancels the missile; the check comes last so it wins
				// over the pose mapping in the same frame.
				if (previousHandState == SBLeapHandState.FistClenched && currentHandState != SBLeapHandState.FistClenched) {
					keyboardInputModifier = SBKeyboardToPositionInputModifierType.CancelMissile;
				}
			}
		}
	}
	
	/// <summary>
	/// Applies tilt input while a level is being played and manages the tilt recenter prompt; the
	/// touch paddle input takes precedence over tilt.
	/// </summary>
	public void UpdateAccelerometerInput()
	{	
		if (CurrentContext == null || !CurrentContext.LevelGameplayHasBegun || SFTimeController.SharedInstance.Paused) {
			// Outside of play, the recenter timer is cleared so a prompt does not carry over into
			// the next level.
			lastNeedToRecalibrateTiltModeStartTime = 0; // we'll recalibrate whenever we reach playing state again
			if (ControlHUDController != null) {
				ControlHUDController.SetShouldDisableTiltRecenterButton(false);
			}
			return;
		}
		
		if (!paddlePositionInputIsActive && SFInputController.SharedInstance.TiltModeIsSupported && CurrentContext.AllowAccelerometerInput()) {
			float settingsSensitivityScalar = SBSettingsController.TiltModeSensitivityScalar();
			// The smoothed tilt is scaled by the sensitivity setting before it is applied as a
			// paddle position.
			ApplyMovementInput(SFInputController.SharedInstance.SmoothedTiltValue() * settingsSensitivityScalar, SBPaddleMovementInputType.Accelerometer);
			
			if (SFInputController.SharedInstance.TiltSensorNeedsToBeRecentered()) {
				if (lastNeedToRecalibrateTiltModeStartTime == 0) {
					lastNeedToRecalibrateTiltModeStartTime = SFTime.gameplayTime;
				}
			} else {
				lastNeedToRecalibrateTiltModeStartTime = 0;
			}
			
			if (ControlHUDController != null) {
				// The HUD is passed true only when the game is not over and recentring has been
				// needed for more than 0.5 seconds. A need that starts at 10.0 passes false at
				// 10.3 and true at 10.6.
				ControlHUDController.SetShouldDisableTiltRecenterButton(!PlayerInfoController.IsGameOver() && lastNeedToRecalibrateTiltModeStartTime > 0 && ((SFTime.gameplayTime - lastNeedToRecalibrateTiltModeStartTime) > 0.5f));
			}
		} else {
			lastNeedToRecalibrateTiltModeStartTime = 0; // we'll recalibrate whenever we reach playing state again
			if (ControlHUDController != null && ControlHUDController.shouldShowRecenterTiltButton) {
				ControlHUDController.SetShouldDisableTiltRecenterButton(false);
			}
		}
	}
	
	/// <summary>
	/// Main touch and touch pad input handler. During play it feeds direct positional input, the
	/// pause tap, cannon, missile, weapon swipes and the paddle strip. Otherwise it handles the
	/// pause tap and transition speed-up. A null array is only handled on Apple TV, and the
	/// keyboard modifier is cleared at the end of each call.
	/// </summary>
	public void PositionInputActive(SFInputPositionArray inputPosArray)
	{
        if (CurrentContext != null && CurrentContext.LevelGameplayHasBegun && !this.shouldSuspendUpdateChecks && !SFTimeController.SharedInstance.Paused) {
            
            if (inputPosArray != null) {
                // A context that wants direct positional input gets it first; if the context also
                // consumes it, no buttons or paddle movement are processed.
                if (CurrentContext.RequestsDirectPositionalInput()) {
                    CurrentContext.PositionInputActive(inputPosArray);
                    if (CurrentContext.RequestsAndConsumesDirectPositionalInput()) {
                        return;
                    }
                }
                
                SFInputPosition pausePoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputPause());
                UpdatePauseDetectionForTouchPoint(pausePoint);
                // While the pause zone is pressed or has just fired, touches there do not also
                // move the paddle.
                bool pausePressActive = (pauseButtonTapState == SBPauseButtonTapState.TappedDown || pauseButtonTapState == SBPauseButtonTapState.Activated);
                
                SFInputPosition rapidFireCannonButtonTouchPoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputCannon());
                bool rapidFireButtonIsPressed = (rapidFireCannonButtonTouchPoint != null || keyboardInputModifier == SBKeyboardToPositionInputModifierType.FireCannon);
                // Index 1 is the rapid fire button. A swipe on it switches weapons, and no fire is
                // processed for it during that call.
                bool rapidFireWeaponSwapping = CheckForAndSwapWeaponIfNeededForIndex(inputPosArray, 1);
                UpdateIsPressingRapidFireButton(rapidFireButtonIsPressed, rapidFireWeaponSwapping);
			
				// If canon is hidden, then we allow any positions that would be in both missile and cannon group to be treated as missile positions, if they've also gone part missile button
				SFInputPosition missileChargeButtonTouchPoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputMissile());
                // Zone choice for the missile: when the cannon is hidden and the bounds allow it,
                // a touch in the cannon zone counts as a missile touch.
                if (CurrentContext.CannonButtonShouldBeHidden() && missileChargeButtonTouchPoint == null && SBGameController.SharedInstance.MissileTouchBoundsCanIncludeCannon()) {
                	missileChargeButtonTouchPoint = rapidFireCannonButtonTouchPoint;
				}
				// A missile touch counts as pressed until it ends, and the keyboard or hand
				// modifier can also hold it down.
				bool chargedButtonIsPressed = (missileChargeButtonTouchPoint != null && missileChargeButtonTouchPoint.InputState() != SFInputPositionState.Ended) || keyboardInputModifier == SBKeyboardToPositionInputModifierType.ChargeMissile;
                bool chargedWeaponSwapping = CheckForAndSwapWeaponIfNeededForIndex(inputPosArray, 0);
                UpdateIsPressingChargedWeaponFireButton(chargedButtonIsPressed, chargedWeaponSwapping);
                
                SFInputPosition paddlePositionTouchPoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputPaddlePosition());
				if (CurrentContext.GameplayInputShouldBeEnabled() && paddlePositionTouchPoint != null && !pausePressActive) {
					// The start point and time of each new strip touch are kept for the drag test
					// below.
					if (paddlePositionTouchPoint.InputState() == SFInputPositionState.Began) {
						lastPaddleMovementBeganPercentagePosition = paddlePositionTouchPoint.PercentagePosition();
						lastPaddleMovementBeganTime = SFTime.gameplayTime;
					}
					
					Vector2 percentagePosition = paddlePositionTouchPoint.PercentagePosition();
					float horizPercentagePosition = percentagePosition.x - 0.5f;
					
					// check to see if the finger has moved, if not it might just be tapping on the cannon/missile and we don't want to cause weirdness	
					bool islegit = SBGameController.SharedInstance.PaddleTouchInputIsEnabled() 
						&& (paddlePositionInputIsActive 
						    || SFTime.gameplayTime - lastPaddleMovementBeganTime > 0.125f 
						    || Vector2.SqrMagnitude(paddlePositionTouchPoint.PercentagePosition() - lastPaddleMovementBeganPercentagePosition) > 0.0001f);
					
					// The touch x is mapped through the settings' left and right bounds to a 0..1
					// value, then shifted by 0.5 to the centred paddle scale.
					float calculatedTouchInputPercentValue = SFMath.PercentageOfValueBetweenValues(percentagePosition.x, SBSettingsController.TouchInputLeftBound(), SBSettingsController.TouchInputRightBound(), true);
					
					horizPercentagePosition = calculatedTouchInputPercentValue - 0.5f;
					
					if (islegit) {
						ApplyMovementInput(horizPercentagePosition, SBPaddleMovementInputType.TouchInput);
						paddlePositionInputIsActive = true;
					} else {
						CurrentContext.PlayerCeasedPaddleMovementInput();
						paddlePositionInputIsActive = false;
                    
                        // recenter tilt sensor when the player has let go of the HUD controls but not onle the movement slider (so that paddle doesnt jump after they let go)
                        if (paddlePositionTouchPoint.InputState() == SFInputPositionState.Ended && (missileChargeButtonTouchPoint == null || (missileChargeButtonTouchPoint != null && missileChargeButtonTouchPoint.InputId() != paddlePositionTouchPoint.InputId())) 
							&& (rapidFireCannonButtonTouchPoint == null || (rapidFireCannonButtonTouchPoint != null && rapidFireCannonButtonTouchPoint.InputId() != paddlePositionTouchPoint.InputId()))) {
                            SFInputController.SharedInstance.RecenterTiltSensor();
                        }
            		}
                } else {
                    CurrentContext.PlayerCeasedPaddleMovementInput();
                    paddlePositionInputIsActive = false;
                }
            
            } else if (SFEngineController.DeviceIsAppleTV()) {
                // Touch pad: clicking either side charges the missile, and the play/pause button
                // fires the cannon; neither has a weapon swipe.
                bool clickButton0 = SFInputController.SharedInstance.TouchPadController().LeftSideOfTouchPadIsBeingClicked() || SFInputController.SharedInstance.TouchPadController().RightSideOfTouchPadIsBeingClicked(); // top right equal to fingertouch0, top left equal to fingertouch2
                bool clickButton1 = false;
                UpdateIsPressingChargedWeaponFireButton(clickButton0, clickButton1);
				
                bool clickButton2 = SFInputController.SharedInstance.TouchPadController().TouchPadPlayPauseButtonIsBeingClicked();
                bool clickButton3 = false;
                UpdateIsPressingRapidFireButton(clickButton2, clickButton3);
                
                // The menu button pauses only if the game is not and was not just paused, so the
                // release of a click that closed a pause does not pause again.
                if (!SFTimeController.SharedInstance.IsOrWasPaused && SFInputController.SharedInstance.TouchPadController().MenuButtonClickEnded()) {
                    PauseIfAvailable();
                }
            }
            
		} else {
            // Not in play, such as during transitions: only the pause tap and the transition
            // speed-up are handled.
            SFInputPosition pausePoint = null;
            
            if (!SFTimeController.SharedInstance.IsOrWasPaused) {
                if (SFEngineController.DeviceIsAppleTV()) {
                    if (SFInputController.SharedInstance.TouchPadController().MenuButtonClickEnded()) {
                        PauseIfAvailable();
                    }
                } else {
                    pausePoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputPause());
                    UpdatePauseDetectionForTouchPoint(pausePoint);
                }
            }
            
            // A touch in the pause zone never speeds up the transition.
            if (pausePoint == null) {
                bool levelTransitionIsSpeedingUp = false;

                if (SFEngineController.DeviceIsAppleTV()) {
                    if (SFInputController.SharedInstance.TouchPadController().TouchPadIsBeingClicked()) {
                        levelTransitionIsSpeedingUp = true;
                    }
                } else {
					SFInputPosition transitionSpeedupPoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForInputTransitionSpeedUp());
					levelTransitionIsSpeedingUp = (transitionSpeedupPoint != null);
                }
                
            	if (levelTransitionController != null) {
                    if (levelTransitionIsSpeedingUp) {
                        levelTransitionController.PlayerIsPressingSpeedUp(true);
                    } else {
                        levelTransitionController.PlayerIsPressingSpeedUp(false);
                    }
                }
            }
		}
		
		// Once every touch has ended, the pause tap state goes back to None, ready for the next
		// tap.
		if (inputPosArray != null && inputPosArray.AllPositionsAreInputState(SFInputPositionState.Ended)) {
			pauseButtonTapState = SBPauseButtonTapState.None;
		}
		
        // Modifiers last one call, so keyboard and hand input must be set again before every call.
        keyboardInputModifier = SBKeyboardToPositionInputModifierType.None;
	}
	
	/// <summary>
	/// Pause tap state machine. A touch that begins in the zone arms it; leaving the zone while
	/// armed nullifies it until all touches end; ending inside while armed pauses and marks it
	/// activated.
	/// </summary>
	private void UpdatePauseDetectionForTouchPoint(SFInputPosition pausePoint)
	{
		if (pausePoint == null && pauseButtonTapState == SBPauseButtonTapState.TappedDown) {
			pauseButtonTapState = SBPauseButtonTapState.Nullified;
		} else if (pausePoint != null && pauseButtonTapState != SBPauseButtonTapState.Nullified) {
			if (pausePoint.InputState() == SFInputPositionState.Began) {
				pauseButtonTapState = SBPauseButtonTapState.TappedDown;
			} else if (pauseButtonTapState == SBPauseButtonTapState.TappedDown) {
				if (pausePoint.InputState() == SFInputPositionState.Ended) {
					PauseIfAvailable();
					pauseButtonTapState = SBPauseButtonTapState.Activated;
				}
			} 
		}
	}
	
	/// <summary>
	/// Does nothing during a rapid fire swap or while the cannon is hidden. Otherwise a press fires
	/// when the swipe detector allows it and marks the HUD button pressed, and no press stops
	/// cannon fire.
	/// </summary>
	private void UpdateIsPressingRapidFireButton(bool cannonButtonIsBeingPressed, bool rapidFireWeaponIsSwapping)
	{
		if (rapidFireWeaponIsSwapping || CurrentContext.CannonButtonShouldBeHidden()) {
			return;
		}
		
        if (CurrentContext.GameplayInputShouldBeEnabled() && CurrentContext.PlayerShouldBeAllowedToFire() && cannonButtonIsBeingPressed) {
            // The HUD shows the button pressed even when the swipe detector holds the shot back.
            if (swipeDetector.ShouldContinueWithWeaponFire(1)) {
                CurrentContext.PlayerIsPressingFireCannon();
            }

			if (ControlHUDController != null) {
				ControlHUDController.SetCannonButtonPressed(true);
			}
		} else {
			CurrentContext.PlayerCeasedCannonFireInput();
			if (ControlHUDController != null) {
				ControlHUDController.SetCannonButtonPressed(false);
			}
		}
	}
	
	/// <summary>
	/// Does nothing during a charged weapon swap or while missiles are disabled. A press charges
	/// the missile, and the release is reported once after a press.
	/// </summary>
	private void UpdateIsPressingChargedWeaponFireButton(bool missileFireButtonIsBeingPressed, bool chargedWeaponIsSwapping)
	{
		if (chargedWeaponIsSwapping || !CurrentContext.MissileIsEnabled()) {
			return;
		}

        if (CurrentContext.GameplayInputShouldBeEnabled() && CurrentContext.PlayerShouldBeAllowedToFire() && missileFireButtonIsBeingPressed) {
            CurrentContext.PlayerIsPressingFireMissile();
			previousPressingMissileButton = true;
			if (ControlHUDController != null) {
				ControlHUDController.SetMissileButtonPressed(true);
			}
        } else {
        	if (previousPressingMissileButton) {
				CurrentContext.PlayerCeasedPressingFireMissile(false);
				previousPressingMissileButton = false;
			}
			if (ControlHUDController != null) {
				ControlHUDController.SetMissileButtonPressed(false);
			}
        }
	}
	
	/// <summary>
	/// Clears the pending first-transition pause and opens the pause menu only if no fade to pause
	/// is under way and gameplay input is enabled. CurrentContext must be non-null.
	/// </summary>
	private void PauseIfAvailable()
	{
        pauseOnFirstTransition = false;

        if (!SFTimeController.SharedInstance.IsGoingToFadeToPause() && CurrentContext.GameplayInputShouldBeEnabled()) {
            gameInstance.NavigationController.ShowPauseMenu(this.CurrentContext.LevelGameplayHasBegun);
        }
	}

	/// <summary>
	/// Feeds the swipe zone touch for one button index to the swipe detector. It returns true while
	/// the rapid fire button's swap animation runs, which is checked for both indices, or when a
	/// swipe just switched weapons; that swipe's input is then invalidated so it cannot trigger
	/// again.
	/// </summary>
	private bool CheckForAndSwapWeaponIfNeededForIndex(SFInputPositionArray inputPosArray, int buttonIndex)
	{
		bool rapidFireWeaponIsSwapping = ControlHUDController != null ? ControlHUDController.RapidFireButtonIsSwitching() : false; // in the middle of a weapon swap animation
		SFInputPosition touchPoint = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForWeaponSwapSwiping(buttonIndex == 0));
		
		if (!rapidFireWeaponIsSwapping && touchPoint != null) {
			swipeDetector.WeaponInputOccured(touchPoint, buttonIndex);
			if (swipeDetector.SwipeHasOccurred(buttonIndex, true)) {
				// Index 1 switches the rapid fire weapon and index 0 the charged weapon, both
				// animated to the left.
				PlayerDidSwipeToSwitchWeapon(buttonIndex == 1, true);
				swipeDetector.InvalidateInputForWeaponIndex(buttonIndex);
				rapidFireWeaponIsSwapping = true;
			}
		}

		return rapidFireWeaponIsSwapping;
	}

    /// <summary>
    /// Cycles to the player's next rapid fire or charged weapon when one exists and updates the HUD
    /// button. The tutorial hears about the switch only when both the old and new weapons are
    /// known.
    /// </summary>
    private void PlayerDidSwipeToSwitchWeapon(bool rapidFireWeapon, bool directionLeft)
    {
        Debug.Log("Doing weapon swap, rapidfire: " + rapidFireWeapon + " frameCount: " + Time.frameCount);
        
        SBWeaponType fromWeaponType = SBWeaponType.None;
        SBWeaponType toWeaponType = SBWeaponType.None;
        
        if (rapidFireWeapon) {
            if (GameInstanceContext.PlayerModel.NextRapidFireWeaponType() != SBWeaponType.None) {
				fromWeaponType = GameInstanceContext.PlayerModel.ActiveRapidFireWeapon;
                toWeaponType = GameInstanceContext.PlayerModel.SwitchToNextRapidFireWeaponType();
                PlayerInfoController.DidSwitchWeapons();
				
				ControlHUDController.SwitchRapidFireButtonToWeapon(toWeaponType, directionLeft ? SBControlHUDController.ButtonAnimateType.Left : SBControlHUDController.ButtonAnimateType.Right);
			} else {
				Debug.Log("Can't cannon missile, no other weapons set");
			}
        } else {
            if (GameInstanceContext.PlayerModel.NextChargedWeaponType() != SBWeaponType.None) {    
				fromWeaponType = GameInstanceContext.PlayerModel.ActiveChargedWeapon;
                toWeaponType = GameInstanceContext.PlayerModel.SwitchToNextChargedWeaponType();
                PlayerInfoController.DidSwitchWeapons();
				
				ControlHUDController.SwitchChargedFireButtonToWeapon(toWeaponType, directionLeft ? SBControlHUDController.ButtonAnimateType.Left : SBControlHUDController.ButtonAnimateType.Right);
				// After a charged weapon switch, the missile bar visibility is recomputed because
				// the new weapon may not be charged by block hits.
				ControlHUDController.MissileButton.SetIndicatorBarVisible(PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits());
				ControlHUDController.CannonButton.SetIndicatorBarVisible(true);
			} else {
				Debug.Log("Can't swap missile, no other weapons set");
			}
        }

		if (fromWeaponType == SBWeaponType.None || toWeaponType == SBWeaponType.None) {
            Debug.Log("Got none during weapon swap, prev: " + fromWeaponType + " next: " + toWeaponType);
		} else {
			if (CurrentContext.GameAreaController.TutorialController != null) {
				CurrentContext.GameAreaController.TutorialController.PlayerSwitchedBetweenWeapons(fromWeaponType, toWeaponType);
			}
		}
    }

    /// <summary>
    /// Sends a centred paddle position to the paddle and context, records it for the touch bar, and
    /// counts input-mode frames while balls are in play. Nothing is applied while input is
    /// disabled, consumed as direct input, or paused.
    /// </summary>
    private void ApplyMovementInput(float posValue, SBPaddleMovementInputType movementInputType)
    {
        if (!CurrentContext.GameplayInputShouldBeEnabled() || CurrentContext.RequestsAndConsumesDirectPositionalInput() || SFTimeController.SharedInstance.Paused) {
            return;
        }

        // Beyond ±0.525 the value becomes 0.525 plus the square root of 0.2 times the excess,
        // which is continuous at the limit. For example, 1.0 becomes about 0.833 and 0.55 about
        // 0.596.
        if (posValue > 0.525f) {
            posValue = 0.525f + Mathf.Sqrt((posValue - 0.525f) * 0.2f);
        } else if (posValue < -0.525f) {
            posValue = -0.525f - Mathf.Sqrt((-posValue - 0.525f) * 0.2f);
        }
		
		GameInstanceContext.PlayerPaddleController.PlayerMovedToPositionValue(posValue, movementInputType);
		CurrentContext.PlayerMovedPaddleToPosition(posValue);	
		
		lastAppliedMovementInputPositionValue = posValue;
		
		if (ControlHUDController != null && CurrentContext.GameAreaController != null) {
			ControlHUDController.ApplyTiltEffect(CurrentContext.GameAreaController.CameraController.CurrentCameraShiftValue());
		}
		
		// Only frames with an active ball count towards the tilt and touch usage totals.
		if (levelSetTotalStats != null && CurrentContext.GameAreaController.NumberOfActiveBalls() > 0) {
			if (movementInputType == SBPaddleMovementInputType.Accelerometer) {
				levelSetTotalStats.tiltModeUseFrameCount++;
			} else if (movementInputType == SBPaddleMovementInputType.TouchInput) {
				levelSetTotalStats.touchModeUseFrameCount++;
			}
		}
	}
	
	/// <summary>
	/// The touch bar shows while the touch paddle is active and the touch input type setting is 1.
	/// The input options screen, while paused, or a tutorial request can override this.
	/// </summary>
	private void UpdateTouchInputBar(float positionPercentageValue)
	{
		if (ControlHUDController != null) {
            bool showTouchBarInfo = paddlePositionInputIsActive && SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.TouchInputType) == 1;
			
			if (SFTimeController.SharedInstance.Paused && gameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationOptionsInputAndControlViewController>()) {
                showTouchBarInfo = SBSettingsController.CurrentButtonLayoutSupportTouchInput();
			} else if (CurrentContext != null && CurrentContext.GameAreaController.TutorialController != null && CurrentContext.GameAreaController.TutorialController.ShouldForceShowTouchInputBar()) {
                showTouchBarInfo = true;
            }
			
			ControlHUDController.TouchInputBar.SetTouchBarDetails(showTouchBarInfo, positionPercentageValue, SBSettingsController.TouchInputLeftBound(), SBSettingsController.TouchInputRightBound(), SFTimeController.SharedInstance.Paused);
		}
	}

    /// <summary>
    /// Pause-tap states used by UpdatePauseDetectionForTouchPoint; Nullified blocks the pause until
    /// all touches end.
    /// </summary>
    private enum SBPauseButtonTapState
    {
        None,
        TappedDown,
        Nullified,
        Activated
    }

    /// <summary>
    /// One-call modifiers set by keys or Leap Motion hand states and read by the next
    /// PositionInputActive call.
    /// </summary>
    public enum SBKeyboardToPositionInputModifierType
    {
        None,
        FireCannon,
        ChargeMissile,
        CancelMissile
    }
    
    /// <summary>
    /// Outside Apple TV and while unpaused, A holds the cannon and Space charges the missile until
    /// the next input call clears the modifier.
    /// </summary>
    public void KeyboardInputActive(KeyCode keyCode)
    {
        if (!SFEngineController.DeviceIsAppleTV()) {
            if (CurrentContext != null && !SFTimeController.SharedInstance.Paused) {
                if (keyCode == KeyCode.A) {
                    keyboardInputModifier = SBKeyboardToPositionInputModifierType.FireCannon;
                } else if (keyCode == KeyCode.Space) {
                    keyboardInputModifier = SBKeyboardToPositionInputModifierType.ChargeMissile;
                }
            }
        }
    }
    
    /// <summary>
    /// Releasing Space cancels the missile. W and E switch the rapid fire weapon, animated right
    /// and left respectively.
    /// </summary>
    public void KeyboardInputEnded(KeyCode keyCode)
    {
        if (!SFEngineController.DeviceIsAppleTV()) {
            if (CurrentContext != null) {
				if (keyCode == KeyCode.Space) {
					keyboardInputModifier = SBKeyboardToPositionInputModifierType.CancelMissile;
				} else if (keyCode == KeyCode.W) {
					PlayerDidSwipeToSwitchWeapon(true, false);
				} else if (keyCode == KeyCode.E) {
					PlayerDidSwipeToSwitchWeapon(true, true);
				}
            }
        }
    }
}
