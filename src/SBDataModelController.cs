/*
 * Builds the gameplay state that starts a level set and tracks where the player is in the galaxy,
 * through one shared instance. Every public entry point (direct debug play, quick-menu play, new
 * game, credits, warp, resume, debug start) resolves a galaxy location into a level set via
 * LevelSetForGalaxyLocation or the level data controller. Each then wraps that level set in a
 * gameplay state model. The entry points that go through NewLevelSetGameplayStateModel can also
 * record the chosen system as the current location. That current location, the universe map, the
 * main player model and the bonus item array are created lazily and held for the life of the
 * process.
 */
using LitJson;
using UnityEngine;
using Vectrosity;

public sealed class SBDataModelController
{
    /// <summary>
    /// Created once in the private constructor and used for every level set lookup.
    /// </summary>
    private SBLevelDataController LevelDataController;
	/// <summary>
	/// Null until a location is set; CurrentSystemLocation() replaces null with the main menu
	/// system, but CurrentGalaxyLocationType does not.
	/// </summary>
	private SBGalaxyMapSystemModel currentSystemLocation;
	private SBUniverseMapModel _universeModel;
	private SBPlayerModel loadedMainPlayerModel;
	public bool temporarilyUnlockAllLocations = false;
	/// <summary>
	/// Stays null until SetupDataModelCaches runs; BonusItemModelForType checks this to decide
	/// between cached and fresh instances.
	/// </summary>
	private SBBonusItemModel[] cachedBonusItemModels;

	#region Singleton
	private SBDataModelController()  {
		// Create a level data controller
        LevelDataController = new SBLevelDataController ();
	}
	/// <summary>
	/// Built during static type initialisation, so the constructor runs once and needs no locking.
	/// </summary>
	private static readonly SBDataModelController sharedInstance = new SBDataModelController();
	public static SBDataModelController SharedInstance
	{
		get
		{
			return sharedInstance;
		}
	}
	#endregion

	#region LevelSetGameplayState
    /// <summary>
    /// Debug-driven start: the location, challenge and path overrides all come from
    /// SBDebugController. If challenge mode is on but the start system has no challenges, it logs
    /// an error and carries on with a null challenge, which yields a normal level set.
    /// </summary>
    public SBLevelSetGameplayStateModel LevelSetDataForGameplayDirect ()
    {
		// Determine challenge type
		SBGalaxyLocationChallengeModel challengeModel = null;
		if (SBDebugController.SharedInstance.enableChallengeMode) {
			SBGalaxyMapSystemModel systemModel = new SBGalaxyMapSystemModel(SBDebugController.SharedInstance.gameplayStartLocation);
			if (systemModel.AvailableChallenges.Count > 0) {
				challengeModel = systemModel.AvailableChallenges [0];
			} else {
				Debug.LogError ("Can't enableChallengeMode, available challenges empty");
			}
		}

        // Acquire a level model model
		SBLevelSetModel levelSetModel = LevelDataController.LevelSetForGameplayDirect (challengeModel);
        // Boss parts are merged into a single level before the level set is wrapped, so
        // NumberOfLevels below counts the merged set.
        levelSetModel.ConvertBossPartsToSingleLevel ();
		SBLevelSetGameplayStateModel gameplayState = new SBLevelSetGameplayStateModel(levelSetModel);

		// Acquire the startup state
		gameplayState.StartupState = LevelDataController.StartupStateForGameplayDirect ();
		// Runs after StartupState is assigned, so it checks the startup state taken from the level
		// data controller.
		gameplayState.ValidateStartupState ();

		// Are we using a level path transition override type?
		if (SBDebugController.SharedInstance.levelPathTransitionOverride != SBLevelPathTransitionType.None) {
			// The list is cleared so the override fully replaces the level set's own transitions
			// instead of appending to them.
			gameplayState.LevelSetModel.LevelPathTransitions.Clear();

			// Acquire a new level path tranition type
			SBLevelPathStaticTransitionModel transitionModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType (SBDebugController.SharedInstance.levelPathTransitionOverride, SBDebugController.SharedInstance.levelPathGeneralScalar, SBDebugController.SharedInstance.levelPathVisualEffectSection, 
                SBDebugController.SharedInstance.levelPathEffectsPositionScalar, SBDebugController.SharedInstance.levelPathEffectsVelocityScalar, SBDebugController.SharedInstance.levelPathVisualEffectSpeedScalar, true);
			
			// set it for each level...
			for (int levelIndex = 0; levelIndex < gameplayState.LevelSetModel.NumberOfLevels; levelIndex++) {
				// The same transition model instance is added for every level, so changing it at
				// runtime changes it for all levels.
				gameplayState.LevelSetModel.LevelPathTransitions.Add (transitionModel);
			}
		}

		return gameplayState;
    }

    /// <summary>
    /// Quick play reuses the SecondSystemCasual layout and flattens it: every level loses its
    /// tutorial and gets a fixed 8.75 by 10.5 width and depth. The skybox and options passed in are
    /// then applied on top.
    /// </summary>
    public SBLevelSetGameplayStateModel LevelSetDataForQuickMenuPlay(SBMenuQuickPlayOptions quickPlayOptions, SBSkyboxType skyboxType, bool enableWeaponSwapTutorial)
    {
        SBLevelSetGameplayStateModel gameplayState = new SBLevelSetGameplayStateModel(LevelSetForGalaxyLocation(SBGalaxyLocationType.SecondSystemCasual, null));
        for (int i = 0; i < gameplayState.LevelSetModel.NumberOfLevels; i++)
        {
            gameplayState.LevelSetModel.LevelModels[i].TutorialModel = null;
            gameplayState.LevelSetModel.LevelModels[i].Width = 8.75f;
            gameplayState.LevelSetModel.LevelModels[i].Depth = 10.5f;
        }

        // Set after the clearing loop so it is not wiped; only level 0 receives the
        // weapon-switching tutorial.
        if (enableWeaponSwapTutorial) {
            gameplayState.LevelSetModel.LevelModels [0].TutorialModel = new SBLevelTutorialInfoModel (SBLevelTutorialInfoType.WeaponSwitching);
        }

        gameplayState.LevelSetModel.SkyboxType = skyboxType;
        gameplayState.QuickPlayOptions = quickPlayOptions;

        return gameplayState;
    }
    #endregion

	#region 
	public SBLevelSetGameplayStateModel LevelSetGameplayStateForNewGame(bool setAsCurrentLocation) {
		return NewLevelSetGameplayStateModel (UniverseMapModel().TutorialSystemModel(), null, setAsCurrentLocation);
	}

	public SBLevelSetGameplayStateModel LevelSetGameplayStateForGameCompletion(bool setAsCurrentLocation) {
		return NewLevelSetGameplayStateModel (new SBGalaxyMapSystemModel (SBGalaxyLocationType.EndGameCredits), null, setAsCurrentLocation);
	}

	public SBLevelSetGameplayStateModel LevelSetGameplayStateForWarpToInfo(SBWarpToGalaxySystemInfoModel warpToInfo, bool setAsCurrentLocation) {
        return NewLevelSetGameplayStateModel(warpToInfo, null, setAsCurrentLocation);
    }

	/// <summary>
	/// Rebuilds the warp info from the saved location and challenge type so a resumed run produces
	/// the same level set as the original launch, then applies the saved startup state.
	/// </summary>
	public SBLevelSetGameplayStateModel LevelSetGameplayStateForResumeGame (SBGalaxyLocationType locationType, SBLocationChallengeType challengeType, SBLevelSetGameplayStartupState startupState, bool setAsCurrentLocation) {
		SBGalaxyMapSystemModel systemModel = UniverseMapModel ().GalaxyMapSystemForType (locationType);
		return NewLevelSetGameplayStateModel (new SBWarpToGalaxySystemInfoModel(systemModel, systemModel.ChallengeModelForType(challengeType)), startupState, setAsCurrentLocation);
	}

	public SBLevelSetGameplayStateModel DebugNewLevelSetGameplayState(SBGalaxyLocationType locationType, int startLevel = 0, bool setAsCurrentLocation = true, bool challengeMode = false) {
		SBGalaxyMapSystemModel systemModel = UniverseMapModel().GalaxyMapSystemForType (locationType);
		// Challenge mode takes the first available challenge, so the system must have at least
		// one.
		SBGalaxyLocationChallengeModel challengeModel = challengeMode ? systemModel.AvailableChallenges [0] : null;
        return NewLevelSetGameplayStateModel(new SBWarpToGalaxySystemInfoModel(systemModel, challengeModel), new SBLevelSetGameplayStartupState(startLevel), setAsCurrentLocation);
    }

	/// <summary>
	/// Convenience overload for calls with no challenge; it wraps the system in warp info with a
	/// null challenge.
	/// </summary>
	private SBLevelSetGameplayStateModel NewLevelSetGameplayStateModel(SBGalaxyMapSystemModel galaxySystemModel, SBLevelSetGameplayStartupState startupState, bool setAsCurrentLocation)
    {
		return NewLevelSetGameplayStateModel(new SBWarpToGalaxySystemInfoModel(galaxySystemModel, null), startupState, setAsCurrentLocation);
    }

    /// <summary>
    /// Shared end point for the new-game, credits, warp, resume and debug paths. The startup state
    /// is assigned even when null. The current location changes only when setAsCurrentLocation is
    /// true, so a caller can build a state without moving the player.
    /// </summary>
    private SBLevelSetGameplayStateModel NewLevelSetGameplayStateModel(SBWarpToGalaxySystemInfoModel warpToInfo, SBLevelSetGameplayStartupState startupState, bool setAsCurrentLocation)
    {
        // Package level set for launch
		SBLevelSetGameplayStateModel levelSetState = new SBLevelSetGameplayStateModel(warpToInfo, LevelSetForGalaxyLocation (warpToInfo.SystemModel.SystemLocationType, warpToInfo.ChallengeModel));

        // Apply startup state if specified
        levelSetState.StartupState = startupState;

		// Keep track of our current location
		if (setAsCurrentLocation) {
			currentSystemLocation = warpToInfo.SystemModel;
		}

        return levelSetState;
    }

    #endregion

	#region LevelSets
    public int NumberOfLevelsInSystemModel(SBGalaxyMapSystemModel systemModel)
    {
        // Uses the overload without a challenge flag, so the count is for the base layout, not a
        // challenge-trimmed one.
        SBLevelSetModel levelSetModel = LevelDataController.LevelSetForGalaxyLocation(systemModel.SystemLocationType);
        if(levelSetModel != null)
        {
            return levelSetModel.NumberOfLevels;
        }

        return 0;
    }

    /// <summary>
    /// Loads the level set for a location, applies the per-level transitions and story text from
    /// the skybox's visual asset, then trims it for challenge mode. MainMenu has no level set and
    /// returns null before any lookup.
    /// </summary>
    public SBLevelSetModel LevelSetForGalaxyLocation(SBGalaxyLocationType locationType, SBGalaxyLocationChallengeModel challengeModel)
    {
        if (locationType == SBGalaxyLocationType.MainMenu) {
            return null;
        }

		// The data controller only receives a bool: true when a challenge is present and not of
		// type None.
		SBLevelSetModel levelSetModel = LevelDataController.LevelSetForGalaxyLocation(locationType, challengeModel != null && challengeModel.ChallengeType != SBLocationChallengeType.None);

		// Update from visual model
		SBGalaxyLocationVisualAssetModel galaxyVisualModel = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(levelSetModel.SkyboxType, false);
		if (galaxyVisualModel.levelSpecifics.Length > 0) {
			// Overrides apply only when the asset lists exactly one entry per level. This is
			// checked before challenge trimming, so it compares against the full untrimmed count;
			// on a mismatch the level set keeps its own transitions.
			if (galaxyVisualModel.levelSpecifics.Length == levelSetModel.NumberOfLevels) {
				levelSetModel.LevelPathTransitions.Clear ();

				// prepare to override the level path transitions for each level
				for (int i = 0; i < galaxyVisualModel.levelSpecifics.Length; i++) {
					SBLevelPathTransitionType pathTransitionType = galaxyVisualModel.levelSpecifics [i].levelPathTransitionType;

					// Special override for weird game start
					if (locationType == SBGalaxyLocationType.IntroSystemV2 && i == 2) {
						if (challengeModel != null && challengeModel.ChallengeType != SBLocationChallengeType.None) {
							if (pathTransitionType == SBLevelPathTransitionType.T017_VeryLongSlightDownThenBackUpBend) {
								pathTransitionType = SBLevelPathTransitionType.T015_LongSlightDownThenBackUpBend;
							}
						}
					}

					SBLevelPathStaticTransitionModel transitionModel = SBLevelPathStaticTransitionModel.LevelPathTransitionModelForType (pathTransitionType, galaxyVisualModel.levelSpecifics [i].levelPathVisualEffectsBitMask, true);

					// Add story
					string[] formattedString = SBLevelStoryDataController.LocationStoryTextForLocationSetup(locationType, i, challengeModel);
					// Story text is optional per level; a null result leaves the transition
					// without main text items.
					if (formattedString != null) {
						transitionModel.AddMainTextPathItems (formattedString);
					}

					levelSetModel.LevelPathTransitions.Add (transitionModel);
				}
			} else {
				Debug.LogWarning("Level count does not match");
			}
		}

		// If we're in a challenge mode
		if (challengeModel != null && challengeModel.ChallengeType != SBLocationChallengeType.None) {
			// Challenge runs drop all tutorials before levels are removed.
			levelSetModel.ClearTutorialModels ();

			if (challengeModel.ChallengeType == SBLocationChallengeType.BossChallenge) {
				// A boss challenge keeps only the final level. For example, a five-level set
				// becomes one level. The transitions list built above is not trimmed here.
				levelSetModel.RemoveAllButLastLevel ();
			} else if (challengeModel.ChallengeType == SBLocationChallengeType.LevelChallenge) {
				// Only remove boss levels to maintain default layout with challenge options
				if (levelSetModel.ContainsBossLevel ()) {
					// Assumes the boss is the last level; a set without a boss level is left
					// intact.
					levelSetModel.RemoveLastLevel ();
				}
			} else {
				Debug.LogError("Unknown challenge type " + challengeModel.ChallengeType);
			}
		}
		
		return levelSetModel;
    }
	#endregion

	#region Location State Mgmt
	public SBGalaxyLocationType CurrentGalaxyLocationType {
		get {
			return currentSystemLocation != null ? currentSystemLocation.SystemLocationType : SBGalaxyLocationType.None;
		}
	}
	#endregion

	#region Universe Map Model
	public SBUniverseMapModel UniverseMapModel() {
		if (_universeModel == null) {
			_universeModel = new SBUniverseMapModel ();
		}
		return _universeModel;
	}

	public void ReturnedToMainMenu() {
		currentSystemLocation = UniverseMapModel ().MainMenuSystemModel ();
	}

    /// <summary>
    /// Goes through CurrentSystemLocation(), so a null location falls back to the main menu and
    /// returns false.
    /// </summary>
    public bool CurrentSystemLocationIsFinalGalaxyBoss() {
        return (CurrentSystemLocation().SystemLocationType == SBGalaxyLocationType.FinalSystem);
    }

	/// <summary>
	/// Falls back to the main menu system and logs a warning, so callers never receive null from
	/// this method.
	/// </summary>
	public SBGalaxyMapSystemModel CurrentSystemLocation() {
		if (currentSystemLocation == null) {
			currentSystemLocation = UniverseMapModel().MainMenuSystemModel();
			Debug.LogWarning ("Encountered situation where this.currentSystemLocation was null");
		}
		return currentSystemLocation;
	}
	#endregion

	#region Player state
	/// <summary>
	/// Loads the player from save data on first use and subscribes to upgrade purchases at the same
	/// time. The model is never cleared here, so the subscription is added once.
	/// </summary>
	public SBPlayerModel MainPlayerModel() {
		if (loadedMainPlayerModel == null) {
			loadedMainPlayerModel = SBPlayerModel.LoadMainPlayerModel ();
			SBDataSaveController.SharedInstance.AddUpgradePurchaseOccuredDelegate (OnPlayerDidMakeUpgradePurchase);
		}
		return loadedMainPlayerModel;
	}

	void OnPlayerDidMakeUpgradePurchase(SBUpgradeItemType upgradeType) {
		// Reloads the held model in place, so callers keeping the reference returned by
		// MainPlayerModel see the updated data.
		loadedMainPlayerModel.ReloadData ();
	}
	#endregion

	#region Neutrino Cores
	/// <summary>
	/// The count is the number of locations and challenges completed from save data. The debug flag
	/// returns 1000 only when both SFDebug.Enabled and temporarilyUnlockAllLocations are true.
	/// </summary>
	public int NeutrinoCoresUnlocked() {
		// Temporary, debug if statement
		if (SFDebug.Enabled) {
			if (temporarilyUnlockAllLocations) {
				return 1000;
			}
		}
		return SBDataSaveController.SharedInstance.NumberOfLocationsAndChallengesCompleted ();
	}
	#endregion

	#region Bonus Item Models
	/// <summary>
	/// Before SetupDataModelCaches runs, each call builds a new model, so two calls for the same
	/// type give different instances. After it runs, the same cached instance is returned.
	/// </summary>
	public SBBonusItemModel BonusItemModelForType(SBBonusType bonusType) {
		if (cachedBonusItemModels != null) {
			// Indexed by the enum's integer value, so bonusType must lie in the range 0 to Count
			// minus 1.
			return cachedBonusItemModels [(int)bonusType];
		} else {
			return new SBBonusItemModel (bonusType);
		}
	}
	#endregion

	#region DateMode Caching
	public void SetupDataModelCaches() {
		// Does nothing if the cache already exists, so calling it again neither rebuilds the cache
		// nor replaces models callers hold.
		if (cachedBonusItemModels == null) {
			// One slot per enum value up to Count. For example, if Count is 6, slots 0 to 5 each
			// hold the model for that type.
			cachedBonusItemModels = new SBBonusItemModel[(int)SBBonusType.Count];
			for (int i = 0; i < cachedBonusItemModels.Length; i++) {
				cachedBonusItemModels[i] = new SBBonusItemModel((SBBonusType)i);
			}
		}
	}
	#endregion
}
